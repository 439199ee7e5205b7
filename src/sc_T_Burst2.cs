/*
 * Sizes the burst from sc_T_ExplodeRange.rangeScale: 1.35 up to a scale of 0.3, then 4.5 times the
 * scale up to 2 (4.5 at scale 1). Above 2, the object's destruction is requested.
 */
using UnityEngine;

public class sc_T_Burst2 : MonoBehaviour
{ 
	private ParticleSystem.MainModule par;
	private float size;

	private void Awake()
	{
		if (sc_T_ExplodeRange.rangeScale <= 0.3f)
			size = 1.35f;
		else if (sc_T_ExplodeRange.rangeScale <= 2.0f)
			size = 4.5f * sc_T_ExplodeRange.rangeScale;
		else
			Destroy(gameObject);

		par = GetComponent<ParticleSystem>().main;
		ParticleSystem.MinMaxCurve tSize = par.startSize;
		tSize.constant = size;
		par.startSize = tSize;
	}
}
