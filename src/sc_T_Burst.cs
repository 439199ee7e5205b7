/*
 * Once, at Awake, sets the particle system's start size to the size field.
 */
using UnityEngine;

public class sc_T_Burst : MonoBehaviour
{
	private ParticleSystem.MainModule par;
	public float size;

	private void Awake()
	{
		par = GetComponent<ParticleSystem>().main;
		ParticleSystem.MinMaxCurve tSize = par.startSize;

		tSize.constant = size;
		par.startSize = tSize;
	}
}
