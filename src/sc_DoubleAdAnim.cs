/*
 * Animates an ad-reward cube through the states listed on state: an idle wobble, a shrink-back on
 * success, or a collapse that fades the cube and text out and grows a second sprite in. Update
 * runs the handler for the current state, then writes the scale and both alphas every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class sc_DoubleAdAnim : MonoBehaviour
{
	// state -1 = inactive, 0 = idle animation, 1 = success, 2 = fail, 3= end idle, 4 = show text, 5 = done 
	public int state = -1;
	private float speed = 0.1f;
	private float scale = 1f;
	private float alpha0 = 1f;
	private float ds;
	private float alpha1 = 0f;
	private bool activate1;
	private bool activate2;
	private SpriteRenderer _0_spr; // cube
	private Text _1_txt; // text

	private SpriteRenderer _2_spr;

	private void Start()
	{
		// Children 0 and 2 must hold SpriteRenderers, and some child must hold a Text. Child 2
		// starts fully transparent.
		state = -1;
		_0_spr = transform.GetChild(0).GetComponent<SpriteRenderer>();
		_1_txt = GetComponentInChildren<Text>();
		_2_spr = transform.GetChild(2).GetComponent<SpriteRenderer>();
		_2_spr.color = new Color(1f, 1f, 1f, 0f);
	}

	void Update()
	{
		if (state == 0)
		{
			IdleAnim();
		}
		else if (state == 1)
		{
			if (!activate1)
			{
				activate1 = true;
				scale = 1f;
				speed = 1f;
			}
			PlayAnim();
		}
		else if (state == 2)
		{
			if (!activate2)
			{
				activate2 = true;
				scale = 1f;
				speed = 1f;
			}
			NoAdAnim();
		}
		else if (state == 4)
		{
			ShowText();
		}

		transform.localScale = new Vector2(scale, scale);

		_0_spr.color = _1_txt.color = new Color(1f, 1f, 1f, alpha0);
		_2_spr.color = new Color(1f, 1f, 1f, alpha1);
	}

	private void IdleAnim()
	{
		scale += speed * Time.deltaTime;
		// Speed gains the gap between scale and 1 each frame, so the scale swings around 1 like an
		// undamped spring.
		speed += ((1f - scale) * 1f);
	}

	private void PlayAnim()
	{
		scale += speed * Time.deltaTime;
		if (scale <= 1f)
		{
			scale = 1f;
			state = 3;
		}
		else
		{
			// The slowdown grows with overshoot; at scale 1.2, for example, speed drops by 0.55
			// per frame.
			speed -= 0.05f + (scale - 1f) * 2.5f;
		}
	}

	private void NoAdAnim()
	{
		scale += speed * Time.deltaTime;
		if (scale <= 0f)
		{
			scale = 0.4f;
			alpha0 = 0f;
			state = 4;
		}
		else
		{
			// ds keeps growing, so the collapse speeds up each frame, and below scale 1 the alpha
			// tracks the scale.
			ds += 0.03f;
			speed -= ds;
			if (scale < 1f)
				alpha0 = scale;
		}
	}

	private void ShowText()
	{
		scale += (1.1f - scale) * 12f * Time.deltaTime;
		if (scale >= 1f)
		{
			alpha1 = 1f;
			scale = 1f;
			state = 5;
		}
		else
			alpha1 = (scale - 0.3f) * 1.4f;
	}
}
