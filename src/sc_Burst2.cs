/*
 * Sizes an explosion particle system from the current explosion range scale and colors it from the
 * shared palette.
 */
using UnityEngine;

public class sc_Burst2 : MonoBehaviour
{ 
	private ParticleSystem.MainModule par;
	private float size;
	public int colorNum;

	private void Awake()
	{
		// For example, a scale of 1 gives size 4.5, and any scale at or below 0.3 gives 1.35.
		// Above 2.0, the object's destruction is requested.
		if (sc_ExplodeRange.rangeScale <= 0.3f)
			size = 1.35f;
		else if (sc_ExplodeRange.rangeScale <= 2.0f)
			size = 4.5f * sc_ExplodeRange.rangeScale;
		else
			Destroy(gameObject);

		par = GetComponent<ParticleSystem>().main;
		ParticleSystem.MinMaxCurve tSize = par.startSize;
		tSize.constant = size;
		par.startSize = tSize;
		Color tempColor = sc_God.MainGS.colors[colorNum];
		par.startColor = tempColor;
	}
}
