// Stand-in for the game's Unity scenes and prefabs: the menu's prefab, MenuObjects, and the
// themes' sprite sets, built in code with blank placeholder art and silent clips.
using UnityEngine;
using UnityEngine.UI;

namespace Scenes
{
	public static partial class Scenes
	{
		/// <summary>The themes that have art; the others are skipped by the menu.</summary>
		public static readonly int[] Themes = { 0, 1, 3 };
		public const float PanelWidth = 5.64f;

		static GameObject MenuObjects()
		{
			GameObject root = Make("MenuObjects", null, 0, 0);
			GameObject menu = Make("MenuGod", root, 0, 0);
			sc_MenuGod god = menu.AddComponent<sc_MenuGod>();

			god.BlackCover = Make("BlackCover", root, 0, 0);
			Sprite(god.BlackCover, "Black", 20).color = new Color(0, 0, 0, 1);
			god.MoneyText = Make("MoneyText", root, 2.2f, 4.3f);
			Label(god.MoneyText, "0");
			god.AddMoneyText = Make("AddMoneyText", root, 2.2f, 3.8f);
			god.AddMoneyText.AddComponent<sc_AddMoney>();
			Label(Make("Text", god.AddMoneyText, 0, 0), "");
			god.ClickText = Make("ClickText", root, 0, 0.9f);
			Sprite(god.ClickText, "TouchToStart", 6);
			god.ScoreText = Make("ScoreText", root, 0, 2.6f);
			Label(god.ScoreText, "0");
			god.ScoreText.AddComponent<sc_MenuScoreText>();
			god.ArrowL = Make("ArrowL", root, -2.18f, -0.08f);
			Sprite(god.ArrowL, "ArrowL", 6);
			Box(god.ArrowL, 0.6f, 0.8f, 5, "ArrowL");
			god.ArrowR = Make("ArrowR", root, 2.18f, -0.08f);
			Sprite(god.ArrowR, "ArrowR", 6);
			Box(god.ArrowR, 0.6f, 0.8f, 5, "ArrowR");

			god.SoundManager = Make("SoundManager", root, 0, 0);
			Audio(god.SoundManager, "Click", 0.3f);
			god.SoundManager.AddComponent<sc_MenuSoundManager>();
			for (int i = 0; i < 6; i++)
				Audio(Make("Track" + i, god.SoundManager, 0, 0), "MenuMusic" + i, 120, true);

			god.SettingPanel = Make("SettingPanel", root, 0, 0);
			sc_Setting setting = god.SettingPanel.AddComponent<sc_Setting>();
			setting.MenuSetting = true;
			setting.Button[0] = Make("Mute_BGM", god.SettingPanel, -2.6f, 3.4f);
			setting.Button[1] = Make("Mute_SoundEffect", god.SettingPanel, -2.6f, 2.6f);
			for (int i = 0; i < 2; i++)
			{
				Sprite(setting.Button[i], null, 7);
				Box(setting.Button[i], 0.7f, 0.7f, 5, setting.Button[i].name);
			}
			setting.BGM_On = Blank("BGM_On");
			setting.BGM_Off = Blank("BGM_Off");
			setting.SoundEffect_On = Blank("SoundEffect_On");
			setting.SoundEffect_Off = Blank("SoundEffect_Off");
			// In Unity the panel's animation keeps the mute icons out of reach until it opens.
			god.SettingPanel.AddComponent<Animator>().Shows("On_Off", 1, 0, 1);
			GameObject settingsIcon = Make("SettingsIcon", root, -2.6f, 4.3f);
			Sprite(settingsIcon, "Settings", 7);
			Box(settingsIcon, 0.8f, 0.8f, 5, "Pause");

			float[] panelX = { 0, PanelWidth, -PanelWidth };
			for (int i = 0; i < 3; i++)
			{
				god.MoveObjects[i] = Panel(root, i, panelX[i]);
				god.StaticObjects[i] = Statics(root, i);
				god.LockObjects[i] = Lock(root, i, panelX[i]);
			}
			ThemeArt(god);
			return root;
		}

		/// <summary>A theme's panel: the three colour blocks, the background, two covers, and the
		/// area that starts the game.</summary>
		static GameObject Panel(GameObject root, int index, float x)
		{
			GameObject panel = Make("Panel" + index, root, x, 0);
			Box(panel, 3.4f, 1.6f, 5).offset = new Vector2(0, 1.5f);
			for (int c = 0; c < 3; c++)
			{
				GameObject block = Make("ColorBlock" + c, panel, (c - 1) * 1.1f, -1.6f, 0.5f);
				Sprite(block, null, 5);
				Box(block, 1.6f, 1.6f, 5, "ColorBlock" + c);
			}
			Sprite(Make("Background", panel, 0, 0), null, 0);
			for (int c = 1; c < 3; c++)
				Sprite(Make("Cover" + c, panel, (c - 1) * 1.1f, -1.6f, 0.5f), "Cover", 6);
			return panel;
		}

