/*
 * At Start, passes its settings to sc_Lerp on the same object: a move, and a fade in (1) or out
 * (-1), with 0 meaning no fade. It then removes itself.
 */
using UnityEngine;

public class sc_LerpAtStart : MonoBehaviour
{
	public bool move;
	public float moveSpeed;
	public Vector2 targetPos;
	public int fade;
	public float fadeSpeed;

	void Start()
	{
		if(move)
			GetComponent<sc_Lerp>().StartMoving(targetPos, moveSpeed);
		if (fade == 1)
			GetComponent<sc_Lerp>().StartFading(true, fadeSpeed);
		else if(fade == -1)
			GetComponent<sc_Lerp>().StartFading(false, fadeSpeed);
		Destroy(GetComponent<sc_LerpAtStart>());
	}
}
