/*
 * Fades this object's sprite to black at a chosen opacity, moving its alpha toward a shared static
 * target by speed per second and snapping to the target once within 0.01.
 */
using UnityEngine;
using UnityEngine.UI;

public class sc_SuperCover : MonoBehaviour {
	
	/// <summary>
	/// Shared by every instance, and each Awake resets it to 0, so a value set before an instance's
	/// Awake is lost.
	/// </summary>
	public static float targetAlpha;
	private float alpha;
	private SpriteRenderer spr;
	public float speed=5.0f;
	
	void Awake () {
		targetAlpha=0.0f;
		spr=GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
		if(alpha<=(targetAlpha-0.01f)){
			alpha+=speed*Time.deltaTime;
			if(alpha>(targetAlpha-0.01f))
				alpha=targetAlpha;
			spr.color=new Color(0.0f, 0.0f, 0.0f, alpha);
		}else if(alpha>=(targetAlpha+0.01f)){
			alpha-=speed*Time.deltaTime;
			if(alpha<(targetAlpha+0.01f))
				alpha=targetAlpha;
			spr.color=new Color(0.0f, 0.0f, 0.0f, alpha);
		}
	}
}
