/*
 * Destroys its game object once accumulated frame time reaches DestroyTime seconds.
 */
using UnityEngine;

public class sc_DestroySelf : MonoBehaviour
{
    public float DestroyTime;
	private float timer;

	private void Update()
	{
		if (timer >= DestroyTime)
			Destroy(gameObject);
		else
			timer += Time.deltaTime;
	}
}
