// Stand-in for the game's Unity scenes and prefabs: the game's prefab, MainGameObjects, with the
// results prefabs, built in code with blank placeholder art. Themed sprites come from
// sc_God.MainGS through sc_ChangeSprite, as in the game.
using UnityEngine;

namespace Scenes
{
	public static partial class Scenes
	{
		static GameObject MainGameObjects()
		{
			GameObject root = Make("MainGameObjects", null, 0, 0);
			Themed(Sprite(Make("Background", root, 0, 0), null, -1).gameObject, 9);
			GameObject cover = Make("SuperCover", root, 0, 0);
			Sprite(cover, "Black", 10).color = new Color(0, 0, 0, 0);
			cover.AddComponent<sc_SuperCover>();
			GameObject sound = SoundManager(root, null);
			Themed(sound.transform.GetChild(0).gameObject, 15);

			GameObject godObject = Make("God", root, 0, 0);
			sc_God god = godObject.AddComponent<sc_God>();
			godObject.AddComponent<sc_Ads>();
			god.SoundManager = sound;
			god.BlackCover = BlackCover(root);
			god.Gears = Gears(root, "");
			for (int i = 0; i < 4; i++)
				Themed(god.Gears[i], i % 2 == 0 ? 5 : 6);
			int[] sprites = { 0, 3, 4, 1 };
			god.Cubes = new GameObject[4];
			for (int type = 0; type < 4; type++)
			{
				GameObject cube = CubePrefab("Cube" + type, null, type);
				Themed(cube, sprites[type]);
				cube.AddComponent<sc_Cubes>().type = type;
				god.Cubes[type] = cube;
			}
			god.CheckCube = Make("CheckCube", null, 0, 0);
			god.CheckCube.AddComponent<sc_CheckCube>();
			god.ScoreCanvas = Make("ScoreCanvas", root, 0, 0);
			GameObject score = Make("ScoreText", god.ScoreCanvas, 0, 3.9f);
			Label(score, "0");
			score.AddComponent<sc_ScoreText>();
			Results(god);

			GameObject touch = Make("TouchPoint", root, 0, 0);
			sc_TouchPoint touchPoint = touch.AddComponent<sc_TouchPoint>();
			touchPoint.SoundManager = sound;
			touchPoint.Ball = BallPrefab<sc_Ball>("", out GameObject explode, out GameObject boom, out GameObject bigBoom);
			Themed(touchPoint.Ball, 8);
			Themed(explode, 7);
			explode.AddComponent<sc_Explode>();
			boom.AddComponent<sc_Burst>().size = 1f;
			bigBoom.AddComponent<sc_Burst>().size = 2f;
			sc_Ball ball = touchPoint.Ball.GetComponent<sc_Ball>();
			ball.Explode = explode;
			ball.Boom = boom;
			ball.BigBoom = bigBoom;
			GameObject range = Make("ExplodeRange", null, 0, 0);
			Sprite(range, null, 2);
			sc_ExplodeRange explodeRange = range.AddComponent<sc_ExplodeRange>();
			explodeRange.Effect = Particles("RangeEffect", 1f);
			explodeRange.Effect.AddComponent<sc_Burst2>();
			explodeRange.Effect2 = Particles("RangeEffect2", 1f);
			explodeRange.Effect2.AddComponent<sc_Burst2>().colorNum = 1;
			touchPoint.ExplodeRange = range;
			LaunchArea(touch);

			PauseMenu(root, god.BlackCover, sound);
			return root;
		}

		/// <summary>sc_ChangeSprite takes the theme's asset from sc_God.MainGS when the object wakes.</summary>
		static void Themed(GameObject go, int changeNum)
		{
			go.AddComponent<sc_ChangeSprite>().ChangeNum = changeNum;
		}

