/*
 * Once, at Awake, sets a particle system's start size to the size field and its start color to
 * palette entry colorNum.
 */
using UnityEngine;

public class sc_Burst : MonoBehaviour
{
	private ParticleSystem.MainModule par;
	public float size;

	public int colorNum = 3;

	private void Awake()
	{
		par = GetComponent<ParticleSystem>().main;
		ParticleSystem.MinMaxCurve tSize = par.startSize;

		tSize.constant = size;
		par.startSize = tSize;
		Color tempColor = sc_God.MainGS.colors[colorNum];
		par.startColor = tempColor;
	}
}
