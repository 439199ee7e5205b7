using UnityEngine;

/// <summary>
/// Eases a results text to a target and fades its sprite. sc_LerpAtStart starts it; setting
/// moving to false stops the move where it is.
/// </summary>
public class sc_Lerp : MonoBehaviour
{
	public bool moving;
	private Vector2 target;
	private float moveSpeed;
	private bool fading;
	private bool fadeIn;
	private float fadeSpeed;
	private float alpha;
	private SpriteRenderer spr;

	void Awake()
	{
		spr = GetComponent<SpriteRenderer>();
	}

	void Update()
	{
		if (moving)
		{
			// Closes the same share of the gap every frame, so the move slows as it arrives.
			transform.position = Vector2.Lerp(transform.position, target, moveSpeed * Time.deltaTime);
			if (Vector2.Distance(transform.position, target) < 0.005f)
			{
				transform.position = target;
				moving = false;
			}
		}

		if (fading)
		{
			alpha += (fadeIn ? fadeSpeed : -fadeSpeed) * Time.deltaTime;
			if (alpha >= 1f || alpha <= 0f)
			{
				alpha = Mathf.Clamp01(alpha);
				fading = false;
			}
			Color c = spr.color;
			c.a = alpha;
			spr.color = c;
		}
	}

	public void StartMoving(Vector2 target, float speed)
	{
		this.target = target;
		moveSpeed = speed;
		moving = true;
	}

	public void StartFading(bool fadeIn, float speed)
	{
		this.fadeIn = fadeIn;
		fadeSpeed = speed;
		alpha = fadeIn ? 0f : spr.color.a;
		fading = true;
	}
}
