/*
 * Drives the game scene through scripted commands and checks both the text of each [look] and the
 * static state on sc_God, sc_ExplodeRange and the blocks. Each test builds a Play from Saved and
 * runs StartGame to leave the menu. It then either sends more commands or calls Frames to step the
 * player loop directly. Taps are in screen pixels, which the camera turns into world units: x 320,
 * y 115 gives ((320 - 320) / 100, (115 - 480) / 100) = (0, -3.65), the point where the blast range
 * appears.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Headless;
using Xunit;

namespace Tests
{
	public class GameTests
	{
		/// <summary>From the menu, a tap on the owned first theme, and two seconds of play.</summary>
		public const string StartGame = "wait 1.5\ntap 320 630\nwait 2\n";
		/// <summary>
		/// With PassTutorial saved, the start goes to the menu rather than the tutorial, as
		/// StartTests checks.
		/// </summary>
		public const string Saved = "PassTutorial=0\n";

		/// <summary>
		/// Searches every root's whole hierarchy on each call. A block gone since an earlier call
		/// then compares equal to null, which is how the tests check that a block was removed.
		/// </summary>
		static List<sc_Cubes> Cubes()
		{
			return Player.Roots.SelectMany(root => root.GetComponentsInChildren<sc_Cubes>()).ToList();
		}

		/// <summary>
		/// Looks the object up by name on each access, so after a new round it finds that round's
		/// God.
		/// </summary>
		public static sc_God God { get { return GameObject.Find("God").GetComponent<sc_God>(); } }

		/// <summary>
		/// Steps frames without the command reader, so no output is captured and nothing checks
		/// Player.Errors.
		/// </summary>
		static void Frames(int count)
		{
			for (int i = 0; i < count; i++)
				Player.Frame();
		}

		[Fact]
		public void BallChargesAimsAndLaunchesIntoABlastThatScoresAndDropsWhenDraggedUp()
		{
			using var play = new Play(Saved);
			// Touch at (0, -3.65) world. The touch then moves to x 40 px, which is -2.80 world,
			// but the ball is asserted at x -2.00.
			string output = play.Run(StartGame + "wait 1\ntouch 320 115\nwait 0.5\nlook\nmove 40 115\nwait 0.3\nlook\n");
			Assert.Contains("ExplodeRange(Clone) at (0.00, -3.65)", output);
			Assert.Contains("Ball(Clone) at (-2.00, -3.65)", Play.LastLook(output));
			Assert.InRange(sc_ExplodeRange.rangeScale, 0.4f, 1f);

			// Drags right to x 230 px (-0.90 world) and lifts: the blast scores 5 and leaves no
			// block left of centre below y 4.
			output = play.Run(StartGame + "wait 1\ntouch 320 115\nmove 230 115\nwait 0.8\nlift\nwait 1\nlook\n");
			Assert.Contains("ScoreText at (0.00, 3.90) px (320, 870) text \"5\"", Play.LastLook(output));
			Assert.DoesNotContain(Cubes(), cube => cube.transform.position.x < 0 && cube.transform.position.y < 4);

			output = play.Run(StartGame + "wait 1\ntouch 320 115\nwait 0.3\nmove 320 300\nwait 0.2\nlook\nlift\nwait 1\nlook\n");
			// Searches from the first [look] onwards, so the blast range must already be gone
			// while the finger, dragged up to y 300 px, is still down.
			Assert.DoesNotContain("ExplodeRange", output.Substring(output.IndexOf("[look]")));
			Assert.Contains("text \"0\"", Play.LastLook(output));
		}

		[Fact]
		public void BlocksAnswerBlastsAndHitsByTypeAndEveryFiftyPointsBringAPowerBall()
		{
			using var play = new Play(Saved);
			play.Run(StartGame + "wait 3\n");
			// The blast prefab is taken from the ball that the touch point holds, so Blast can set
			// off blasts without a shot.
			GameObject explode = GameObject.Find("TouchPoint").GetComponent<sc_TouchPoint>().Ball.GetComponent<sc_Ball>().Explode;
			sc_Cubes Landed(int type) => Cubes().First(c => c.type == type && c.gameObject.layer == 8);
			void Blast(sc_Cubes cube)
			{
				// The scale is set before each blast because it is static and carries over from
				// any earlier shot.
				sc_ExplodeRange.rangeScale = 0.25f;
				Object.Instantiate(explode, cube.transform.position, Quaternion.identity);
				Frames(30);
			}

			// Only blocks on layer 8 are counted, and Landed picks from those too.
			sc_Cubes[] linked = Cubes().Where(c => c.type == 3 && c.gameObject.layer == 8).ToArray();
			Assert.Equal(2, linked.Length);
			Blast(linked[0]);
			// One blast on a linked pair leaves both blocks; the second blast removes them
			// together.
			Assert.True(linked[0] != null && linked[1] != null);
			Blast(linked[1]);
			Assert.True(linked[0] == null && linked[1] == null);

			Frames(140);
			sc_Cubes speed = Landed(1), still = Landed(2), basic = Landed(0);
			Blast(speed);
			// A type 1 block that survives a blast still changes the fall speed to -0.44 - 0.6 =
			// -1.04. Sixty frames later it is back to -0.44.
			Assert.Equal(-0.44f - 0.6f, sc_God.OriginSpeed, 3);
			Frames(60);
			Assert.Equal(-0.44f, sc_God.OriginSpeed, 3);
			Blast(still);
			Blast(basic);
			// Blocks of types 1 and 2 survive a blast, while a type 0 block does not. A direct hit
			// removes the first two.
			Assert.True(speed != null && still != null && basic == null);
			speed.HitByBall();
			still.HitByBall();
			Frames(30);
			Assert.True(speed == null && still == null);
			Assert.Equal(5, sc_God.Score);

			// Reaching 50 points turns on the power ball within one frame and adds 0.07 to the
			// fall.
			sc_God.Score = 50;
			Frames(1);
			Assert.True(sc_God.powerBall);
			Assert.Equal(-0.44f - 0.07f, sc_God.OriginSpeed, 3);
			play.More("wait 2\ntouch 320 115\nwait 0.3\nlift\nwait 1\n");
			// One shot with the power ball clears every block on layer 8, and the score stays at
			// 50.
			Assert.DoesNotContain(Cubes(), cube => cube.gameObject.layer == 8);
			Assert.Equal(50, sc_God.Score);
		}

		[Fact]
		public void PauseStopsTimeUntilPlayMutesReturnsAndComesWithLostFocus()
		{
			using var play = new Play(Saved);
			// Pixel (590, 920) is world (2.70, 4.40) and pauses the game. Pixel (230, 480) is
			// world (-0.90, 0.00) and mutes the music. The two looks, a second apart, must start
			// with the same 25 characters, because time is stopped.
			string output = play.Run(StartGame + "tap 590 920\nwait 0.5\nlook\nwait 1\ntap 230 480\nwait 0.3\nlook\n");
			string[] looks = output.Split("[look]");
			Assert.Equal(0, Time.timeScale);
			Assert.Equal(looks[1].Substring(0, 25), looks[2].Substring(0, 25));
			Assert.Contains("Play at (0.00, 1.20) px (320, 600) sprite Play alpha 1.00", looks[1]);
			Assert.Contains("Return at (0.00, -1.20) px (320, 360) sprite Return alpha 1.00", looks[1]);
			Assert.Contains("sprite BGM_Off", looks[2]);
			Assert.Contains("sound GameMusic_0_0 volume 0.00", looks[2]);

			// Pixel (320, 600) is the Play button. After the tap, time runs again and the pause
			// icon comes back.
			output = play.More("tap 320 600\nwait 0.6\nlook\n");
			Assert.Equal(1, Time.timeScale);
			Assert.DoesNotContain("Play at", output);
			Assert.Contains("PauseIcon", output);
			// The away command alone stops time, as pausing does.
			play.More("away\nwait 0.5\n");
			Assert.Equal(0, Time.timeScale);
			// Pixel (320, 360) is the Return button, and it leads to the menu.
			Assert.Contains("[scene] scene Menu", play.More("back\ntap 320 360\nwait 1.5\n"));
		}

		[Fact]
		public void RowsHoldFiveBlocksWithCirclesSpeedUpsAndLinkedPairsByTheirCycles()
		{
			using var play = new Play(Saved);
			play.Run(StartGame + "wait 16\n");
			// Groups blocks into rows by y rounded to tenths, ordered from the lowest row up.
			var rows = Cubes().GroupBy(c => (int)System.Math.Round(c.transform.position.y * 10)).OrderBy(row => row.Key).ToList();
			Assert.True(rows.Count >= 8);
			int[] linked = { 0, 2, 0, 0, 2, 0, 0, 1 };
			for (int k = 0; k < 8; k++)
			{
				Assert.Equal(5, rows[k].Count());
				// Rows 0, 3 and 5 each hold one type 2 block. Type 1 is in rows 3 and 7, so row 3
				// holds both.
				Assert.Equal(k % 5 == 0 || k % 5 == 3 ? 1 : 0, rows[k].Count(c => c.type == 2));
				Assert.Equal(k % 4 == 3 ? 1 : 0, rows[k].Count(c => c.type == 1));
				Assert.Equal(linked[k], rows[k].Count(c => c.type == 3));
			}
			var columns = Cubes().Where(c => c.type == 3).Select(c => c.transform.position.x).ToList();
			// The five linked blocks in rows 1, 4 and 7 all stand in different columns.
			Assert.Equal(columns.Count, columns.Distinct().Count());
		}

		[Fact]
		public void EveryFiftyPointsSpeedsTheFallLessEachTimeUpToSixHundred()
		{
			using var play = new Play(Saved);
			play.Run(StartGame);
			float gear = God.Gears[1].GetComponent<sc_Rotate>().RotateSpeed;
			sc_God.Score = 100;
			Frames(1);
			// At 100 points, one frame gives one step of 0.07 and the gear speeds up by 0.07 × 90
			// = 6.3. The next frame gives a smaller step of 0.065, and a third frame gives none.
			Assert.Equal(-0.44f - 0.07f, sc_God.OriginSpeed, 4);
			Assert.Equal(gear + 0.07f * 90, God.Gears[1].GetComponent<sc_Rotate>().RotateSpeed, 3);
			Frames(1);
			Assert.Equal(-0.44f - 0.07f - 0.065f, sc_God.OriginSpeed, 4);
			Frames(1);
			Assert.Equal(-0.44f - 0.07f - 0.065f, sc_God.OriginSpeed, 4);
			sc_God.Score = 700;
			Frames(20);
			// At 700 points, the speed stops at -0.44 - 0.51 = -0.95 no matter how many frames
			// pass.
			Assert.Equal(-0.44f - 0.51f, sc_God.OriginSpeed, 4);
			Assert.True(sc_God.powerBall);
		}

		[Fact]
		public void SpeedUpBoostsOnceForItsTimeAndIsUndoneExactly()
		{
			using var play = new Play(Saved);
			play.Run(StartGame);
			float gear = God.Gears[0].GetComponent<sc_Rotate>().RotateSpeed;
			God.SpeedUp(true);
			Frames(30);
			God.SpeedUp(true);
			// A second call made while the boost is on doesn't stack: the speed is still -1.04,
			// and the gear is down by 90 once.
			Assert.Equal(-0.44f - 0.6f, sc_God.OriginSpeed, 4);
			Assert.Equal(gear - 90, God.Gears[0].GetComponent<sc_Rotate>().RotateSpeed, 3);
			Frames(55);
			Assert.Equal(-0.44f - 0.6f, sc_God.OriginSpeed, 4);
			Frames(10);
			Assert.Equal(-0.44f, sc_God.OriginSpeed, 4);
			Assert.Equal(gear, God.Gears[0].GetComponent<sc_Rotate>().RotateSpeed, 3);
		}
	}
}
