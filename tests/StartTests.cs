/*
 * Checks the start: with no prefs the Load scene shows and then the Tutorial. A saved PassTutorial
 * leads to the Menu, and reset leads back to the Tutorial.
 */
using Xunit;

namespace Tests
{
	public class StartTests
	{
		[Fact]
		public void FirstStartGoesToTheTutorialThenTheMenuUntilReset()
		{
			using var play = new Play();
			string first = play.Run("wait 0.05\nlook\nwait 1\n");
			Assert.Contains("[scene] scene Load\n[look] scene Load", first);
			Assert.Contains("LoadText", first);
			Assert.EndsWith("[scene] scene Tutorial\n", first);
			Assert.Equal(1, Play.Count(first, "[scene] scene Tutorial"));

			System.IO.File.WriteAllText(play.Prefs, "PassTutorial=0\n");
			Assert.EndsWith("[scene] scene Menu\n", play.Run("wait 1\n"));
			Assert.EndsWith("[scene] scene Tutorial\n", play.Run("wait 1\n", reset: true));
		}
	}
}
