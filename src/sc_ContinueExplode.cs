/*
 * Grows a sprite to scale 8 and then fades it while it keeps expanding slowly. During growth it is
 * tagged SuperExplosion, which sc_Cubes treats as a super hit; at full size it drops the tag and
 * calls GM.ChangeGameState(0).
 */
using UnityEngine;

public class sc_ContinueExplode : MonoBehaviour {

    public sc_God GM;

    float originRange = 8F, MyScale;

    float scaleSpeed = 4F;
    float alphaSpeed = 3F;

    SpriteRenderer spr;
    float MyAlpha = 0.5F;

    int state = 0; //0: scale up, 1: alpha fade

    void Awake () {
        gameObject.tag = "SuperExplosion";
        spr = GetComponent<SpriteRenderer> ();
        spr.sprite = sc_God.MainGS.Explosion;
        spr.color = new Color (1, 1, 1, MyAlpha);
    }

    // Use this for initialization
    void Start () {

    }

    // Update is called once per frame
    void Update () {
        if (state == 0) {
            if (MyScale < originRange) {
                // originRange times 4 per second is 32, so full size takes 0.25 s.
                MyScale += Time.deltaTime * scaleSpeed * originRange; //4배
                if (MyScale > originRange) {
                    MyScale = originRange;
                }
                transform.localScale = new Vector2 (MyScale, MyScale);
            } else {
                state = 1;
                gameObject.tag = "Untagged";
                GM.ChangeGameState (0);
            }
        } else {
            if (MyAlpha <= 0) {
                Destroy (gameObject);
            } else {
                MyScale += Time.deltaTime * 0.5F * originRange;
                transform.localScale = new Vector2 (MyScale, MyScale);
                MyAlpha -= Time.deltaTime * alphaSpeed;
                // alphaSpeed falls by 8 per second, slowing the fade; starting from alpha 0.5 and
                // speed 3, the sprite reaches zero after about 0.25 s.
                alphaSpeed -= Time.deltaTime * 8;
                spr.color = new Color (1, 1, 1, MyAlpha);
            }
        }
    }
}
