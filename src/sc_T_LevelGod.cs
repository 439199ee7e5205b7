/*
 * Runs one tutorial level. On start it registers as NowLevelGod, sets the speed for levels 1 and
 * 2, picks a fixed layout, loads the expected cube count and advances the tutorial text. After 1.5
 * s it spawns the layout and waits for cubeCount to reach zero. Then it spawns NextLevel, or on
 * the last level advances the text and saves PassTutorial, and destroys itself. Cubes set state 2
 * to request a reset, and 0.5 s later the count is restored and the layout respawned.
 */
using UnityEngine;

public class sc_T_LevelGod : MonoBehaviour {
    public static sc_T_LevelGod NowLevelGod;
    /// <summary>
    /// Each entry equals the non-empty cells of that level's layout; for example, level 2 has three
    /// rows of three cubes, giving 9.
    /// </summary>
    private int[] originCubeCount = { 3, 30, 9, 9, 5 };
    public GameObject NextLevel;
    private sc_T_God GM;
    public float OriginY;
    private GameObject[] Cubes;
    public int cubeCount; //0판별, 1타 제외, -1지워져야 할 것
    public int level;
    private int[,] spawnCube;
    private int rowCount;
    public int state;//0: 생성 중, 1: 클리어 판별, 2: 리셋 중
    private float t;

    void Start() {
        NowLevelGod = GetComponent<sc_T_LevelGod>();
        transform.position = new Vector2(0, OriginY);
        GM = sc_T_God.GM;
        Cubes = GM.Cubes;
        // Other levels keep whatever OriginSpeed is current.
        if (level == 1) {
            sc_T_God.OriginSpeed = -0.4f;
        }
        else if (level == 2) {
            sc_T_God.OriginSpeed = -0.2f;
        }
        switch (level) {
            case 0:
                rowCount = 1;
                // -1 marks an empty cell, and any other value indexes GM.Cubes.
                spawnCube = new int[,] { { 0, -1, 0, -1, 0 } };
                break;
            case 1:
                rowCount = 6;
                // A new int array is all zeros, so level 1 is 6 full rows of type 0 cubes, 30 in
                // total.
                spawnCube = new int[6, 5];
                break;
            case 2:
                rowCount = 3;
                spawnCube = new int[,] { { -1, 2, 0, 2, -1 }, { -1, 0, 2, 0, -1 }, { -1, 2, 0, 2, -1 } };
                break;
            case 3:
                rowCount = 3;
                spawnCube = new int[,] { { -1, 0, 0, 1, -1 }, { -1, 0, 1, 0, -1 }, { -1, 1, 0, 0, -1 } };
                break;
            case 4:
                rowCount = 5;
                spawnCube = new int[,] { { -1, -1, 3, -1, -1 }, { -1, -1, -1, -1, -1 }, { -1, 3, -1, 3, -1 }, { -1, -1, -1, -1, -1 }, { 3, -1, -1, -1, 3 } };
                break;
        }
        // level must be 0 to 4, or this index and the layout are out of range.
        cubeCount = originCubeCount[level];
        sc_T_God.GM.ShowNextText();
    }

    void Update() {
        switch (state) {
            //처음 시작
            case 0:
                t += Time.deltaTime;
                if (t > 1.5f) {
                    t = 0;
                    state = 1;
                    SpawningCubes();
                }
                break;
            case 1:
                //레벨 클리어
                if(cubeCount <= 0) {
                    // Runs once cubeCount reaches zero, which cubes lower as they finish
                    // shrinking.
                    if (NextLevel != null)
                        Instantiate(NextLevel, new Vector2(0, 0), Quaternion.identity);
                    else {
                        sc_T_God.GM.ShowNextText();
                        // sc_StartGod only checks that the key exists, so its value does not
                        // matter.
                        PlayerPrefs.SetInt("PassTutorial", 0);
                    }
                    Destroy(gameObject);
                }
                break;
            case 2:
                t += Time.deltaTime;
                if (t > 0.5f) {
                    t = 0;
                    state = 1;
                    // Counters on sc_T_God are only reset from text 7 on, where connect cubes are
                    // in use.
                    cubeCount = originCubeCount[level];
                    if (sc_T_God.GM.textNum >= 7) {
                        sc_T_God.GM.ResetLevel();
                    }
                    SpawningCubes();
                }
                break;
        }
    }

    void SpawningCubes() {
        for (int r = 0; r < rowCount; r++) {
            for(int c=0; c<5; c++) {
                int type = spawnCube[r, c];
                if (type != -1) {
                    // Column c sits at x = (c-2)*0.9, from -1.8 to 1.8, and row r sits 0.9*r above
                    // the level: r 2, c 4 gives (1.8, y+1.8).
                    Instantiate(Cubes[type],
                    new Vector2((c - 2) * 0.9f, transform.position.y + (r) * 0.9f), Quaternion.identity);
                }
            }
        }
    }
}
