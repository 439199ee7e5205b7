// Stand-in for the Unity engine, headless: time, input, the camera, saved settings, resources,
// logging and scene loading, all driven by the player loop in Player.cs.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.Headless;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;
		public static int frameCount { get; internal set; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	/// <summary>What the player set for this frame. A touch drives the mouse, as on a phone.</summary>
	public static class Input
	{
		internal static Touch[] current = new Touch[0];
		internal static Vector3 mouse;

		public static int touchCount { get { return current.Length; } }
		public static Touch[] touches { get { return (Touch[])current.Clone(); } }
		public static Vector3 mousePosition { get { return mouse; } }

		public static bool GetMouseButton(int button)
		{
			return button == 0 && current.Length > 0 && current[0].phase != TouchPhase.Ended && current[0].phase != TouchPhase.Canceled;
		}
		public static bool GetMouseButtonDown(int button) { return button == 0 && current.Length > 0 && current[0].phase == TouchPhase.Began; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && current.Length > 0 && current[0].phase == TouchPhase.Ended; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	/// <summary>One orthographic camera: 640 × 960 pixels, 100 to a unit, the centre at world (0, 0).</summary>
	public class Camera
	{
		public static Camera main { get; } = new Camera();
		public const float Width = 640, Height = 960, PixelsPerUnit = 100;

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			return new Vector3((p.x - Width / 2) / PixelsPerUnit, (p.y - Height / 2) / PixelsPerUnit, p.z - 10);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			return new Vector3(p.x * PixelsPerUnit + Width / 2, p.y * PixelsPerUnit + Height / 2, 0);
		}

		/// <summary>Straight into the screen.</summary>
		public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(p), new Vector3(0, 0, 1)); }
	}

	/// <summary>Ints in a plain text file, one key=value line each.</summary>
	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> values = new Dictionary<string, int>();
		internal static string path;

		internal static void Load(string file)
		{
			path = file;
			values.Clear();
			if (file != null && File.Exists(file))
				foreach (string line in File.ReadAllLines(file))
				{
					int eq = line.LastIndexOf('=');
					if (eq > 0 && int.TryParse(line.Substring(eq + 1), out int v))
						values[line.Substring(0, eq)] = v;
				}
		}

		public static int GetInt(string key) { return values.TryGetValue(key, out int v) ? v : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }

		public static void Save()
		{
			if (path == null)
				return;
			var lines = new List<string>();
			foreach (var pair in values)
				lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(path, lines);
		}
	}

	public class ResourceRequest
	{
		internal int frame;
		internal Object found;
		public bool isDone { get { return Time.frameCount > frame; } }
		public Object asset { get { return isDone ? found : null; } }
	}

	public static class Resources
	{
		/// <summary>Done on a later frame.</summary>
		public static ResourceRequest LoadAsync(string path)
		{
			Player.resources.TryGetValue(path, out Object found);
			return new ResourceRequest { frame = Time.frameCount, found = found };
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Player.Log.WriteLine(message); }
		public static void LogError(object message) { Player.Log.WriteLine("Error: " + message); }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadScene(string sceneName)
		{
			if (!Player.scenes.ContainsKey(sceneName))
				throw new ArgumentException("Scene '" + sceneName + "' is not registered with the player");
			Player.pendingScene = sceneName;
		}
	}
}

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	/// <summary>
	/// Stand-in for the Unity Ads service: no video is shown. An ad is ready once the service is
	/// initialized, unless a test says none is; showing one hands back Finished unless a test
	/// sets another result.
	/// </summary>
	public static class Advertisement
	{
		public static bool isSupported { get { return true; } }
		public static bool isInitialized { get; private set; }
		public static bool adReady = true;
		public static ShowResult result = ShowResult.Finished;

		public static void Initialize(string gameId, bool testMode) { isInitialized = true; }
		public static bool IsReady(string placementId) { return isInitialized && adReady; }

		public static void Show(string placementId, ShowOptions options)
		{
			Player.Log.WriteLine("[ad] " + placementId);
			options?.resultCallback?.Invoke(IsReady(placementId) ? result : ShowResult.Failed);
		}

		internal static void Reset() { isInitialized = false; adReady = true; result = ShowResult.Finished; }
	}
}
