/*
 * Runs the range indicator that grows while the ball is held and publishes its size through the
 * static rangeScale, which sc_T_Explode reads. Growth starts at 0.08 and accelerates up to 1,
 * which plays a sound, fixes the state and triggers Sparckle.
 */
using UnityEngine;

public class sc_T_ExplodeRange : MonoBehaviour {
    public static float rangeScale;
    public GameObject Effect;
    public int state; //0: 커지는 중, 1: 고정됨, 2: 작아짐
    private float ScaleSpeed = 0.15f;
    private sc_SoundManager sdManager;
    private SpriteRenderer spr;
    private Color OriginalColor;
    float t;

    void Awake() {
        // Reset on every Awake because the static is shared by all instances.
        rangeScale = 0.08f;
        transform.localScale = new Vector2(rangeScale, rangeScale);
        spr = GetComponent<SpriteRenderer>();
        OriginalColor = spr.color;
        sdManager = sc_T_God.sdManager;
    }

    void Update() {
        if (state == 0) {
            if (rangeScale < 1) {
                // ScaleSpeed rises by 3 per second: 0.08 + 0.15t + 1.5t² reaches 1 after about
                // 0.73 s.
                rangeScale += Time.deltaTime * ScaleSpeed;
                ScaleSpeed += Time.deltaTime * 3;
            }
            else {
                sdManager.PlaySoundEffect(1, 1);
                rangeScale = 1;
                state = 1;
                Sparckle();
            }
            transform.localScale = new Vector2(rangeScale, rangeScale);
        }
        if (t > 0) {
            // t starts at 0.5, so t*2 runs from 1 to 0: the color jumps to black and eases back to
            // the original over half a second.
            spr.color = Color.Lerp(OriginalColor, new Color(0, 0, 0, 1), t*2f);
            t -= Time.deltaTime;
            if (t < 0)
                t = 0;
        }
    }

    void Sparckle() {
        t = 0.5f;
        Instantiate(Effect, transform.position, Quaternion.identity, transform);
    }
}
