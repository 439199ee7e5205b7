/*
 * Shows the live score each frame at 55% opacity. Once the game state is 2, the text turns opaque
 * and eases toward (0, 0.5). The easing halts if time is paused from state 4 on.
 */
using UnityEngine;
using UnityEngine.UI;

public class sc_ScoreText : MonoBehaviour
{
	private Text txt;
	private bool Over;
	private float t;

	void Start()
    {
		txt = GetComponent<Text>();
		Color c = txt.color;
		c.a = 0.55f;
		txt.color = c;
	}

	private void Update()
	{
		txt.text = sc_God.Score.ToString();
		if(sc_God.GameState == 2 && !Over)
		{
			Over = true;
			Color c = txt.color;
			c.a = 1f;
			txt.color = c;
		}

		if (Over)
		{
			if (Time.timeScale != 0f || sc_God.GameState < 4)
			{
				if (t < 1f)
				{
					t += 0.3f * Time.deltaTime;
					transform.position = Vector2.Lerp(transform.position, new Vector2(0f, 0.5f), t);
				}
			}
			else
				t = 2f;
		}
	}
}
