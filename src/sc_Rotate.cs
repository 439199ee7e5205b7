/*
 * Spins the object about Z at RotateSpeed degrees per second.
 */
using UnityEngine;

public class sc_Rotate : MonoBehaviour
{
	public float RotateSpeed;

    void Update()
    {
        transform.Rotate(0f, 0f, RotateSpeed * Time.deltaTime);
    }
}
