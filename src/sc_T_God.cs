/*
 * Runs the tutorial through the static GM: it owns the shared cube speed and connect counters and
 * steps through eleven text prefabs. While GameState is 0 it turns OriginSpeed into a per-frame
 * CubeSpeed and ends a speed boost when SpeedTimer runs out. For some text numbers it advances to
 * the next text once the level's cube count, the touch state or the connect count meets a
 * condition. Levels call ShowNextText and ResetLevel, and cubes call SpeedUp and ConnectFlash.
 */
using UnityEngine;

public class sc_T_God : MonoBehaviour {
    public static float OriginSpeed = -0.2f;
    public static float CubeSpeed = -0.2f;
    public static bool TouchMode = true;
    public float SpeedTimer;
    private bool hitSpeedCube;
    public static int inGameConnect;
    public static int openConnect;
    public GameObject[] Cubes = new GameObject[4];
    public GameObject[] Texts = new GameObject[11];
    public GameObject[] Gears = new GameObject[4];
    private sc_Rotate[] GearsRotate = new sc_Rotate[4];
    public static int GameState;
    public int textNum = -1;
    public GameObject BlackCover;
    public GameObject Level0;
    public GameObject SoundManager;
    private bool ChangeScene;
    public static sc_T_God GM;
    public static sc_SoundManager sdManager;
    private GameObject NowText;
    public float returnTimer = 1;
    private float textTimer;
    private float addSpeed = 0.8f;

    void Awake() {
        // Statics keep their values across scene loads, so they are reset here before levels or
        // cubes read them.
        OriginSpeed = -0.2f;
        inGameConnect = 0;
        openConnect = 0;
        GameState = 0;
        sc_T_ExplodeRange.rangeScale = 0.08f;
        GM = GetComponent<sc_T_God>();
        sdManager = SoundManager.GetComponent<sc_SoundManager>();
    }

    void Start() {
        BlackCover.GetComponent<sc_BlackCover>().Activate(0, 0.016f);
        for(int i=0; i<4; i++) {
            GearsRotate[i] = Gears[i].GetComponent<sc_Rotate>();
        }
        // textNum starts at -1, so this first call shows Texts[0].
        ShowNextText();
    }

    void Update() {
        if (GameState == 0) {
            // When the countdown crosses zero, SpeedUp(false) undoes the boost once.
            if (SpeedTimer > 0) {
                SpeedTimer -= Time.deltaTime;
                if (SpeedTimer <= 0)
                    SpeedUp(false);
            }
            // Stored already scaled by frame time: OriginSpeed -0.2 at 60 fps gives about -0.0033
            // units per frame.
            CubeSpeed = OriginSpeed * Time.deltaTime;
        }
        //텍스트
        if (textNum == 0) {
            // Level0 is spawned after 2.5 s, and a sc_T_LevelGod start calls ShowNextText, which
            // moves textNum past 0.
            textTimer += Time.deltaTime;
            if (textTimer > 2.5f) {
                textTimer = 0;
                Instantiate(Level0, Vector2.zero, Quaternion.identity);
            }
        }
        else if(textNum == 1) {
            // Advances at once when at most one cube is left, or after 2 s if the player is
            // touching.
            textTimer += Time.deltaTime;
            //즉시
            if(sc_T_LevelGod.NowLevelGod.cubeCount <= 1 ||
                (textTimer > 2f &&  sc_T_TouchPoint.touching)) { //널널하게
                textTimer = 0;
                ShowNextText();
            }
        }
        else if (textNum == 5) {
            textTimer += Time.deltaTime;
            //즉시
            if ((textTimer > 3.5f && hitSpeedCube) || sc_T_LevelGod.NowLevelGod.cubeCount <= 3) { //널널하게
                textTimer = 0;
                ShowNextText();
            }
        }
        else if (textNum == 7) {
            // Advances after 2 s with at most one unopened connect cube, or after 3.5 s with at
            // most four.
            textTimer += Time.deltaTime;
            //즉시
            if ((textTimer > 2f && openConnect <= 1) ||(textTimer > 3.5f && openConnect <= 4)) { //널널하게
                textTimer = 0;
                ShowNextText();
            }
        }
        else if (textNum == 9 || textNum == 10) {
            // Texts 9 and 10 each stay for 2 seconds.
            textTimer += Time.deltaTime;
            if (textTimer > 2f) {
                textTimer = 0;
                ShowNextText();
            }
        }
    }

    public void ConnectFlash() {
        GameObject[] connects = GameObject.FindGameObjectsWithTag("connectCube");
        foreach (GameObject g in connects) {
            g.GetComponent<sc_T_Cubes>().Flash(0.5f);
        }
    }

    public void SpeedUp(bool activate) {
        // Latches on the first call of either kind, and text 5 waits on it.
        if (!hitSpeedCube)
            hitSpeedCube = true;
        if (activate) {
            // Only the first hit in a boost window lowers the speed, and later hits just refill
            // the timer. For example, -0.2 becomes -1.0 and returns to -0.2 when the timer
            // expires.
            if(SpeedTimer <= 0) {
                OriginSpeed -= addSpeed;
                GearsSpeedUp(45f);
            }
            SpeedTimer = returnTimer;
        }
        else {
            OriginSpeed += addSpeed;
            GearsSpeedUp(-45f);
        }
    }
    void GearsSpeedUp(float speed) {
        // Gears 0 and 2 change twice as much as gears 1 and 3, with opposite signs, so calling
        // with -45 exactly reverses +45.
        GearsRotate[0].RotateSpeed -= speed*2;
        GearsRotate[1].RotateSpeed += speed;
        GearsRotate[2].RotateSpeed += speed*2;
        GearsRotate[3].RotateSpeed -= speed;
    }

    private void TouchButton(Vector2 Pos) {
        if (!ChangeScene) {
            Ray ray = Camera.main.ScreenPointToRay(Pos);
            int layer_mask = 32;
            RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction, 10, layer_mask);
            if (hit.collider != null) {
            }
        }
    }

    public void ShowNextText() {
        // State 2 makes the old text fade out and destroy itself.
        if (NowText != null)
            NowText.GetComponent<sc_T_Text>().state = 2;
        textNum++;
        if (textNum < 11) {
            NowText = Instantiate(Texts[textNum], new Vector2(0, -0.5f), Quaternion.identity);
        }
        else {
            ChangeScene = true;
            // After the last text, ChangeScene is set and BlackCover is activated with mode 1.
            BlackCover.GetComponent<sc_BlackCover>().Activate(1, 0.032f);
        }
    }
    public void ResetLevel() {
        if (textNum == 7) {
            // Preloading 1.5 s makes text 7's 2 s and 3.5 s conditions arrive sooner after a
            // retry.
            textTimer = 1.5f;
        }
        // Zeroed because the respawned connect cubes count themselves again.
        inGameConnect = 0;
        openConnect = 0;
    }
}
