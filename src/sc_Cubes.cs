/*
 * Runs one cube: it waits until it is below y 5.3, then becomes hittable on layer 8 until a hit
 * reaction calls DestroyCube, after which it shrinks at 2.3 per second and is removed. The type
 * picks how it reacts. Type 3 cubes share static counters on sc_God, so all active ones destroy
 * themselves once every one has been opened. While the game state is 0 every cube moves by
 * sc_God.CubeSpeed per frame, and an active one at y -3.25 or lower sets game state 1, or 2 when
 * showContinueAd is set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class sc_Cubes : MonoBehaviour {

    public int type, pos = -1; //0 : 기본, 1: 속도업, 2: 파괴불가, 3: 연결
    public sc_God GM;

    /// <summary>
    /// prevHitID makes repeated contacts with the same collider count once.
    /// </summary>
    int state = 0, prevHitID;

    float MyScale;
    float t;
    bool open = false;

    Sprite sprOpen;
    Animator animFlash;

    // Use this for initialization
    void Start () {
        MyScale = transform.localScale.x;
        // For type 3, pos must index ConnectPos; DestroyCube clears the same slot and count.
        if (type == 3) {
            sc_God.inGameConnect++;
            sc_God.ConnectPos[pos] = true;
            sprOpen = sc_God.MainGS.ConnectCube_On;
        }
        if (type != 0) {
            animFlash = transform.GetChild (0).GetComponent<Animator> ();
        }
    }

    // Update is called once per frame
    void Update () {
        if (state == 0) {
            if (transform.position.y < 5.3F) {
                state = 1;
                gameObject.layer = 8;
                if (type == 3) {
                    sc_God.openConnect++;
                }
            }
        } else if (state == 1) {
            if (t > 0) {
                t -= Time.deltaTime;
            }
            if (type == 3) {
                // openConnect reaches 0 when the last active type 3 cube opens; each active one
                // then scores 1, and state 2 keeps this from repeating.
                if (sc_God.openConnect == 0) {
                    DestroyCube (1);
                }
            }

            if (sc_God.GameState == 0) {
                if (transform.position.y <= -3.25) {
                    if (sc_God.showContinueAd == false) {
                        GM.ChangeGameState (1);
                    } else {
                        GM.ChangeGameState (2);
                    }
                }
            }
        } else if (state == 2) {
            if (MyScale > 0) {
                transform.localScale = new Vector2 (MyScale, MyScale);
                MyScale -= Time.deltaTime * 2.3F;
            } else {
                Destroy (gameObject);
            }
        }

        if (state != 2 && sc_God.GameState == 2) {
            DestroyCube (0);
        }
        if (sc_God.GameState == 0) {
            transform.position += new Vector3 (0, sc_God.CubeSpeed, 0);
        }
    }

    void OnCollisionEnter2D (Collision2D other) {
        int otherID = other.collider.GetInstanceID ();
        if (otherID != prevHitID) {
            prevHitID = otherID;
            if (state == 1) {
                if (other.gameObject.tag == "Explosion") {
                    HitByRange ();
                } else if (other.gameObject.tag == "SuperExplosion") {
                    HitBySuperBall ();
                }
            }
        }
    }

    /// <summary>
    /// Types 1 and 2 fall only to a direct ball hit; explosions just flash them.
    /// </summary>
    public void HitByBall () {
        if (type == 1 || type == 2) {
            DestroyCube (1);
        } else {
            HitByRange ();
        }
    }

    void HitBySuperBall () {
        // A super hit removes any type for no score, and a closed type 3 still decrements
        // openConnect.
        DestroyCube (0);
        if (type == 3) {
            if (!open) {
                open = true;
                GetComponent<SpriteRenderer> ().sprite = sprOpen;
                sc_God.openConnect--;
            }
        }
    }

    void HitByRange () {
        if (type == 0) {
            DestroyCube (1);
        } else if (type == 1) {
            GM.SpeedUp (true);
            Flash (0.1F);
        } else if (type == 2) {
            Flash (0.1F);
        } else if (type == 3) {
            if (!open) {
                open = true;
                GetComponent<SpriteRenderer> ().sprite = sprOpen;
                sc_God.openConnect--;
            }
            if (sc_God.openConnect != 0) {
                if (t < 0.01F) {
                    GM.ConnectFlash ();
                }
            }
        }
    }

    public void Flash (float waitTime) {
        if (t < 0.01F) {
            t = waitTime;
            animFlash.SetTrigger ("hit");
        }
    }

    public void DestroyCube (int score) {
        // Layer 0 takes the cube out of the ball's layer 8 cast at once.
        state = 2;
        gameObject.layer = 0;
        sc_God.Score += score;
        if (type == 3) {
            sc_God.inGameConnect--;
            sc_God.ConnectPos[pos] = false;
        }
    }
}
