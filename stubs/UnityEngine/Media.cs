// Stand-in for the Unity engine, headless: sprites, sound and animation hold their settings and
// state for the scripts and for `look`; nothing is drawn or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class AudioClip : Object
	{
		public float length;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
		public int sortingOrder;
	}

	/// <summary>Plays for the clip's length, or until stopped when it loops.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		[NonSerialized] bool playing;
		[NonSerialized] float playedTime;

		public bool isPlaying { get { return playing; } }
		public void Play() { playing = clip != null; playedTime = 0; }
		public void Stop() { playing = false; }

		internal void Advance(float seconds)
		{
			playedTime += seconds;
			if (playing && !loop && playedTime >= clip.length)
				playing = false;
		}
	}

	/// <summary>
	/// Keeps its parameters. In place of animation clips, a scene can say which children a
	/// parameter's value shows; they are set each frame while the Animator is enabled.
	/// </summary>
	public class Animator : Behaviour
	{
		[NonSerialized] Dictionary<string, int> values = new Dictionary<string, int>();
		List<(string parameter, int value, int child)> shows = new List<(string, int, int)>();

		public void SetInteger(string name, int value) { values[name] = value; }
		public void SetTrigger(string name) { values[name] = 1; }
		public int GetInteger(string name) { return values.TryGetValue(name, out int v) ? v : 0; }

		/// <summary>Scene set-up: the children shown only while the parameter has this value.</summary>
		public void Shows(string parameter, int value, params int[] children)
		{
			foreach (int child in children)
				shows.Add((parameter, value, child));
		}

		internal void Evaluate()
		{
			foreach (var (parameter, value, child) in shows)
			{
				GameObject go = transform.GetChild(child).gameObject;
				bool show = GetInteger(parameter) == value;
				if (go.activeSelf != show)
					go.SetActive(show);
			}
		}
	}

	public class ParticleSystem : Component
	{
		[NonSerialized] internal float size;
		[NonSerialized] internal Color color = Color.white;

		public MainModule main { get { return new MainModule(this); } }

		public struct MainModule
		{
			readonly ParticleSystem system;
			internal MainModule(ParticleSystem system) { this.system = system; }
			public MinMaxCurve startSize
			{
				get { return new MinMaxCurve { constant = system.size }; }
				set { system.size = value.constant; }
			}
			public Color startColor { get { return system.color; } set { system.color = value; } }
		}

		public struct MinMaxCurve
		{
			public float constant;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public Color color = Color.white;
	}
}
