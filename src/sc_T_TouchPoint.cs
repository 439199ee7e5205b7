/*
 * Handles tutorial input for the ball. It keeps one ball spawned at BallOriginPoint and starts
 * aiming when a press or touch hits a collider on the ray mask. While held, BallPoint follows the
 * pointer's x at a fixed y. Releasing tags the ball, sets its state to 2 and drops the reference,
 * and a new ball spawns only when CanSpawnBall is true again. Moving the pointer above y -2.5
 * cancels the aim. When time is frozen, aiming stops and the ball slides back to the origin.
 */
using UnityEngine;

public class sc_T_TouchPoint : MonoBehaviour {
    //터치 여부와 위치 fix 여부를 나타냄
    public static bool touching;
    public static Vector2 BallOriginPoint;
    public static Vector2 BallPoint;
    public static bool CanSpawnBall;
    public GameObject Ball;
    public GameObject ExplodeRange;
    public GameObject SoundManager;
    private GameObject MyBall;
    private sc_SoundManager sdManager;

    void Awake() {
        // Statics outlive the scene, so each load starts idle with the ball point at the origin.
        touching = false;
        BallOriginPoint = new Vector2(0, -3.65f);
        BallPoint = BallOriginPoint;
        CanSpawnBall = true;
        sdManager = SoundManager.GetComponent<sc_SoundManager>();
    }

    void Start() {
        
    }

    void Update() {
        if (sc_T_God.GameState == 0) {
            if (Time.timeScale != 0) {
                if (CanSpawnBall) {
                    // Clearing the flag at once keeps this to a single ball.
                    MyBall = Instantiate(Ball, BallOriginPoint, Quaternion.identity);
                    CanSpawnBall = false;
                }

                if (MyBall != null) {
                    if (sc_T_God.TouchMode)
                        CheckTouch();
                    else
                        CheckMouse();

                    if (touching) {
                        if (sc_T_God.TouchMode)
                            BallPoint = Camera.main.ScreenToWorldPoint(Input.touches[0].position);
                        else
                            BallPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                        // Only x follows the pointer, and it is clamped to -2..2, so a pointer at
                        // x 3.1 gives 2.
                        BallPoint.y = BallOriginPoint.y;
                        // 넘어가면 한계치로
                        if (BallPoint.x > 2) {
                            BallPoint.x = 2;
                        }
                        else if (BallPoint.x < -2) {
                            BallPoint.x = -2;
                        }
                    }
                    else {
                        BallPoint = BallOriginPoint;
                    }
                }
                else {
                    BallPoint = BallOriginPoint;
                }
            }
            else {
                BallPoint = BallOriginPoint;
                touching = false;
                if (MyBall != null) {
                    // Slides 0.15 per frame toward the origin x and snaps on overshoot: from x 1.0
                    // it reaches 0 on the seventh frame.
                    MyBall.GetComponent<sc_T_Ball>().state = 0;
                    if (MyBall.transform.position.x > BallPoint.x) {
                        MyBall.transform.Translate(-0.15f, 0, 0);
                        if (MyBall.transform.position.x < BallPoint.x)
                            MyBall.transform.position = BallPoint;
                    }
                    else if (MyBall.transform.position.x < BallPoint.x) {
                        MyBall.transform.Translate(0.15f, 0, 0);
                        if (MyBall.transform.position.x > BallPoint.x)
                            MyBall.transform.position = BallPoint;
                    }
                }
            }
        }
    }

    /// <summary>
    /// A press this frame, or a button still held while not aiming, can start an aim, so dragging
    /// onto the ball also works.
    /// </summary>
    void CheckMouse() {
        //터치 시도했는지
        if (Input.GetMouseButtonDown(0) || (!touching && Input.GetMouseButton(0))) {
            //실제로 터치했는지
            if (TouchedButton(Input.mousePosition).collider != null) {
                sdManager.PlaySoundEffect(0, 1);
                touching = true;
                sc_T_Ball ball = MyBall.GetComponent<sc_T_Ball>();
                ball.state = 1;
                // The spawned range is stored on the ball and grows while the aim lasts.
                ball.transform.localScale = new Vector2(0.52f, 0.52f);
                ball.MyRange = Instantiate(ExplodeRange, MyBall.transform.position, Quaternion.identity);
            }
        }
        else if (Input.GetMouseButtonUp(0) && touching) {
            sdManager.PlaySoundEffect(0, -1);
            touching = false;
            MyBall.tag = "Ball";
            MyBall.GetComponent<sc_T_Ball>().state = 2;
            // The ball is placed at the last aimed point before the reference is dropped.
            MyBall.transform.position = BallPoint;
            MyBall = null;
        }
        else if (Camera.main.ScreenToWorldPoint(Input.mousePosition).y > -2.5f && touching ) {
            // Cancelling keeps MyBall, so the same ball can be grabbed again.
            touching = false;
            MyBall.GetComponent<sc_T_Ball>().state = 0;
        }
    }
    void CheckTouch() {
        // Only a single touch can aim, and extra or no touches cancel an active aim below.
        if (Input.touchCount == 1) {
            if (Input.touches[0].phase == TouchPhase.Began || (!touching &&
                (Input.touches[0].phase == TouchPhase.Moved || Input.touches[0].phase == TouchPhase.Stationary))) {
                if (TouchedButton(Input.touches[0].position).collider != null) {
                    sdManager.PlaySoundEffect(0, 1);
                    touching = true;
                    sc_T_Ball ball = MyBall.GetComponent<sc_T_Ball>();
                    ball.state = 1;
                    ball.transform.localScale = new Vector2(0.52f, 0.52f);
                    ball.MyRange = Instantiate(ExplodeRange, MyBall.transform.position, Quaternion.identity);
                }
            }
            else if (Input.touches[0].phase == TouchPhase.Ended || Input.touches[0].phase == TouchPhase.Canceled) {
                if (touching) {
                    sdManager.PlaySoundEffect(0, -1);
                    touching = false;
                    MyBall.GetComponent<sc_T_Ball>().state = 2;
                    MyBall.tag = "Ball";
                    MyBall.transform.position = BallPoint;
                    MyBall = null;
                }
            }
            else if (Camera.main.ScreenToWorldPoint(Input.touches[0].position).y > -2.5f && touching) {
                touching = false;
                MyBall.GetComponent<sc_T_Ball>().state = 0;
            }
        }
        else if(touching) {
            touching = false;
            MyBall.GetComponent<sc_T_Ball>().state = 0;
        }
    }

    RaycastHit2D TouchedButton(Vector2 Pos) {
        Ray ray = Camera.main.ScreenPointToRay(Pos);
        // The mask 32 has only bit 5 set, so the ray only hits colliders in layer 5.
        int layer_mask = 32;
        RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction, 10, layer_mask);
        return hit;
    }
}