		static GameObject Statics(GameObject root, int index)
		{
			GameObject statics = Make("Statics" + index, root, 0, 0);
			string[] names = { "Title", "TitleGear", "MainGear", "SmallGear", "SmallGear", "BigGear", "BigGear" };
			float[] x = { 0, 1.6f, 0, -1.2f, 1.2f, -2.2f, 2.2f }, y = { 3.6f, 3.6f, 1.5f, 0.6f, 0.6f, 2.0f, 2.0f };
			for (int i = 0; i < 7; i++)
				Sprite(Make(names[i], statics, x[i], y[i]), null, 1).color = new Color(1, 1, 1, index == 0 ? 1 : 0);
			return statics;
		}

		/// <summary>A colour's lock: backdrop, lock button, the two prices' backgrounds and labels,
		/// and the Yes and No of the buy prompt, which the Animator shows at state 1.</summary>
		static GameObject Lock(GameObject root, int index, float x)
		{
			GameObject lockPanel = Make("Lock" + index, root, x, 0);
			Sprite(Make("LockBackdrop", lockPanel, 0, 0), "LockBackdrop", 8);
			GameObject lockButton = Make("LockButton", lockPanel, 0, 0);
			Sprite(lockButton, "Lock", 9);
			Box(lockButton, 1.2f, 1f, 5, "Button_Lock");
			string[] prices = { "PriceBack100", "PriceBack200", "Price100", "Price200" };
			foreach (string price in prices)
				Sprite(Make(price, lockPanel, 0, -0.7f), price, 9);
			GameObject yes = Make("Yes", lockPanel, -0.8f, -3f), no = Make("No", lockPanel, 0.8f, -3f);
			Sprite(yes, "Yes", 9);
			Box(yes, 1.2f, 0.8f, 5, "Button_Yes");
			Sprite(no, "No", 9);
			Box(no, 1.2f, 0.8f, 5, "Button_No");
			lockPanel.AddComponent<Animator>().Shows("state", 1, 6, 7);
			return lockPanel;
		}

		/// <summary>Each present theme's menu art and colours, and its colours' game sets.</summary>
		static void ThemeArt(sc_MenuGod god)
		{
			GameObject cloud = Make("Cloud", null, 0, 3.2f);
			Sprite(cloud, "Cloud", 0);
			cloud.AddComponent<sc_ChineseCloud>();
			foreach (int t in Themes)
				for (int c = 0; c < 3; c++)
				{
					int n = t * 3 + c;
					string tc = "_" + t + "_" + c;
					god.ColorBlocks[n] = Blank("ColorBlock" + tc);
					god.BackGrounds[n] = Blank("MenuBackground" + tc);
					god.Titles[n] = Blank("Title" + tc);
					god.TitleGears[n] = Blank("TitleGear" + tc);
					god.MainGears[n] = Blank("MainGear" + tc);
					god.SmallGears[n] = Blank("SmallGear" + tc);
					god.BigGears[n] = Blank("BigGear" + tc);
					god.ArrowColors[n] = new Color((c + 1) / 3f, (t + 1) / 4f, 0.5f, 1);
					god.TextColors[n] = new Color((c + 1) / 3f, 0.5f, (t + 1) / 4f, 1);
					god.StartColors[n] = new Color(0.5f, (c + 1) / 3f, (t + 1) / 4f, 1);
					var set = new GameSprites
					{
						NormalCube = Blank("NormalCube" + tc),
						ConnectCube_Off = Blank("ConnectCube_Off" + tc),
						ConnectCube_On = Blank("ConnectCube_On" + tc),
						SpeedCube = Blank("SpeedCube" + tc),
						CircleCube = Blank("CircleCube" + tc),
						BigGear = Blank("BigGear" + tc),
						SmallGear = Blank("SmallGear" + tc),
						Explosion = Blank("Explosion" + tc),
						Ball = Blank("Ball" + tc),
						BackGround = Blank("Background" + tc),
						BGM = Clip("GameMusic" + tc, 120),
						BackgroundEffect = t == 1 ? cloud : null
					};
					for (int k = 0; k < 5; k++)
						set.colors[k] = new Color(k / 4f, (c + 1) / 3f, (t + 1) / 4f, 1);
					god.AllGameSprites[n] = set;
				}
		}
	}
}
