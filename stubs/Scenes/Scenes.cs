// Stand-in for the game's Unity scenes and prefabs: they are Unity assets, not written here, so
// their objects are built in code, with blank placeholder sprites and sounds, and registered with
// the player. The loading scene, the StartGod resource and the three scenes' roots.
using UnityEngine;
using UnityEngine.Headless;
using UnityEngine.UI;

namespace Scenes
{
	public static partial class Scenes
	{
		public const string First = "scene Load";

		/// <summary>Registers the scenes and the StartGod resource; resetSave clears saved progress.</summary>
		public static void Register(bool resetSave)
		{
			Player.RegisterScene(First, BuildLoad);
			Player.RegisterScene("scene Tutorial", () => BuildSpawn(0));
			Player.RegisterScene("scene Menu", () => BuildSpawn(1));
			Player.RegisterScene("scene Game", () => BuildSpawn(2));

			var startGod = new GameObject("StartGod");
			sc_StartGod start = startGod.AddComponent<sc_StartGod>();
			start.resetSave = resetSave;
			start.TutorialObjects = TutorialObjects();
			start.MenuObjects = MenuObjects();
			start.MainGameObjects = MainGameObjects();
			startGod.AddComponent<sc_AdsInitialize>();
			Player.RegisterResource("StartGod", startGod);
		}

		static void BuildLoad()
		{
			GameObject load = Make("Load", null, 0, 0);
			SpriteRenderer gear = Sprite(Make("Gear", load, 0, 0.5f), "LoadGear", 1);
			SpriteRenderer text = Sprite(Make("LoadText", load, 0, -1f), "LoadText", 1);
			gear.color = text.color = new Color(1, 1, 1, 0);
			load.AddComponent<sc_Load>();
			Player.Spawn(load);
		}

		static void BuildSpawn(int sceneNumber)
		{
			GameObject spawn = Make("Spawn", null, 0, 0);
			spawn.AddComponent<sc_Spawn>().sceneNumber = sceneNumber;
			Player.Spawn(spawn);
		}

		// -- building blocks ----------------------------------------------------------------

		static GameObject Make(string name, GameObject parent, float x, float y, float scale = 1)
		{
			var go = new GameObject(name);
			if (parent != null)
				go.transform.SetParent(parent.transform, false);
			go.transform.localPosition = new Vector3(x, y, 0);
			go.transform.localScale = new Vector3(scale, scale, 1);
			return go;
		}

		static SpriteRenderer Sprite(GameObject go, string sprite, int order = 0)
		{
			SpriteRenderer spr = go.AddComponent<SpriteRenderer>();
			spr.sprite = sprite == null ? null : Blank(sprite);
			spr.sortingOrder = order;
			return spr;
		}

		/// <summary>A blank placeholder sprite: the game's art is not part of the scripts.</summary>
		static Sprite Blank(string name) { return new Sprite(name); }

		/// <summary>A silent placeholder clip.</summary>
		static AudioClip Clip(string name, float length) { return new AudioClip(name, length); }

		static AudioSource Audio(GameObject go, string clip, float length, bool loop = false)
		{
			AudioSource source = go.AddComponent<AudioSource>();
			source.clip = clip == null ? null : Clip(clip, length);
			source.loop = loop;
			return source;
		}

		static BoxCollider2D Box(GameObject go, float width, float height, int layer = 0, string tag = null)
		{
			BoxCollider2D box = go.AddComponent<BoxCollider2D>();
			box.size = new Vector2(width, height);
			go.layer = layer;
			if (tag != null)
				go.tag = tag;
			return box;
		}

		static CircleCollider2D Circle(GameObject go, float radius)
		{
			CircleCollider2D circle = go.AddComponent<CircleCollider2D>();
			circle.radius = radius;
			return circle;
		}

		static Text Label(GameObject go, string text)
		{
			Text label = go.AddComponent<Text>();
			label.text = text;
			return label;
		}

		static GameObject Particles(string name, float destroyTime)
		{
			GameObject go = Make(name, null, 0, 0);
			go.AddComponent<ParticleSystem>();
			go.AddComponent<sc_DestroySelf>().DestroyTime = destroyTime;
			return go;
		}
	}
}
