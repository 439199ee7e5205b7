/*
 * Plays the tutorial from empty prefs, either with the example tutorial.txt or with part of it
 * followed by waits and shots. Passing the tutorial saves PassTutorial, and a block reaching the
 * bottom resets the level.
 */
using System;
using System.Linq;
using Xunit;

namespace Tests
{
	public class TutorialTests
	{
		[Fact]
		public void TutorialPlaysThroughToTheMenuAndIsPassed()
		{
			using var play = new Play();
			string output = play.Run(Play.File("tutorial.txt"));
			Assert.Contains("[scene] scene Tutorial", output);
			Assert.Contains("[scene] scene Menu", output);
			Assert.Contains("PassTutorial=", play.Saved);
			Assert.Contains("[scene] scene Menu", play.Run("wait 1\n"));
		}

		[Fact]
		public void BlockReachingTheBottomResetsTheLevel()
		{
			using var play = new Play();
			string output = play.Run("wait 47\nlook\nwait 5\nlook\n");
			string before = output.Substring(0, output.LastIndexOf("[look]", StringComparison.Ordinal));
			// After 47 seconds, three blocks stand at y -3.07. Five seconds later, three blocks
			// are back at the top, at y 4.78, with the first hint.
			Assert.Equal(3, Play.Count(before, "-3.07) px"));
			string after = Play.LastLook(output);
			Assert.Equal(3, Play.Count(after, "T_NormalCube"));
			Assert.Equal(3, Play.Count(after, ", 4.78)"));
			Assert.Contains("Hint1", after);
		}

		[Fact]
		public void LinkedBlocksBreakTogetherOnceAllAreOpen()
		{
			string tutorial = Play.File("tutorial.txt");
			string toLevel4 = tutorial.Substring(0, tutorial.IndexOf("# level 4", StringComparison.Ordinal)) + "wait 20\n";
			string shot = "touch 320 115\nmove {0} 115\nwait 0.3\nlift\nwait 0.6\n";
			using var play = new Play();
			// Shots at pixel x 320, 230, 410 and 140 are world x 0, -0.9, 0.9 and -1.8. They open
			// four of the five linked blocks. The shot at 500, which is 1.8, opens the last one,
			// and all five break.
			string fourOpen = toLevel4 + string.Concat(new[] { 320, 230, 410, 140 }.Select(x => string.Format(shot, x))) + "look\n";
			string look = Play.LastLook(play.Run(fourOpen));
			Assert.Equal(4, Play.Count(look, "T_ConnectCube_On"));
			Assert.Equal(1, Play.Count(look, "T_ConnectCube_Off"));

			look = Play.LastLook(play.Run(fourOpen + string.Format(shot, 500) + "wait 0.5\nlook\n"));
			Assert.Equal(0, Play.Count(look, "T_ConnectCube"));
			Assert.Contains("Hint9", look);
			Assert.Equal(0, sc_T_God.inGameConnect);
		}
	}
}
