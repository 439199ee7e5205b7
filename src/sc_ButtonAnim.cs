using UnityEngine;

/// <summary>
/// Pause-menu button animations. They play while Time.timeScale is 0, so like sc_PauseManager's
/// frame counter they step once a frame instead of by Time.deltaTime. speed is in scale per 60
/// frames and accel is added to it every frame; a press-out at (4, -0.5) is over in 25 frames.
/// </summary>
public class sc_ButtonAnim : MonoBehaviour
{
	private const float frameStep = 1f / 60f;
	private SpriteRenderer spr;
	private float fullAlpha;
	private int scaleState; // 0 : still, 1 : pop up, 2 : press out, 3 : bounce
	private float scale;
	private float speed;
	private float accel;
	private float max;
	private int fadeState; // 0 : still, 1 : in, -1 : out
	private float alpha;
	private float fadeSpeed;

	void Awake()
	{
		// Called on SetActive(true), before PopUp or Fade; the sprite's own alpha is its full alpha.
		spr = GetComponent<SpriteRenderer>();
		fullAlpha = spr.color.a;
		alpha = fullAlpha;
		scale = transform.localScale.x;
	}

	void Update()
	{
		if (scaleState != 0)
		{
			speed += accel;
			scale += speed * frameStep;
			if (scaleState == 1)
			{
				// Grows from nothing, slowing down, and stops at full size.
				if (scale >= 1f || speed <= 0f)
				{
					scale = 1f;
					scaleState = 0;
				}
			}
			else if (scaleState == 2)
			{
				// Swells while speed is positive, then shrinks away faster and faster.
				if (scale <= 0f)
				{
					scale = 0f;
					scaleState = 0;
				}
			}
			else
			{
				if (scale > max)
					scale = max;
				if (speed < 0f && scale <= 1f)
				{
					scale = 1f;
					scaleState = 0;
				}
			}
			transform.localScale = new Vector2(scale, scale);
		}

		if (fadeState != 0)
		{
			alpha += fadeState * fadeSpeed * frameStep;
			if (alpha >= fullAlpha)
			{
				alpha = fullAlpha;
				fadeState = 0;
			}
			else if (alpha <= 0f)
			{
				alpha = 0f;
				fadeState = 0;
			}
			SetAlpha(alpha);
		}
	}

	private void SetAlpha(float a)
	{
		Color c = spr.color;
		c.a = a;
		spr.color = c;
	}

	public void PopUp(float speed, float accel)
	{
		scaleState = 1;
		scale = 0f;
		this.speed = speed;
		this.accel = accel;
		transform.localScale = new Vector2(0f, 0f);
		alpha = fullAlpha;
		SetAlpha(alpha);
	}

	public void PressOut(float speed, float accel)
	{
		scaleState = 2;
		this.speed = speed;
		this.accel = accel;
	}

	public void Bounce(float speed, float accel, float max)
	{
		scaleState = 3;
		scale = 1f;
		this.speed = speed;
		this.accel = accel;
		this.max = max;
	}

	public void Fade(bool fadeIn, float speed)
	{
		fadeState = fadeIn ? 1 : -1;
		fadeSpeed = speed;
		if (fadeIn)
		{
			alpha = 0f;
			SetAlpha(alpha);
		}
	}
}
