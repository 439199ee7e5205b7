/*
 * Grows an explosion range circle and publishes its size in the static rangeScale for other
 * scripts. In state 0 it accelerates up to scale 1, then plays a sound and a burst. The power-ball
 * state -1 grows to 1.3 and then fires delayed bursts. Each burst flashes the sprite toward black.
 */
using UnityEngine;

public class sc_ExplodeRange : MonoBehaviour
{
	/// <summary>
	/// Shared by all instances; each Awake resets it to 0.08.
	/// </summary>
	public static float rangeScale;
	public GameObject Effect;
	public GameObject Effect2;
	private sc_SoundManager sdManager;
	public int state; // -1 : init, 0 :sweep, 1: active

	private float fakeRange;
	private SpriteRenderer spr;
	private Color OriginalColor;
	private float t;
	private float t2;
	private float ScaleSpeed = 0.15f;

	private void Awake()
	{
		rangeScale = 0.08f;
		transform.localScale = new Vector2(rangeScale, rangeScale);
		spr = GetComponent<SpriteRenderer>();
		spr.sprite = sc_God.MainGS.Explosion;
		OriginalColor = spr.color;
		sdManager = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<sc_SoundManager>();

		// Checked in both Awake and Update. The flag is cleared when used, so only one range takes
		// the power-ball setup.
		if (sc_God.powerBall)
		{
			rangeScale = 6f;
			state = -1;
			ScaleSpeed = 2f;
			sc_God.powerBall = false;
		}
	}

	private void Update()
	{
		if (sc_God.powerBall)
		{
			rangeScale = 6f;
			state = -1;
			ScaleSpeed = 2f;
			sc_God.powerBall = false;
		}

		if (state == 0)
		{
			if (rangeScale < 1f)
			{
				rangeScale += Time.deltaTime * ScaleSpeed;
				ScaleSpeed += Time.deltaTime * 3f;
			}
			else
			{
				sdManager.PlaySoundEffect(1, 1);
				rangeScale = 1f;
				state = 1;
				Sparckle(-1f);
			}
			transform.localScale = new Vector2(rangeScale, rangeScale);
		}

		else if (state == -1)
		{
			if (fakeRange < 1.3f)
			{
				fakeRange += Time.deltaTime * ScaleSpeed;
				ScaleSpeed += Time.deltaTime * 3f;

				if (fakeRange >= 1.3f)
				{
					fakeRange = 1.3f;
					Sparckle(0.9f);
				}
				transform.localScale = new Vector2(fakeRange, fakeRange);
			}

			if (t2 > 0)
			{
				t2 -= Time.deltaTime;
				if (t2 <= 0f)
					Sparckle(1f);
			}
		}

		if (t > 0f)
		{
			// t starts at 0.5, so t*2 runs from 1 to 0: the flash begins fully black and eases
			// back to the original color.
			spr.color = Color.Lerp(OriginalColor, new Color(0f, 0f, 0f, 1f), t * 2f);
			t -= Time.deltaTime;
			if (t < 0f)
				t = 0f;
		}
	}

	private void Sparckle(float LoopT)
	{
		t = 0.5f;
		// A positive LoopT schedules another burst after LoopT seconds. Since the later call
		// passes 1, state -1 keeps bursting every second.
		if (LoopT > 0f)
		{
			Instantiate(Effect2, transform.position, Quaternion.identity, transform);
			t2 = LoopT;
		}
		else
		{
			Instantiate(Effect, transform.position, Quaternion.identity, transform);
		}
	}
}
