// Stand-in for the game's Unity scenes and prefabs: the tutorial's prefab, TutorialObjects, built
// in code with blank placeholder art.
using UnityEngine;

namespace Scenes
{
	public static partial class Scenes
	{
		public const float CubeScale = 0.8f;

		static GameObject TutorialObjects()
		{
			GameObject root = Make("TutorialObjects", null, 0, 0);
			GameObject sound = SoundManager(root, "TutorialMusic");

			GameObject god = Make("God", root, 0, 0);
			sc_T_God tGod = god.AddComponent<sc_T_God>();
			tGod.SoundManager = sound;
			tGod.BlackCover = BlackCover(root);
			tGod.Gears = Gears(root, "T_");
			for (int type = 0; type < 4; type++)
			{
				string[] sprites = { "T_NormalCube", "T_SpeedCube", "T_CircleCube", "T_ConnectCube_Off" };
				GameObject cube = CubePrefab("Cube" + type, sprites[type], type);
				sc_T_Cubes tCube = cube.AddComponent<sc_T_Cubes>();
				tCube.type = type;
				if (type == 3)
					tCube.sprOpen = Blank("T_ConnectCube_On");
				tGod.Cubes[type] = cube;
			}
			for (int i = 0; i < 11; i++)
			{
				GameObject hint = Make("Hint" + i, null, 0, 0);
				Sprite(hint, "Hint" + i, 5).color = new Color(1, 1, 1, 0);
				hint.AddComponent<sc_T_Text>().number = i;
				tGod.Texts[i] = hint;
			}
			GameObject next = null;
			for (int level = 4; level >= 0; level--)
			{
				GameObject levelGod = Make("Level" + level, null, 0, 0);
				sc_T_LevelGod tLevel = levelGod.AddComponent<sc_T_LevelGod>();
				tLevel.level = level;
				tLevel.NextLevel = next;
				tLevel.OriginY = 5.5f;
				next = levelGod;
			}
			tGod.Level0 = next;

			GameObject touch = Make("TouchPoint", root, 0, 0);
			sc_T_TouchPoint tTouch = touch.AddComponent<sc_T_TouchPoint>();
			tTouch.SoundManager = sound;
			tTouch.Ball = BallPrefab<sc_T_Ball>("T_", out GameObject explode, out GameObject boom, out GameObject bigBoom);
			explode.AddComponent<sc_T_Explode>();
			boom.AddComponent<sc_T_Burst>().size = 1f;
			bigBoom.AddComponent<sc_T_Burst>().size = 2f;
			sc_T_Ball ball = tTouch.Ball.GetComponent<sc_T_Ball>();
			ball.Explode = explode;
			ball.Boom = boom;
			ball.BigBoom = bigBoom;
			GameObject range = Make("ExplodeRange", null, 0, 0);
			Sprite(range, "T_Range", 2);
			GameObject effect = Particles("RangeEffect", 1f);
			effect.AddComponent<sc_T_Burst2>();
			range.AddComponent<sc_T_ExplodeRange>().Effect = effect;
			tTouch.ExplodeRange = range;
			LaunchArea(touch);
			return root;
		}

		/// <summary>The SoundManager: music, then nine effects, each on a child.</summary>
		static GameObject SoundManager(GameObject parent, string music)
		{
			GameObject sound = Make("SoundManager", parent, 0, 0);
			sound.tag = "SoundManager";
			sc_SoundManager manager = sound.AddComponent<sc_SoundManager>();
			manager.sdBGM = Audio(Make("Music", sound, 0, 0), music, 120, true);
			string[] effects = { "Charge", "ChargeFull", "Effect2", "Boom", "Click", "Scream", "PowerHum", "BigBoom", "Buzzer" };
			for (int i = 0; i < 9; i++)
				manager.sdEffect[i] = Audio(Make("Effect" + i, sound, 0, 0), effects[i], 1, i == 6);
			return sound;
		}

		static GameObject BlackCover(GameObject parent)
		{
			GameObject cover = Make("BlackCover", parent, 0, 0);
			Sprite(cover, "Black", 20).color = new Color(0, 0, 0, 1);
			cover.AddComponent<sc_BlackCover>();
			return cover;
		}

		static GameObject[] Gears(GameObject parent, string prefix)
		{
			var gears = new GameObject[4];
			float[] x = { -2.6f, 2.6f, -2.6f, 2.6f }, y = { 4.2f, 4.2f, -4.2f, -4.2f }, speed = { -30, 15, 30, -15 };
			for (int i = 0; i < 4; i++)
			{
				gears[i] = Make("Gear" + i, parent, x[i], y[i]);
				Sprite(gears[i], prefix == "" ? null : prefix + (i % 2 == 0 ? "BigGear" : "SmallGear"), 1);
				gears[i].AddComponent<sc_Rotate>().RotateSpeed = speed[i];
			}
			return gears;
		}

		/// <summary>A block: sprite, box collider; types 1 to 3 flash through an Animator on child 0.</summary>
		static GameObject CubePrefab(string name, string sprite, int type)
		{
			GameObject cube = Make(name, null, 0, 0, CubeScale);
			Sprite(cube, sprite, 3);
			Box(cube, 1, 1);
			if (type != 0)
				Make("Flash", cube, 0, 0).AddComponent<Animator>();
			if (type == 3)
				cube.tag = "connectCube";
			return cube;
		}

		/// <summary>The ball and what it makes: the blast, with the Explosion sprite's circle
		/// collider, and the two bursts.</summary>
		static GameObject BallPrefab<T>(string prefix, out GameObject explode, out GameObject boom, out GameObject bigBoom) where T : MonoBehaviour, new()
		{
			GameObject ball = Make("Ball", null, 0, 0);
			Sprite(ball, prefix == "" ? null : prefix + "Ball", 4);
			ball.AddComponent<T>();
			explode = Make("Explode", null, 0, 0, 0);
			Sprite(explode, prefix == "" ? null : prefix + "Explosion", 2).color = new Color(1, 1, 1, 0.5f);
			Circle(explode, 1.2f);
			explode.tag = "Explosion";
			boom = Particles("Boom", 1f);
			bigBoom = Particles("BigBoom", 1f);
			return ball;
		}

		/// <summary>What the finger must touch to hold the ball: layer 5, around its home at (0, -3.65).</summary>
		static void LaunchArea(GameObject touchPoint)
		{
			Box(Make("LaunchArea", touchPoint, 0, -3.65f), 1.6f, 1.6f, 5);
		}
	}
}
