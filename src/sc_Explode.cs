/*
 * Grows a sprite from 0 to the current sc_ExplodeRange.rangeScale and destroys it at that size.
 * Ranges above 2 are tagged SuperExplosion and grow at 2 times the range per second, so they take
 * 0.5 s; smaller ones grow twice as fast and take 0.25 s.
 */
using UnityEngine;

public class sc_Explode : MonoBehaviour {
    public float MyRange;

    int state = 0;

    float MyScale = 0;

    SpriteRenderer spr;

    float ScaleSpeed = 2F;

    void Awake () {
        MyRange = sc_ExplodeRange.rangeScale;
        if (MyRange > 2) {
            gameObject.tag = "SuperExplosion";
        }
    }

    void Update () {
        if (state == 0) {
            if (MyScale < MyRange) {
                if (MyRange > 2) {
                    MyScale += Time.deltaTime * ScaleSpeed * MyRange;
                } else {
                    MyScale += Time.deltaTime * ScaleSpeed * 2 * MyRange;
                }
                if (MyScale > MyRange) {
                    MyScale = MyRange;
                }
                transform.localScale = new Vector2 (MyScale, MyScale);
            } else {
                Destroy (gameObject);
            }
        }
    }
}
