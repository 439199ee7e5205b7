/*
 * At Awake, applies the current skin from sc_God.MainGS to one object. ChangeNum picks a sprite, a
 * palette color for a Text or sprite, or the background music clip. The component then removes
 * itself, so the change happens once.
 */
using UnityEngine;
using UnityEngine.UI;

public class sc_ChangeSprite : MonoBehaviour
{
	public int ChangeNum;
	/// <summary>
	/// Decides whether colors go to a Text instead of a SpriteRenderer. Only one of spr or txt is
	/// fetched, so the sprite cases need isText false.
	/// </summary>
	public bool isText;
	//0 - NormalCube
	//1 - ConnectCube_Off, 2 - ConnectCube_On
	//3 - SpeedCube, 4 - CircleCube
	//5 - BigGear, 6 - SmallGear
	//7 - Explosion
	//8 - Ball, 9- BackGround
	// 10 ~ 14 colors
	// 15 - BGM

	private SpriteRenderer spr;
	private Text txt;

	private void Awake()
	{
		if (isText)
			txt = GetComponent<Text>();
		else
			spr = GetComponent<SpriteRenderer>();

		switch(ChangeNum)
		{
			case 0:
				spr.sprite = sc_God.MainGS.NormalCube;
				break;
			case 1:
				spr.sprite = sc_God.MainGS.ConnectCube_Off;
				break;
			case 2:
				spr.sprite = sc_God.MainGS.ConnectCube_On;
				break;
			case 3:
				spr.sprite = sc_God.MainGS.SpeedCube;
				break;
			case 4:
				spr.sprite = sc_God.MainGS.CircleCube;
				break;
			case 5:
				spr.sprite = sc_God.MainGS.BigGear;
				break;
			case 6:
				spr.sprite = sc_God.MainGS.SmallGear;
				break;
			case 7:
				spr.sprite = sc_God.MainGS.Explosion;
				break;
			case 8:
				spr.sprite = sc_God.MainGS.Ball;
				break;
			case 9:
				spr.sprite = sc_God.MainGS.BackGround;
				break;
			// Cases 10 to 14 map to palette indices 0 to 4, that is, ChangeNum minus 10.
			case 10:
				{
					if (isText)
						txt.color = sc_God.MainGS.colors[0];
					else	
						spr.color = sc_God.MainGS.colors[0];
				}
				break;
			case 11:
				{
					if (isText)
						txt.color = sc_God.MainGS.colors[1];
					else
						spr.color = sc_God.MainGS.colors[1];
				}
				break;
			case 12:
				{
					if (isText)
						txt.color = sc_God.MainGS.colors[2];
					else
						spr.color = sc_God.MainGS.colors[2];
				}
				break;
			case 13:
				{
					if (isText)
						txt.color = sc_God.MainGS.colors[3];
					else
						spr.color = sc_God.MainGS.colors[3];
				}
				break;
			case 14:
				{
					if (isText)
						txt.color = sc_God.MainGS.colors[4];
					else
						spr.color = sc_God.MainGS.colors[4];
				}
				break;

			case 15:
				GetComponent<AudioSource>().clip = sc_God.MainGS.BGM;
				break;
		}
		// Removes only this script; the object keeps the sprite, color or clip it was given.
		Destroy(GetComponent<sc_ChangeSprite>());
	}
}
