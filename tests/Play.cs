using System;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>Plays the game through the example's command reader, as the start does.</summary>
	public sealed class Play : IDisposable
	{
		public readonly string Prefs = Path.Combine(Path.GetTempPath(), "play-" + Guid.NewGuid().ToString("N") + ".prefs");

		public Play(string saved = null)
		{
			// A new start of the app: the scripts' statics that no Awake sets are fresh.
			sc_MenuGod.addMoney = 0;
			sc_MenuSoundManager.mute_BGM = sc_MenuSoundManager.mute_SoundEffect = false;
			if (saved != null)
				System.IO.File.WriteAllText(Prefs, saved);
		}

		public string Run(string commands, bool reset = false)
		{
			var output = new StringWriter();
			Example.Commands.Run(new StringReader(commands), output, Prefs, reset);
			Assert.Empty(UnityEngine.Headless.Player.Errors);
			return output.ToString();
		}

		/// <summary>More commands on the game as it stands.</summary>
		public string More(string commands)
		{
			var output = new StringWriter();
			UnityEngine.Headless.Player.Log = output;
			foreach (string line in commands.Split('\n'))
				Example.Commands.Do(line, output);
			Assert.Empty(UnityEngine.Headless.Player.Errors);
			return output.ToString();
		}

		/// <summary>One of the example's input files.</summary>
		public static string File(string name)
		{
			return System.IO.File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "plays", name));
		}

		public static int Count(string look, string what)
		{
			return look.Split('\n').Count(line => line.Contains(what));
		}

		public static string LastLook(string output)
		{
			return output.Substring(output.LastIndexOf("[look]", StringComparison.Ordinal));
		}

		public string Saved { get { return System.IO.File.Exists(Prefs) ? System.IO.File.ReadAllText(Prefs) : ""; } }

		public void Dispose() { System.IO.File.Delete(Prefs); }
	}
}