		/// <summary>The pause menu: Play, the two mute buttons and Return on layer 10, the dimmed
		/// backdrop, all hidden until the game pauses, and the pause icon on layer 9.</summary>
		static void PauseMenu(GameObject root, GameObject blackCover, GameObject sound)
		{
			GameObject pause = Make("PauseMenu", root, 0, 0);
			sc_PauseManager manager = pause.AddComponent<sc_PauseManager>();
			manager.BlackCover = blackCover;
			manager.SoundManager = sound;
			string[] names = { "Play", "Mute_BGM", "Mute_SoundEffect", "Return" };
			float[] x = { 0, -0.9f, 0.9f, 0 }, y = { 1.2f, 0, 0, -1.2f };
			for (int i = 0; i < 4; i++)
			{
				GameObject button = Make(names[i], pause, x[i], y[i], 0);
				Sprite(button, i == 0 || i == 3 ? names[i] : null, 12);
				Box(button, 0.8f, 0.8f, 10, names[i]);
			}
			GameObject backdrop = Make("Backdrop", pause, 0, 0);
			Sprite(backdrop, "Black", 11).color = new Color(0, 0, 0, 0.6f);
			for (int i = 0; i < 5; i++)
			{
				pause.transform.GetChild(i).gameObject.AddComponent<sc_ButtonAnim>();
				pause.transform.GetChild(i).gameObject.SetActive(false);
			}
			GameObject icon = Make("PauseIcon", pause, 2.7f, 4.4f);
			Sprite(icon, "Pause", 12);
			Box(icon, 0.7f, 0.7f, 9);

			sc_Setting setting = pause.AddComponent<sc_Setting>();
			setting.MenuSetting = false;
			setting.Button[0] = pause.transform.GetChild(1).gameObject;
			setting.Button[1] = pause.transform.GetChild(2).gameObject;
			setting.BGM_On = Blank("BGM_On");
			setting.BGM_Off = Blank("BGM_Off");
			setting.SoundEffect_On = Blank("SoundEffect_On");
			setting.SoundEffect_Off = Blank("SoundEffect_Off");
		}

		/// <summary>What sc_God makes at the round's end: the continue prompt and the results.</summary>
		static void Results(sc_God god)
		{
			god.Continue = Make("Continue", null, 0, 0);
			sc_ContinueAd prompt = god.Continue.AddComponent<sc_ContinueAd>();
			Sprite(Make("ContinueText", god.Continue, 0, 1f), "Continue", 13);
			GameObject yes = Make("Yes", god.Continue, -0.9f, -0.5f), no = Make("No", god.Continue, 0.9f, -0.5f);
			Sprite(yes, "Yes", 13);
			Box(yes, 1.4f, 0.8f, 5, "Button_Yes");
			Sprite(no, "No", 13);
			Box(no, 1.4f, 0.8f, 5, "Button_No");
			Sprite(Make("NoAd", god.Continue, 0, 0.3f), "NoAd", 14);
			// In Unity the prompt's animation shows the no-ad notice when Yes finds no ad ready.
			god.Continue.AddComponent<Animator>().Shows("Yes_or_No", 2, 3);
			prompt.ContinueExplode = Make("ContinueExplode", null, 0, 0, 0);
			Sprite(prompt.ContinueExplode, null, 2);
			Circle(prompt.ContinueExplode, 1.2f);
			prompt.ContinueExplode.AddComponent<sc_ContinueExplode>();

			god.GameOver = Make("GameOver", null, 0, 0);
			Sprite(god.GameOver, "GameOver", 13).color = new Color(1, 1, 1, 0);
			god.GameOver.AddComponent<sc_Lerp>();
			sc_LerpAtStart lerp = god.GameOver.AddComponent<sc_LerpAtStart>();
			lerp.move = true;
			lerp.targetPos = new Vector2(0, 2.2f);
			lerp.moveSpeed = 5f;
			lerp.fade = 1;
			lerp.fadeSpeed = 2f;

			god.NewRecord = Make("NewRecord", null, 0, 0);
			Sprite(god.NewRecord, "NewRecord", 13);

			god.Money = Make("Money", null, 0, 0);
			Sprite(Make("Coin", god.Money, -0.6f, 0), "Coin", 13);
			Label(Make("Amount", god.Money, 0, 0), "");
			god.Money.AddComponent<sc_GainMoneyText>();

			god.DoubleAd = Make("DoubleAd", null, 0, 0);
			Box(god.DoubleAd, 2f, 0.8f, 5, "Button_Yes");
			GameObject anim = Make("DoubleAnim", god.DoubleAd, 0, 0);
			Sprite(Make("Cube", anim, -0.5f, 0), "DoubleCube", 13);
			Label(Make("Amount", anim, 0.3f, 0), "");
			Sprite(Make("NoAd", anim, 0, 0), "NoAd", 14);
			anim.AddComponent<sc_DoubleAdAnim>();
			god.DoubleAd.AddComponent<sc_DoubleText>();

			god.Reset = Make("Reset", null, 0, 0);
			Sprite(god.Reset, "Reset", 13);
			Box(god.Reset, 1.6f, 0.6f, 5);
		}
	}
}
