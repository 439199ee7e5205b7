/*
 * Turns player input into ball control during play. It spawns a ball at BallOriginPoint whenever
 * CanSpawnBall is set, and while a press that started on a layer 5 collider is held it moves the
 * static BallPoint under the finger, pinned to the launch row and clamped to x from -2 to 2.
 * Releasing sets the ball to state 2 and drops it so sc_Ball launches it; dragging above y -2.5 or
 * changing the finger count cancels back to state 0. sc_Ball reads BallPoint each frame and sets
 * CanSpawnBall when it ends.
 */
using UnityEngine;

public class sc_TouchPoint : MonoBehaviour {

    public GameObject Ball, ExplodeRange, SoundManager;

    GameObject MyBall;
    sc_SoundManager sdManager;

    bool touching;

    /// <summary>
    /// BallPoint is the target sc_Ball eases toward; it falls back to BallOriginPoint whenever
    /// nothing is held.
    /// </summary>
    public static Vector2 BallOriginPoint, BallPoint;
    public static bool CanSpawnBall;

    void Awake () {
        BallOriginPoint = new Vector2 (0, -3.65F);
        BallPoint = BallOriginPoint;
        CanSpawnBall = true;

        sdManager = SoundManager.GetComponent<sc_SoundManager> ();
    }

    void Start () {
    }

    void Update () {
        if (sc_God.GameState == 0) {
            if (Time.timeScale != 0) {
                if (CanSpawnBall) {
                    // Clearing the flag keeps play to one ball until sc_Ball.DestroySelf(false)
                    // sets it again.
                    MyBall = Instantiate (Ball, BallOriginPoint, Quaternion.identity);
                    CanSpawnBall = false;
                }

                if (MyBall != null) {
                    if (sc_MenuGod.TouchMode) {
                        CheckTouch ();
                    } else {

                        CheckMouse ();
                    }
                    if (touching) {
                        if (sc_MenuGod.TouchMode) {
                            BallPoint = Camera.main.ScreenToWorldPoint (Input.touches[0].position);
                        } else {
                            BallPoint = Camera.main.ScreenToWorldPoint (Input.mousePosition);
                        }
                        // Only x follows input: a press at x 3.1 puts the target at x 2 on the
                        // launch row.
                        BallPoint.y = BallOriginPoint.y;
                        if (BallPoint.x > 2) {
                            BallPoint.x = 2;
                        } else if (BallPoint.x < -2) {
                            BallPoint.x = -2;
                        }
                    } else {
                        BallPoint = BallOriginPoint;
                    }
                } else {
                    BallPoint = BallOriginPoint;
                }
            } else {
                // While paused, the unlaunched ball is put back to state 0 and slid 0.15 units per
                // frame toward the origin, snapping when it would pass it; sc_Ball's own lerp is
                // skipped while Time.timeScale is 0.
                BallPoint = BallOriginPoint;
                touching = false;
                if (MyBall != null) {
                    MyBall.GetComponent<sc_Ball> ().state = 0;
                    if (MyBall.transform.position.x > BallPoint.x) {
                        MyBall.transform.Translate (-0.15F, 0, 0);
                        if (MyBall.transform.position.x < BallPoint.x) {
                            MyBall.transform.position = BallPoint;
                        }
                    } else if (MyBall.transform.position.x < BallPoint.x) {
                        MyBall.transform.Translate (0.15F, 0, 0);
                        if (MyBall.transform.position.x > BallPoint.x) {
                            MyBall.transform.position = BallPoint;
                        }
                    }
                }
            }
        }
    }

    void CheckMouse () {
        // A press counts if it starts now, or if the button is already down while not touching, so
        // sliding onto the layer 5 area also begins a hold.
        if (Input.GetMouseButtonDown (0) || (!touching && Input.GetMouseButton (0))) {
            if (TouchedButton (Input.mousePosition).collider != null) {
                if (!sc_God.powerBall) {
                    sdManager.PlaySoundEffect (0, 1);
                }
                touching = true;
                sc_Ball MyBallScript = MyBall.GetComponent<sc_Ball> ();
                MyBallScript.state = 1;
                MyBallScript.transform.localScale = new Vector2 (0.52F, 0.52F);
                // The new range becomes the ball's MyRange, which sc_Ball keeps at its position in
                // state 1 and shrinks after release.
                MyBallScript.MyRange = Instantiate (ExplodeRange, MyBall.transform.position, Quaternion.identity);
            }
        } else if (Input.GetMouseButtonUp (0) && touching) {
            sdManager.PlaySoundEffect (0, -1);
            sdManager.PlaySoundEffect (6, -1);
            touching = false;
            // On release the ball is tagged Ball, placed exactly at the target and set to launch;
            // clearing MyBall ends input control over it.
            MyBall.tag = "Ball";
            MyBall.GetComponent<sc_Ball> ().state = 2;
            MyBall.transform.position = BallPoint;
            MyBall = null;

        } else if ((Camera.main.ScreenToWorldPoint (Input.mousePosition).y > -2.5f) && touching) {
            sc_SoundManager.volume_BGM = sc_SoundManager.OriginVolume;
            sc_SuperCover.targetAlpha = 0;
            touching = false;
            MyBall.GetComponent<sc_Ball> ().state = 0;
        }
    }

    void CheckTouch () {
        if (Input.touchCount == 1) {
            if (Input.touches[0].phase == TouchPhase.Began || (!touching &&
                    (Input.touches[0].phase == TouchPhase.Stationary || Input.touches[0].phase == TouchPhase.Moved))) {
                if (TouchedButton (Input.touches[0].position).collider != null) {
                    if (!sc_God.powerBall) {
                        sdManager.PlaySoundEffect (0, 1);
                    }
                    touching = true;
                    sc_Ball MyBallScript = MyBall.GetComponent<sc_Ball> ();
                    MyBallScript.state = 1;
                    MyBallScript.transform.localScale = new Vector2 (0.52F, 0.52F);
                    MyBallScript.MyRange = Instantiate (ExplodeRange, MyBall.transform.position, Quaternion.identity);
                }
            } else if (Input.touches[0].phase == TouchPhase.Ended || Input.touches[0].phase == TouchPhase.Canceled) {
                if (touching) {
                    sdManager.PlaySoundEffect (0, -1);
                    sdManager.PlaySoundEffect (6, -1);
                    touching = false;
                    MyBall.GetComponent<sc_Ball> ().state = 2;
                    MyBall.tag = "Ball";
                    MyBall.transform.position = BallPoint;
                    MyBall = null;
                }

            } else if ((Camera.main.ScreenToWorldPoint (Input.touches[0].position).y > -2.5F) && touching) {
                sc_SoundManager.volume_BGM = sc_SoundManager.OriginVolume;
                sc_SuperCover.targetAlpha = 0;
                touching = false;
                MyBall.GetComponent<sc_Ball> ().state = 0;
            }
        } else {
            // With zero or several fingers, an active hold is cancelled.
            if (touching) {
                sc_SoundManager.volume_BGM = sc_SoundManager.OriginVolume;
                sc_SuperCover.targetAlpha = 0;
                touching = false;
                MyBall.GetComponent<sc_Ball> ().state = 0;
            }
        }
    }

    RaycastHit2D TouchedButton (Vector2 Pos) {
        Ray ray = Camera.main.ScreenPointToRay (Pos);
        // Only colliders on layer 5 can start a hold.
        int layerMask = 1 << 5;
        return Physics2D.Raycast (ray.origin, ray.direction, 10, layerMask);
    }
}
