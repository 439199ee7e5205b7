/*
 * Runs a tutorial caption that fades in while easing down toward a target, then stays until
 * sc_T_God sets state 2. Then it fades out while sliding down faster and destroys itself.
 */
using UnityEngine;

public class sc_T_Text : MonoBehaviour {
    //640*960
    public int state; //0:튜토리얼, 1:튜토리얼 후, 2:튜토리얼 끝
    public int number;
    private SpriteRenderer spr;
    private float t;
    private float t2;
    private Vector2 targetPos;
    private Color bright = new Color(1, 1, 1, 1);
    private Color dark = new Color(1, 1, 1, 0);
    private float speed = 2f;
    bool colorLerp = true, posLerp = true;

    void Start() {
        spr = GetComponent<SpriteRenderer>();
        // Texts 0, 9 and 10 start at y 1 and settle at 0. Others end 1.5 below their spawn point,
        // so spawning at -0.5 ends at -2.
        if (number == 0 || number == 9 || number == 10) {
            transform.position = new Vector2(0, 1);
            targetPos = new Vector2(0, transform.position.y - 1);
        }
        else {
            targetPos = new Vector2(0, transform.position.y - 1.5f);
        }
    }

    void Update() {
        if (state == 0) {
            //밝아짐
            if (colorLerp) {
                // At 1.5 per second, fade-in takes about 0.67 s.
                t += 1.5f * Time.deltaTime;
                if (t >= 1) {
                    spr.color = bright;
                    colorLerp = false;
                    t = 0;
                }
                else {
                    spr.color = Color.Lerp(dark, bright, t);
                }
            }
            //변위
            if (posLerp) {
                t2 += 0.1f * Time.deltaTime;
                if(t2 >= 1) {
                    transform.position = targetPos;
                    posLerp = false;
                }
                else {
                    // Lerping from the current position with a growing t2 eases out. At 0.1 per
                    // second, the final snap and the move to state 1 come only after 10 s.
                    transform.position = Vector2.Lerp(transform.position, targetPos, t2);
                }
            }
            if (!colorLerp && !posLerp)
                state = 1;
        }
        else if (state == 2) {
            // t was zeroed when fade-in ended, so fade-out takes about 0.33 s at 3 per second.
            t += 3f * Time.deltaTime;
            if (t >= 1) {
                Destroy(gameObject);
            }
            else {
                spr.color = Color.Lerp(bright, dark, t);
                if(number == 0)
                    transform.Translate(0, - speed * 0.5f* Time.deltaTime, 0);
                else
                    transform.Translate(0, -speed * Time.deltaTime, 0);
                // Slide speed grows by 2 per second, and text 0 moves at half that speed.
                speed += 2f * Time.deltaTime;
            }
        }
    }
}
