/*
 * Runs a continue prompt that waits, while state is 0, for a release over a layer-5 collider
 * tagged Button_Yes or Button_No, with touch or mouse chosen by sc_MenuGod.TouchMode. A choice
 * sets the animator's Yes_or_No value, plays click sound 4 and starts a timed exit. If Yes is
 * chosen and a rewarded video is ready, it sets sc_God.showContinueAd and, after 0.6 s, swaps
 * itself for a ContinueExplode that gets the same GM. If No is chosen, or no ad is ready, it ends
 * in GM.ChangeGameState(2) and destroys itself.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class sc_ContinueAd:MonoBehaviour
{
	public GameObject ContinueExplode;
	public sc_God GM;
	/// <summary>
	/// 0 waits for input, 1 is Yes with an ad ready, 2 is No and 3 is Yes with no ad ready; any
	/// nonzero value stops input polling and runs the timer.
	/// </summary>
	int state=0;
	Animator anim;
	sc_SoundManager sdManager;
	float destroyTimer = 0;
	/// <summary>
	/// Makes ChangeGameState(2) fire only once in state 2, because the timer keeps growing between
	/// 0.3 s and the 0.6 s destroy.
	/// </summary>
	bool changed;
	void Start()
	{
		anim = GetComponent<Animator>();
		sdManager = GM.SoundManager.GetComponent<sc_SoundManager>();
	}

	void Update()
	{
		if(state==0)
		{
			if(sc_MenuGod.TouchMode)
				CheckTouch();
			else
				CheckMouse();
		}
		else
		{
			destroyTimer += Time.deltaTime;
			if(state==1)
			{
				if(destroyTimer >= 0.6f)
				{
					// The same GM is passed on so the explosion can reach sc_God once this prompt
					// is gone.
					GameObject go = (GameObject)Instantiate(ContinueExplode, new Vector2(0, -3.65f), Quaternion.identity);
					go.GetComponent<sc_ContinueExplode>().GM = GM;
					Destroy(gameObject);
				}
			}
			else if(state==2)
			{
				if(destroyTimer >= 0.3f && !changed)
				{
					changed = true;
					GM.ChangeGameState(2);
				}
				else if(destroyTimer >= 0.6f)
				{
					Destroy(gameObject);
				}
			}
			else
			{
				// In state 3 the 2.1 s branch changes the game state and destroys the object in
				// the same frame, so the result is a plain 2.1 s delay.
				if(destroyTimer >= 5f && !changed)
				{
				}
				else if(destroyTimer >= 2.1f)
				{
					changed = true;
					GM.ChangeGameState(2);
					Destroy(gameObject);
				}
			}
		}
	}

	void CheckMouse()
	{
		if(Input.GetMouseButtonUp(0))
		{
			RaycastHit2D hit = TouchButton(Input.mousePosition, 5);
			if (hit.collider != null)
			{
				if(hit.collider.tag == "Button_Yes")
				{
					if(Advertisement.IsReady("rewardedVideo"))
					{
						anim.SetInteger("Yes_or_No", 1);
						sc_God.showContinueAd = true;
						sdManager.PlaySoundEffect(4, 1);
						state = 1;
					}
					else
					{
						anim.SetInteger("Yes_or_No", 2);
						sdManager.PlaySoundEffect(4, 1);
						state = 3;
					}
				}
				else if(hit.collider.tag == "Button_No")
				{
					anim.SetInteger("Yes_or_No", -1);
					sdManager.PlaySoundEffect(4, 1);
					state = 2;
				}
			}
		}
	}

	void CheckTouch()
	{
		if(Input.touchCount > 0)
		{
			if(Input.touches[0].phase == TouchPhase.Ended)
			{
				RaycastHit2D hit = TouchButton(Input.touches[0].position, 5);
				if (hit.collider != null)
				{
					if(hit.collider.tag == "Button_Yes")
					{
						if(Advertisement.IsReady("rewardedVideo"))
						{
							anim.SetInteger("Yes_or_No", 1);
							sc_God.showContinueAd = true;
							sdManager.PlaySoundEffect(4, 1);
							state = 1;
						}
						else
						{
							anim.SetInteger("Yes_or_No", 2);
							sdManager.PlaySoundEffect(4, 1);
							state = 3;
						}
					}
					else if(hit.collider.tag == "Button_No")
					{
						anim.SetInteger("Yes_or_No", -1);
						sdManager.PlaySoundEffect(4, 1);
						state = 2;
					}
				}
			}
		}
	}

	RaycastHit2D TouchButton(Vector2 Pos, int maskNum)
	{
		Ray ray = Camera.main.ScreenPointToRay(Pos);
		// Shifts 1 by the layer index to make a one-bit layer mask, so with 5 only colliders on
		// layer 5 are hit.
		int mask = 1 << maskNum; // mask number
		RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction, 10, mask);
		return hit;
	}
}
