/*
 * Runs a one-shot explosion that grows from zero to the sc_T_ExplodeRange.rangeScale value
 * captured at creation, then destroys itself.
 */
using UnityEngine;

public class sc_T_Explode : MonoBehaviour {
    private int state; //0: 커지는 중, 1: 고정됨
    public float MyRange;
    private float MyScale;
    private float ScaleSpeed = 2f;
    private SpriteRenderer spr;

    void Awake() {
        MyRange = sc_T_ExplodeRange.rangeScale;
    }

    void Update() {
        if (state == 0) {
            if (MyScale < MyRange) {
                // The growth rate is 4 × MyRange per second, so every range reaches full size in
                // about 0.25 s.
                MyScale += Time.deltaTime * ScaleSpeed * 2f * MyRange;
                if (MyScale > MyRange)
                    MyScale = MyRange;
                transform.localScale = new Vector2(MyScale, MyScale);
            }
            else {
                // Runs one frame after full size is reached, because the clamping frame still
                // applies the final scale.
                Destroy(gameObject);
            }
        }
    }
}
