/*
 * Plays the menu from saved prefs with 150 coins and a best score of 120. Taps at set pixels check
 * the coin display, theme browsing, colour choice, buying, the settings panel and starting a game.
 * Every Run starts the app again from the same prefs file. A purchase saved in one Run is
 * therefore still there in the next. The static fields that Play resets are set again before each
 * test.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
	public class MenuTests
	{
		const string Saved = "PassTutorial=0\nTotalMoney=150\nHighestScore=120\n";
		// Pixels: the arrows, colour blocks 1 and 2, the lock, Yes, No, the start area.
		const string ArrowR = "tap 538 472\nwait 1\nlook\n", Color1 = "tap 320 320\n", Color2 = "tap 430 320\n";
		/// <summary>
		/// Pixel (320, 480) is world (0, 0), where the lock sits. Yes at (240, 180) is world
		/// (-0.80, -3.00), as the buy test asserts.
		/// </summary>
		const string Lock = "tap 320 480\nwait 0.5\n", Yes = "tap 240 180\nwait 0.6\n", No = "tap 400 180\nwait 0.6\n";
		const string Start = "tap 320 630\nwait 1\n";

		[Fact]
		public void MenuShowsBestScoreCoinsAndTheCoinsBroughtBackOnce()
		{
			using var play = new Play(Saved);
			// Set before the run, the way a finished round leaves it. It is shown once and then
			// goes back to 0.
			sc_MenuGod.addMoney = 7;
			string output = play.Run("wait 1.5\nlook\nwait 2.5\nlook\n");
			// Everything up to the last look, so that the +7 can be checked while it is still
			// visible.
			string first = output.Substring(0, output.LastIndexOf("[look]"));
			Assert.Contains("MoneyText at (2.20, 4.30) px (540, 910) text \"150\"", first);
			Assert.Contains("ScoreText at (0.00, 2.60) px (320, 740) text \"120\"", first);
			Assert.Contains("text \"+7\"", first);
			Assert.DoesNotContain("text \"+7\" alpha 0.00", first);
			Assert.Contains("text \"+7\" alpha 0.00", Play.LastLook(output));
			Assert.Equal(0, sc_MenuGod.addMoney);
		}

		[Fact]
		public void ArrowsAndSwipesBrowseTheThemesWithArtAndCrossfadeTheMusic()
		{
			using var play = new Play(Saved);
			string output = play.Run("wait 1.5\n" + ArrowR);
			Assert.Contains("sprite Title_1_0 alpha 1.00", Play.LastLook(output));
			Assert.Contains("sound MenuMusic1", Play.LastLook(output));
			// Two right arrows from the first theme land on theme 3, and the music of theme 1 is
			// no longer playing.
			output = play.Run("wait 1.5\n" + ArrowR + ArrowR);
			Assert.Contains("sprite Title_3_0 alpha 1.00", Play.LastLook(output));
			Assert.Contains("sound MenuMusic3", Play.LastLook(output));
			Assert.DoesNotContain("MenuMusic1", Play.LastLook(output));
			// A swipe to the right after one arrow goes back to theme 0.
			output = play.Run("wait 1.5\n" + ArrowR + "touch 200 400\nmove 350 400\nmove 500 400\nlift\nwait 1\nlook\n");
			Assert.Contains("sprite Title_0_0 alpha 1.00", Play.LastLook(output));
			Assert.Contains("sound MenuMusic0", Play.LastLook(output));
		}

		[Fact]
		public void ChoosingAColourChangesTheArtAndColoursAndShowsItsLock()
		{
			using var play = new Play(Saved);
			string look = Play.LastLook(play.Run("wait 1.5\n" + Color1 + "wait 0.5\nlook\n"));
			Assert.Contains("sprite MenuBackground_0_1", look);
			Assert.Contains("sprite Title_0_1", look);
			Assert.Contains("LockButton at (0.00, 0.00) px (320, 480) sprite Lock", look);
			Assert.Contains("sprite Price100", look);
			// The chosen colour also tints the arrows and the score, with a red channel of 2/3.
			Assert.Equal(2 / 3f, GameObject.Find("ArrowL").GetComponent<SpriteRenderer>().color.r, 3);
			Assert.Equal(2 / 3f, GameObject.Find("ScoreText").GetComponent<UnityEngine.UI.Text>().color.r, 3);
		}

		[Fact]
		public void LockedColourIsBoughtWithYesKeptWithNoAndRefusedWithoutCoins()
		{
			using var play = new Play(Saved);
			// No closes the dialog and leaves the coins at 150.
			string output = play.Run("wait 1.5\n" + Color1 + Lock + "look\n" + No + "look\n");
			Assert.Contains("Yes at (-0.80, -3.00) px (240, 180)", output);
			Assert.DoesNotContain("Yes at", Play.LastLook(output));
			Assert.Contains("TotalMoney=150", play.Saved);

			// Yes pays the price of 100, so 150 becomes 50. It also saves the colour's cost as 0
			// and removes its lock.
			output = play.Run("wait 1.5\n" + Color1 + Lock + Yes + "look\n");
			Assert.Contains("text \"-100\"", Play.LastLook(output));
			Assert.DoesNotContain("LockButton", Play.LastLook(output));
			Assert.Contains("TotalMoney=50", play.Saved);
			Assert.Contains("ThemeCost1=0", play.Saved);

			// This run starts from the 50 coins saved by the last one. Colour 2's lock then opens
			// no dialog, and the coins stay the same.
			output = play.Run("wait 1.5\n" + Color2 + Lock + "look\n");
			Assert.DoesNotContain("Yes at", Play.LastLook(output));
			Assert.Contains("TotalMoney=50", play.Saved);
		}

		[Fact]
		public void SettingsIconOpensAndClosesThePanelWhoseIconsMute()
		{
			using var play = new Play(Saved);
			// Pixel (60, 910) is the settings icon. Pixels (60, 820) and (60, 740) are the two
			// mute icons.
			string output = play.Run("wait 1.5\ntap 60 910\nwait 0.5\nlook\ntap 60 820\ntap 60 740\nwait 0.2\nlook\ntap 60 910\nwait 0.5\nlook\n");
			string[] looks = output.Split("[look]");
			Assert.Contains("Mute_BGM at (-2.60, 3.40) px (60, 820) sprite BGM_On", looks[1]);
			Assert.Contains("sprite BGM_Off", looks[2]);
			Assert.Contains("sprite SoundEffect_Off", looks[2]);
			Assert.Contains("sound MenuMusic0 volume 0.00", looks[2]);
			Assert.DoesNotContain("Mute_BGM", looks[3]);
			Assert.True(sc_MenuSoundManager.mute_BGM && sc_MenuSoundManager.mute_SoundEffect);
			// The mute statics carry into the game scene, where the music plays at volume 0.
			Assert.Contains("sound GameMusic_0_0 volume 0.00", play.More(Start + "wait 1\nlook\n"));
		}

		[Fact]
		public void TappingAnOwnedThemeStartsTheGameWithItsColourAndALockedOneDoesNot()
		{
			// ThemeCost1=0 marks colour 1 as owned before the start.
			using var play = new Play(Saved + "ThemeCost1=0\n");
			Assert.DoesNotContain("scene Game", play.Run("wait 1.5\n" + Color2 + Start));
			Assert.Contains("[scene] scene Game", play.Run("wait 1.5\n" + Color1 + Start));
			Assert.Contains("Theme=0\nColor=1\n", play.Saved);
			Assert.Equal("NormalCube_0_1", sc_God.MainGS.NormalCube.name);
		}
	}
}
