// The start's command reader, which the tests call with the same lines as standard input.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.Headless;
using UnityEngine.UI;

namespace Example
{
	public static class Commands
	{
		/// <summary>Starts the game on a clean world and plays the commands until quit or the end.</summary>
		public static void Run(TextReader input, TextWriter output, string prefs, bool reset)
		{
			Player.Clear();
			Player.Log = output;
			Player.UsePrefsFile(prefs);
			Scenes.Scenes.Register(reset);
			Player.LoadScene(Scenes.Scenes.First);
			string line;
			// Stops at end of input or when Do returns false for quit; a FormatException from a
			// bad number leaves Run before the save below is reached.
			while ((line = input.ReadLine()) != null && Do(line, output))
			{
			}
			// Unity saves PlayerPrefs on quit.
			PlayerPrefs.Save();
		}

		/// <summary>Plays one command on the running game; false for quit.</summary>
		public static bool Do(string line, TextWriter output)
		{
			line = line.Trim();
			// Only spaces separate words, and a run of them counts as one; a tab stays inside a
			// word.
			string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// Blank lines and lines whose first word starts with # are skipped without playing a
			// frame.
			if (word.Length == 0 || word[0].StartsWith("#"))
				return true;
			switch (word[0])
			{
				case "wait":
					// Seconds become frames at 60 a second, rounded: wait 0.5 plays 30 frames,
					// wait 0.01 gives 0.6 and plays 1, and wait 0.005 gives 0.3 and plays none; a
					// negative time plays none.
					int frames = (int)Math.Round(Number(word, 1) * 60);
					for (int i = 0; i < frames; i++)
						Player.Frame();
					break;
				// move is the same as touch: both set the finger at x y and play one frame, so a
				// drag is a touch followed by moves.
				case "touch":
				case "move":
					Player.Touch(new Vector2(Number(word, 1), Number(word, 2)));
					Player.Frame();
					break;
				case "lift":
					Player.Lift();
					Player.Frame();
					break;
				// Two frames: one with the finger down at x y, and one after it lifts.
				case "tap":
					Player.Touch(new Vector2(Number(word, 1), Number(word, 2)));
					Player.Frame();
					Player.Lift();
					Player.Frame();
					break;
				// away and back change focus without playing a frame.
				case "away":
					Player.Focus(false);
					break;
				case "back":
					Player.Focus(true);
					break;
				case "look":
					Look(output);
					break;
				case "quit":
					return false;
				default:
					output.WriteLine("unknown command: " + line);
					break;
			}
			return true;
		}

		static float Number(string[] word, int index)
		{
			// Invariant culture with NumberStyles.Float, so 1.5 and -2e1 parse but 1,5 does not;
			// place counts the command word as 0, so tap 3 fails at place 2.
			if (index >= word.Length || !float.TryParse(word[index], NumberStyles.Float, CultureInfo.InvariantCulture, out float value))
				throw new FormatException("'" + string.Join(" ", word) + "' needs a number at place " + index);
			return value;
		}

		/// <summary>Prints what is on screen: the objects there with a visible sprite or a text, and the sounds playing.</summary>
		static void Look(TextWriter output)
		{
			output.WriteLine(string.Format(CultureInfo.InvariantCulture, "[look] {0} at {1:0.00} s", Player.SceneName, Time.time));
			foreach (GameObject root in Player.Roots)
				foreach (Transform t in root.GetComponentsInChildren<Transform>())
				{
					GameObject go = t.gameObject;
					// Only the object's own position is tested, edges included, so an object whose
					// sprite reaches onto the screen while its centre is off it is not listed.
					Vector3 p = t.position, px = Camera.main.WorldToScreenPoint(p);
					if (px.x < 0 || px.x > Camera.Width || px.y < 0 || px.y > Camera.Height)
						continue;
					string at = string.Format(CultureInfo.InvariantCulture, "at ({0:0.00}, {1:0.00}) px ({2:0}, {3:0})", p.x, p.y, px.x, px.y);
					SpriteRenderer spr = go.GetComponent<SpriteRenderer>();
					// A sprite at alpha 0.005 or below counts as hidden, while a Text is listed at
					// any alpha.
					if (spr != null && spr.sprite != null && spr.color.a > 0.005f)
						output.WriteLine(string.Format(CultureInfo.InvariantCulture, "  {0} {1} sprite {2} alpha {3:0.00}", go.name, at, spr.sprite.name, spr.color.a));
					Text text = go.GetComponent<Text>();
					if (text != null)
						output.WriteLine(string.Format(CultureInfo.InvariantCulture, "  {0} {1} text \"{2}\" alpha {3:0.00}", go.name, at, text.text, text.color.a));
					// Each playing source on the object gives its own line.
					foreach (AudioSource source in go.GetComponents<AudioSource>())
						if (source.isPlaying)
							output.WriteLine(string.Format(CultureInfo.InvariantCulture, "  sound {0} volume {1:0.00}", source.clip.name, source.volume));
				}
		}
	}
}
