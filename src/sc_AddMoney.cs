/*
 * Floats a money label along a path dx units from where it starts, fading it in and out. Each
 * ShowMoney call sets the text and replays the animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class sc_AddMoney : MonoBehaviour
{
	private Vector2 Origin;
	private Vector2 target;
	private Text txt;
	/// <summary>
	/// Starts above 1, so Update stays idle until ShowMoney resets it to 0.
	/// </summary>
	private float t = 1.1f;

	public float dx = -1f;
	public float speed = 0.5f;

    void Start()
    {
		txt = GetComponentInChildren<Text>();
		Origin = transform.position;
		target = Origin + new Vector2(dx, 0f);
		txt.color = new Color(1f, 1f, 1f, 0f);
	}

    void Update()
	{
		if (t < 1f)
		{
			t += speed * Time.deltaTime;
			transform.position = Vector2.Lerp(Origin, target, t);
			// 알파값 설정
			Color c = txt.color;
			// The alpha rises over the first fifth of t and falls over the last fifth; in between
			// it stays as it was.
			if (t < 0.2f)
				c.a = Mathf.Lerp(0f, 1f, t * 5f);
			else if (t > 0.8f)
				c.a = Mathf.Lerp(1f, 0f, (t - 0.8f) * 5f);
			txt.color = c;
		}
	}

	public void ShowMoney(int value)
	{
		if (value > 0)
			txt.text = "+" + value;
		else
			txt.text = value.ToString();
		t = 0f;
	}
}
