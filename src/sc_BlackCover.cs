/*
 * Fades a full-screen sprite between opaque and clear black. Activate picks the direction and the
 * per-frame step, and Update advances it. A darkening fade ends by loading the menu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class sc_BlackCover : MonoBehaviour
{
	private int MyType;
	private bool activated;
	private SpriteRenderer spr;
	private float t;
	private float MySpeed = 0.016f;

	private Color c_dark = new Color(0f, 0f, 0f, 1f);
	private Color c_light = new Color(0f, 0f, 0f, 0f);

	private void Awake()
	{
		spr = GetComponent<SpriteRenderer>();
	}

	void Update()
    {
		if (activated)
		{
			if (t < 1f)
			{
				// The step is added once per frame, not scaled by deltaTime, so at 0.016 a fade
				// takes about 63 frames at any frame rate.
				t += MySpeed; // 밝아지거나 어두워지기
				if (MyType == 0)
					spr.color = Color.Lerp(c_dark, c_light, t);
				else
					spr.color = Color.Lerp(c_light, c_dark, t);
			}
			else // 종료
			{
				activated = false;
				if (MyType == 0)
					spr.color = c_light;
				else // Retry : 씬 이동
					SceneManager.LoadScene("scene Menu");
			}
		}
	}

	public void Activate(int type, float speed)
	{
		t = 0f;
		spr.color = type == 0 ? c_dark : c_light; // type 0이면 밝아지는거 / 1이면 어두워지는거

		MyType = type;
		MySpeed = speed;
		activated = true;
	}
}
