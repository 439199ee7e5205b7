/*
 * Moves one ball through the states held in state: 0 waits near BallPoint while growing and
 * pulsing, 1 is held with its range object following, 2 shrinks that range after release, 3 flies
 * upward and tests for cubes, and 4 shrinks out once the game state is above 0. sc_TouchPoint sets
 * BallPoint, MyRange and states 0 to 2, and the ball moves itself to 3 and 4. DestroySelf restores
 * music when play is running and, on a normal end, sets sc_TouchPoint.CanSpawnBall so the next
 * ball can spawn.
 */
using UnityEngine;

public class sc_Ball : MonoBehaviour {

    public GameObject Explode, Boom, BigBoom;

    public int state;

    float t = 0, MyScale;

    public GameObject MyRange;
    sc_SoundManager sdManager;

    bool bounce = false;

    void Start () {

        if (state == 0) {
            transform.localScale = new Vector2 (0, 0);
        }
        sdManager = GameObject.FindGameObjectWithTag ("SoundManager").GetComponent<sc_SoundManager> ();
    }

    void Update () {
        // A ball in states 0 to 3 drops its range and starts shrinking once the game state is
        // above 0; DestroySelf(true) sets state 4, so this runs only once.
        if (sc_God.GameState > 0 && state <= 3) {
            if (MyRange != null) {
                Destroy (MyRange.gameObject);
            }
            DestroySelf (true);
        }
        if (state < 2 && Time.timeScale != 0) {
            // Within 0.2 units the ball snaps onto BallPoint and t resets; otherwise t keeps
            // growing, so the lerp closes the gap faster the longer the ball has been moving.
            if (Vector2.Distance (transform.position, sc_TouchPoint.BallPoint) <= 0.2F) {
                transform.position = sc_TouchPoint.BallPoint;
                t = 0;
            } else {
                transform.position = Vector2.Lerp (transform.position, sc_TouchPoint.BallPoint, t);
                t += state == 0 ? Time.deltaTime * 3 : Time.deltaTime * 5; //0.33초, 0.2초
                if (t >= 1) {
                    t = 1;
                }
            }
        }
        if (state == 0) {
            // A range still present in state 0 means a hold was cancelled, so the hold sound,
            // music volume, cover and range are undone here.
            if (MyRange != null) {
                sdManager.PlaySoundEffect (6, -1);
                if (Time.timeScale != 0 && sc_God.GameState == 0) {
                    sc_SoundManager.volume_BGM = sc_SoundManager.OriginVolume;
                }
                sc_SuperCover.targetAlpha = 0;
                Destroy (MyRange.gameObject);
            }
            if (!bounce) {

                MyScale += Time.deltaTime * 3.8F;
                if (MyScale > 0.52F) {

                    MyScale = 0.52F;
                    bounce = true;
                }
            } else {
                // PingPong runs between 0 and 0.72 and values under 0.52 are ignored, so the ball
                // pulses between 0.52 and 0.72 and keeps its last scale while the wave is lower.
                float scale = Mathf.PingPong (Time.time, 1.2F * 0.6F);
                if (scale > 0.52F)
                    MyScale = scale;

            }
            transform.localScale = new Vector2 (MyScale, MyScale);
        } else if (state == 1) {
            MyRange.transform.position = transform.position;
        } else if (state == 2) {
            if (MyRange != null) {
                MyRange.GetComponent<sc_ExplodeRange> ().state = 1;
                // The range shrinks at 10 per second, so a scale of 1.5 is gone in 0.15 s; then
                // the ball stretches to 0.42 by 0.62 and launches in state 3.
                float MyRangeScale = MyRange.transform.localScale.x;
                if (MyRangeScale > 0) {
                    MyRangeScale -= Time.deltaTime * 10;
                    MyRangeScale = MyRangeScale < 0 ? 0 : MyRangeScale;
                    MyRange.transform.localScale = new Vector2 (MyRangeScale, MyRangeScale);
                } else {
                    Destroy (MyRange.gameObject);
                    transform.localScale = new Vector2 (0.42F, 0.62F);
                    state = 3;
                }
            } else {
                transform.localScale = new Vector2 (0.42F, 0.62F);
                state = 3;
            }
        } else if (state == 3) {
            MoveAndCheck ();
            if (transform.position.y > 6) {
                DestroySelf (false);
            }

        } else { //state = 4
            MyScale -= Time.deltaTime * 3.8F;
            if (MyScale < 0) {
                Destroy (gameObject);
            }
            transform.localScale = new Vector2 (MyScale, MyScale);
        }
    }

    void MoveAndCheck () {
        int layerMask = (1 << 8);
        // The cast covers exactly this frame's travel, so a fast ball cannot skip past a cube
        // between frames; layer 8 is where sc_Cubes puts a cube once it becomes active.
        RaycastHit2D hit = Physics2D.CircleCast (transform.position, 0.22F, Vector2.up, 25 * Time.deltaTime, layerMask);
        if (hit.collider != null) {

            transform.Translate (0, hit.distance + 0.45F, 0);
            // With rangeScale 1 the cube is hit directly and Explode plus Boom spawn; below 0.3
            // only the direct hit and Boom happen; at 2 or more there is no direct hit, and
            // Explode plus BigBoom spawn.
            if (sc_ExplodeRange.rangeScale < 2) {
                hit.collider.GetComponent<sc_Cubes> ().HitByBall ();
            }

            if (sc_ExplodeRange.rangeScale >= 0.3F) {
                Instantiate (Explode, transform.position, Quaternion.identity);
            }
            if (sc_ExplodeRange.rangeScale < 2F) {
                Instantiate (Boom, transform.position, Quaternion.identity);
                sdManager.PlaySoundEffect (3, 1);
            } else {
                Instantiate (BigBoom, transform.position, Quaternion.identity);
                sdManager.PlaySoundEffect (7, 1);
            }
            DestroySelf (false);
        } else {
            transform.Translate (0, 25 * Time.deltaTime, 0);
        }
    }

    public void DestroySelf (bool gameOver) {
        sdManager.PlaySoundEffect (6, -1);
        if (Time.timeScale != 0 && sc_God.GameState == 0) {
            sc_SoundManager.volume_BGM = sc_SoundManager.OriginVolume;
        }
        sc_SuperCover.targetAlpha = 0;
        if (gameOver == false) {
            sc_TouchPoint.CanSpawnBall = true;
            Destroy (gameObject);
        } else {
            state = 4;
            MyScale = transform.localScale.x;
        }
    }
}
