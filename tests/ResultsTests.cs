using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Headless;
using Xunit;

namespace Tests
{
	public class ResultsTests
	{
		/// <summary>No shots: the first block reaches the bottom and the continue prompt asks.</summary>
		const string Prompt = GameTests.StartGame + "wait 20\n";
		/// <summary>
		/// Pixel (320, 380) is world (0, -1.00), the double-coins button, where NoAd also appears.
		/// </summary>
		const string Double = "tap 320 380\nwait 1\nlook\n";

		/// <summary>
		/// Everything in the example script before the marker, which must occur in the file.
		/// </summary>
		static string Until(string part)
		{
			string file = Play.File("results.txt");
			return file.Substring(0, file.IndexOf(part, StringComparison.Ordinal));
		}

		[Fact]
		public void ContinueYesClearsTheBoardAndPlaysOnNoEndsTheRoundAndNoAdSaysSo()
		{
			using var play = new Play(GameTests.Saved);
			// Pixel (230, 430) is world (-0.90, -0.50), the Yes button of the continue prompt. It
			// clears every root on layer 8 and sets the state back to 0.
			string output = play.Run(Prompt + "look\ntap 230 430\nwait 1.5\nlook\n");
			Assert.Contains("Yes at (-0.90, -0.50) px (230, 430)", output);
			Assert.Equal(0, sc_God.GameState);
			Assert.DoesNotContain(Player.Roots, root => root.layer == 8);
			Assert.DoesNotContain("[ad]", output);
			// The ad is not logged at the Yes tap; the rewardedVideo ad and the game over come
			// within the next 25 seconds.
			output = play.More("wait 25\nlook\n");
			Assert.Contains("[ad] rewardedVideo", output);
			Assert.Contains("GameOver(Clone)", output);

			// Pixel (410, 430) is No: the game-over screen comes and no ad is shown.
			output = play.Run(Prompt + "tap 410 430\nwait 1.5\nlook\n");
			Assert.Contains("GameOver(Clone) at (0.00, 2.20)", Play.LastLook(output));
			Assert.DoesNotContain("[ad]", output);

			play.Run(Prompt);
			Advertisement.adReady = false;
			// With no ad ready, Yes shows NoAd, the state stays at 1, and the game-over screen
			// follows.
			output = play.More("tap 230 430\nwait 0.5\nlook\n");
			Assert.Contains("NoAd at (0.00, 0.30)", output);
			Assert.Equal(1, sc_God.GameState);
			Assert.Contains("GameOver(Clone)", play.More("wait 2\nlook\n"));
		}

		[Fact]
		public void RoundEndShowsGameOverCountsTheCoinsAndSavesANewBest()
		{
			using var play = new Play(GameTests.Saved);
			string look = Play.LastLook(play.Run(Until("# the double-coins button")));
			Assert.Contains("ScoreText at (0.00, 0.50) px (320, 530) text \"111\" alpha 1.00", look);
			Assert.Contains("GameOver(Clone) at (0.00, 2.20) px (320, 700) sprite GameOver alpha 1.00", look);
			Assert.Contains("NewRecord(Clone) at (0.00, 1.50)", look);
			Assert.Contains("text \"+2\"", look);
			Assert.Contains("HighestScore=111", play.Saved);
			Assert.Contains("TotalMoney=2", play.Saved);
		}

		[Fact]
		public void DoubleCoinsButtonPaysTwicePlusOneAfterTheAdOrSaysNoAd()
		{
			using var play = new Play(GameTests.Saved);
			// A finished ad turns 2 coins into 5, that is 2 × 2 + 1. The button goes away, and the
			// game-over sign moves from y 2.20 to 1.60.
			string look = Play.LastLook(play.Run(Until("# Reset")));
			Assert.Contains("text \"+5\"", look);
			Assert.Contains("GameOver(Clone) at (0.00, 1.60)", look);
			Assert.DoesNotContain("DoubleCube", look);
			Assert.Contains("TotalMoney=5", play.Saved);

			using var noAd = new Play(GameTests.Saved);
			noAd.Run(Until("# the double-coins button"));
			Advertisement.adReady = false;
			look = noAd.More(Double);
			Assert.Contains("NoAd at (0.00, -1.00)", look);
			Assert.Contains("text \"+2\"", look);
			Assert.Contains("TotalMoney=2", noAd.Saved);
		}

		[Fact]
		public void ResetFadesToTheMenuWhereTheCoinsWonFloatIn()
		{
			using var play = new Play(GameTests.Saved);
			string output = play.Run(Play.File("results.txt"));
			Assert.Contains("[scene] scene Menu", output.Substring(output.LastIndexOf("[scene]")));
			string look = Play.LastLook(output);
			Assert.Contains("MoneyText at (2.20, 4.30) px (540, 910) text \"5\"", look);
			Assert.Contains("text \"+5\"", look);
		}

		[Fact]
		public void SavedBestScoreOnlyRisesAndCoinsAddToTheMenusTotal()
		{
			using var play = new Play("PassTutorial=0\nTotalMoney=10\nHighestScore=200\n");
			play.Run(GameTests.StartGame);
			sc_God.Score = 130;
			// Ends the round directly, without a block reaching the bottom.
			GameTests.God.ChangeGameState(2);
			play.More("wait 3\n");
			Assert.True(sc_God.GameState >= 4);
			Assert.Null(GameObject.Find("NewRecord(Clone)"));
			// 130 points don't beat 200, so the best score stays and there is no NewRecord. The 2
			// coins won still add 10 + 2 = 12.
			Assert.Contains("HighestScore=200", play.Saved);
			Assert.Contains("TotalMoney=12", play.Saved);
			// Called directly with no ad, it raises the coins to 15, which is 3 more, as 2 × 2 + 1
			// = 5 would give.
			GameTests.God.Double();
			Assert.Contains("TotalMoney=15", play.Saved);

			play.Run(GameTests.StartGame);
			sc_God.Score = 260;
			GameTests.God.ChangeGameState(2);
			play.More("wait 3\n");
			Assert.NotNull(GameObject.Find("NewRecord(Clone)"));
			Assert.Contains("HighestScore=260", play.Saved);
			// 260 points beat 200, and the 5 coins won give 15 + 5 = 20.
			Assert.Contains("TotalMoney=20", play.Saved);
		}

		[Fact]
		public void AdResultsResumeTimeAndOnlyAFinishedAdAtTheResultsDoubles()
		{
			foreach (var (result, coins, said) in new[] {
				(ShowResult.Finished, 5, "successfully shown"),
				(ShowResult.Skipped, 2, "skipped before reaching the end"),
				(ShowResult.Failed, 2, "Error: The ad failed to be shown.") })
			{
				using var play = new Play(GameTests.Saved);
				play.Run(Until("# the double-coins button"));
				Advertisement.result = result;
				Assert.Contains(said, play.More(Double));
				Assert.Equal(1, Time.timeScale);
				// The trailing newline keeps "TotalMoney=5" from matching a line such as
				// "TotalMoney=50".
				Assert.Contains("TotalMoney=" + coins + "\n", play.Saved);
			}
		}
	}
}
