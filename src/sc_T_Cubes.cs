/*
 * Runs one tutorial cube. It descends at the shared cube speed, becomes hittable on layer 8 once
 * below y 5.3, and shrinks away after DestroyCube. Hits depend on type: 0 breaks, 1 boosts speed
 * and flashes, 2 only flashes, 3 opens and lowers sc_T_God.openConnect, and connect cubes break
 * together when that count reaches zero. It reads and writes state and cubeCount on
 * sc_T_LevelGod.NowLevelGod to request resets and count cleared cubes.
 */
using UnityEngine;

public class sc_T_Cubes : MonoBehaviour {
    //0 : 파괴되는 큐브, 1 : 속도 증가 큐브, 2 : 깜빡이기만 하는 큐브, 3 : 연결 큐브.
    public int type;
    public sc_T_God GM;
    private int state; //0:위에서 내려오는 중, 1:고정됨, 2:파괴됨(-scale)
    private float MyScale;
    private float t;
    bool open;
    public Sprite sprOpen;
    private Animator animFlash;
    private int prevHitID;

    void Start() {
        GM = sc_T_God.GM;
        MyScale = transform.localScale.x;
        // Each connect cube raises inGameConnect on creation, and DestroyCube lowers it again.
        if (type == 3)
            sc_T_God.inGameConnect++;
        // Type 0 has no flash child, so animFlash stays null for it.
        if(type != 0)
            animFlash = transform.GetChild(0).GetComponent<Animator>();
    }

    void Update() {
        //튜토리얼
        if (state == 0) {
            if(transform.position.y < 5.3f) {
                state = 1;
                gameObject.layer = 8;
                // openConnect counts connect cubes that have arrived but are not yet opened.
                if(type==3)
                    sc_T_God.openConnect++;
            }
        }
        else if (state == 1) {
            if(t > 0)
                t -= Time.deltaTime;
            // When the last connect cube opens the count reaches zero, and every fixed connect
            // cube destroys itself on its next Update.
            if(type==3 && sc_T_God.openConnect == 0) {
                DestroyCube();
            }
            //클리어 시
            if (sc_T_LevelGod.NowLevelGod.state == 1 && transform.position.y <= -3.25f) {
                sc_T_LevelGod.NowLevelGod.state = 2;
                state = 2;
            }
        }
        else if (state == 2) {
            if (MyScale > 0f) {
                transform.localScale = new Vector2(MyScale, MyScale);
                // Shrinks at 2.3 scale units per second, starting from the spawn scale.
                MyScale -= Time.deltaTime * 2.3f;
            }
            else {
                // Counted only while the level is judged, so cubes cleared during a reset do not
                // lower cubeCount.
                if (sc_T_LevelGod.NowLevelGod.state == 1)
                    sc_T_LevelGod.NowLevelGod.cubeCount--;
                Destroy(gameObject);
            }
        }
        //클리어 연출
        if (state != 2 && sc_T_LevelGod.NowLevelGod.state == 2)
            DestroyCube();
        //큐브 이동
        if (sc_T_God.GameState == 0) {
            // CubeSpeed is already multiplied by deltaTime in sc_T_God, so it is added here as a
            // per-frame step.
            transform.position += new Vector3(0, sc_T_God.CubeSpeed);
        }
    }

    void OnCollisionEnter2D(Collision2D other) {
        int incomingID = other.collider.GetInstanceID();
        // A repeated contact from the same collider is ignored, so one explosion affects this cube
        // only once in a row.
        if (incomingID != prevHitID) {
            prevHitID = incomingID;
            if (state == 1 && other.gameObject.tag == "Explosion") {
                HitByRange();
            }
        }
    }

    /// <summary>
    /// Ball hits break types 1 and 2, while types 0 and 3 react as they do to an explosion.
    /// </summary>
    public void HitByBall() {
        if (type == 1 || type == 2) {
            DestroyCube();
        }
        else {
            HitByRange();
        }
    }
    private void HitByRange() {
        if (type == 0)
            DestroyCube();
        else if (type == 1) {
            GM.SpeedUp(true);
            Flash(0.1f);
        }
        else if (type == 2)
            Flash(0.1f);
        else if (type == 3) {
            if (!open) {
                open = true;
                GetComponent<SpriteRenderer>().sprite = sprOpen;
                sc_T_God.openConnect--;
            }
            // Connect cubes flash only while unopened ones remain and this cube's cooldown has run
            // out.
            if (sc_T_God.openConnect != 0 && t < 0.01f)
                GM.ConnectFlash();
        }
    }
    public void Flash(float waitTime) {
        // t works as a cooldown that Update counts down, so Flash(0.5f) blocks another flash for
        // 0.5 s.
        if (t < 0.01f) {
            t = waitTime;
            animFlash.SetTrigger("hit");
        }
    }

    public void DestroyCube() {
        state = 2;
        // Leaving layer 8 stops this cube from being treated as fixed while it shrinks.
        gameObject.layer = 0;
        if (type == 3)
            sc_T_God.inGameConnect--;
    }
}
