/*
 * Runs a ball through its life: it grows and pulses at spawn, follows sc_T_TouchPoint.BallPoint
 * while aiming, and shrinks its range object. It then flies up and hits the first cube in its
 * path. A hit or passing y 6 frees the spawn slot, while the game state going above 0 shrinks the
 * ball away in state 4.
 */
using UnityEngine;

public class sc_T_Ball : MonoBehaviour
{
	private float t;
	private float MyScale;
	public int state;
	/// 0 = spawn, 1 = Step1, 2 = Step2, 3 = Step3
	public GameObject Explode;
	public GameObject Boom;
	public GameObject BigBoom;
	public GameObject MyRange;

	private sc_SoundManager sdManager;
	private bool bounce;

	private void Start()
	{
		if (state == 0)
			transform.localScale = new Vector2(0f, 0f);

		sdManager = sc_T_God.sdManager;
	}

	private void Update()
	{
		// DestroySelf(true) moves the ball to state 4, so this check does not repeat.
		if(sc_T_God.GameState > 0 && state <=3)
		{
			if (MyRange != null)
				Destroy(MyRange.gameObject);
			DestroySelf(true);
		}

		if(state < 2 && Time.timeScale != 0f)
		{
			// Snapping within 0.2 units resets t, so the next chase eases in again from zero.
			if (Vector2.Distance(transform.position, sc_T_TouchPoint.BallPoint) <= 0.2f)
			{
				transform.position = sc_T_TouchPoint.BallPoint;
				t = 0f;
			}
			else
			{
				transform.position = Vector2.Lerp(transform.position, sc_T_TouchPoint.BallPoint, t);
				t += (state == 0) ? (Time.deltaTime * 3f) : (Time.deltaTime * 5f);
				if (t >= 1f)
					t = 1f;
			}
		}

		// 상태에 따른 기능 -------------------------------------
		if (state == 0)
		{
			if (MyRange != null)
				Destroy(MyRange.gameObject);
			if(!bounce)
			{
				MyScale += Time.deltaTime * 3.8f;
				if (MyScale > 0.52f)
				{
					MyScale = 0.52f;
					bounce = true;
				}
			}
			else
			{
				// PingPong runs from 0 to 0.72 and back. Only values above 0.52 are used, giving a
				// pulse between 0.52 and 0.72.
				float fex = Mathf.PingPong(Time.time, 0.72f);
				if (fex > 0.52f)
					MyScale = fex;
			}
			transform.localScale = new Vector2(MyScale, MyScale);
		}
		else if (state == 1)
		{
			MyRange.transform.position = transform.position;
		}
		else if (state == 2)
		{
			if (MyRange != null)
			{
				MyRange.GetComponent<sc_T_ExplodeRange>().state = 1;
				float Myscale2 = MyRange.transform.localScale.x;
				if (Myscale2 > 0f)
				{
					// Shrinks at 10 units per second; from scale 1 it reaches 0 in 0.1 s, and then
					// the ball stretches and launches.
					Myscale2 -= Time.deltaTime * 10f;
					Myscale2 = Myscale2 < 0f ? 0f : Myscale2;
					MyRange.transform.localScale = new Vector2(Myscale2, Myscale2);
				}
				else
				{
					Destroy(MyRange.gameObject);
					transform.localScale = new Vector2(0.42f, 0.62f);
					state = 3;
				}
			}
			else
			{
				transform.localScale = new Vector2(0.42f, 0.62f);
				state = 3;
			}
		}
		else if (state == 3)
		{
			MoveAndCheck();
			if (transform.position.y > 6f)
			{
				DestroySelf(false);
			}
		}
		else
		{
			MyScale -= Time.deltaTime * 3.8f;
			if (MyScale < 0f)
			{
				Destroy(gameObject);
			}
			transform.localScale = new Vector2(MyScale, MyScale);
		}
	}

	private void MoveAndCheck()
	{
		// Tests only layer 8, over the distance the ball moves this frame, so a cube in this
		// frame's step is hit before the ball moves.
		int layerMask = (1 << 8);
		RaycastHit2D hit = Physics2D.CircleCast(transform.position, 0.22f, Vector2.up, 25f * Time.deltaTime, layerMask); // hit detection
		if (hit.collider != null)
		{
			// Moves up to the contact point plus 0.45; the hit collider must carry sc_T_Cubes.
			transform.Translate(0f, hit.distance + 0.45f, 0f);
			hit.collider.GetComponent<sc_T_Cubes>().HitByBall();
			Instantiate(Boom, transform.position, Quaternion.identity);
			sdManager.PlaySoundEffect(3, 1);
			if (sc_T_ExplodeRange.rangeScale >= 0.3f)
				Instantiate(Explode, transform.position, Quaternion.identity);
			DestroySelf(false);
		}
		else
		{
			transform.Translate(0, 25f * Time.deltaTime, 0f);
		}
	}

	public void DestroySelf(bool gameOver)
	{
		if (!gameOver)
		{
			sc_T_TouchPoint.CanSpawnBall = true;
			Destroy(gameObject);
		}
		else
		{
			state = 4; // Explode
			MyScale = transform.localScale.x;
		}
	}
}
