/*
 * Serializable bundle of sprites, background music, an optional background effect prefab and a
 * five-colour palette, read by sc_God through its static MainGS field.
 */
using UnityEngine;

[System.Serializable()]
public class GameSprites
{
	public Sprite NormalCube;
	public Sprite ConnectCube_Off;
	public Sprite ConnectCube_On;
	public Sprite SpeedCube;
	public Sprite CircleCube;
	public Sprite BigGear;
	public Sprite SmallGear;
	public Sprite Explosion;
	public Sprite Ball;
	public Sprite BackGround;
	public AudioClip BGM;
	public GameObject BackgroundEffect;
	public Color[] colors = new Color[5];
}
