/*
 * Scrolls left at 0.2 units per second and wraps 10 units right once past x -5.
 */
using UnityEngine;

public class sc_ChineseCloud : MonoBehaviour
{
	void Update ()
	{
		transform.Translate(-0.2f * Time.deltaTime, 0, 0);
		if (transform.position.x < -5f)
			transform.Translate(10f,0,0);
	}
}
