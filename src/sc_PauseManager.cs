/*
 * Shows a five-button pause menu while the game state is 0. Pause toggles Time.timeScale between 1
 * and 0, lowering music to 30 percent and enabling the buttons on the way in. Update then pops up
 * the first four buttons one every five frames (state 1), handles taps on Play, Return and the two
 * mute icons (state 2), and after Play runs a 26-frame close before calling Pause again (state 3).
 * In state 0 a tap on layer 9 pauses, and so does the app pausing or losing focus.
 */
using UnityEngine;

public class sc_PauseManager : MonoBehaviour {
    public GameObject BlackCover, SoundManager;
    sc_BlackCover black;
    sc_SoundManager sdManager;
    sc_Setting setting;

    SpriteRenderer sprPause;

    bool changeScene;
    /// <summary>
    /// state 0 is playing, 1 popping in, 2 waiting for a menu tap and 3 closing; step counts frames
    /// within states 1 and 3.
    /// </summary>
    int state, step = 0;

    // Use this for initialization
    void Start () {
        black = BlackCover.GetComponent<sc_BlackCover> ();
        sdManager = SoundManager.GetComponent<sc_SoundManager> ();

        // Child 5's sprite is shown at alpha 0.7 only in state 0.
        sprPause = transform.GetChild (5).GetComponent<SpriteRenderer> ();
        setting = GetComponent<sc_Setting> ();

        for (int i = 0; i < 5; i++) {
            buttonAnims[i] = transform.GetChild (i).GetComponent<sc_ButtonAnim> ();
        }
    }
    /// <summary>
    /// Filled from children 0 to 4 in Start; below, 0 is Play, 1 mute music, 2 mute effects, 3
    /// Return, and 4 is faded in and out rather than popped up.
    /// </summary>
    sc_ButtonAnim[] buttonAnims = new sc_ButtonAnim[5];
    // Update is called once per frame
    void Update () {
        if (sc_God.GameState == 0) {
            if (state == 1) {
                // With step at 0, 5, 10 and 15 this pops up buttons 0 to 3; frames are counted
                // because Time.deltaTime is 0 while Time.timeScale is 0.
                if (step % 5 == 0) {
                    buttonAnims[step / 5].PopUp (12F, -1.0F);
                }
                step++;
                if (step > 15) {
                    state = 2;
                }
            } else if (state == 2) {

                // The touch and mouse branches do the same work from different input; menu hits
                // use layer 10.
                if (sc_MenuGod.TouchMode) {
                    if (Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Ended) {
                        RaycastHit2D hit = TouchPause (Input.touches[0].position, 10);
                        if (hit.collider != null && !changeScene) {
                            sdManager.PlaySoundEffect (4, 1);
                            if (hit.collider.tag == "Play") {
                                step = 0;
                                state = 3;
                                buttonAnims[0].PressOut (4.0F, -0.5F);
                                buttonAnims[1].Fade (false, 5.0F);
                                buttonAnims[2].Fade (false, 5.0F);
                                buttonAnims[3].Fade (false, 5.0F);
                            } else if (hit.collider.tag == "Return") {
                                changeScene = true;
                                buttonAnims[3].Bounce (4F, -0.8F, 1.1F);
                                // Return sets changeScene so no later menu tap is handled, then
                                // activates the black cover.
                                black.Activate (1, 0.032F);
                            } else if (hit.collider.tag == "Mute_BGM") {
                                buttonAnims[1].Bounce (4F, -0.8F, 1.1F);
                                setting.HitBGMIcon ();

                            } else if (hit.collider.tag == "Mute_SoundEffect") {
                                buttonAnims[2].Bounce (4F, -0.8F, 1.1F);
                                setting.HitSoundEffectIcon ();
                            }
                        }
                    }
                } else if (Input.GetMouseButtonUp (0)) {
                    RaycastHit2D hit = TouchPause (Input.mousePosition, 10);
                    if (hit.collider != null && !changeScene) {
                        sdManager.PlaySoundEffect (4, 1);
                        if (hit.collider.tag == "Play") {
                            step = 0;
                            state = 3;
                            buttonAnims[0].PressOut (4.0F, -0.5F);
                            buttonAnims[1].Fade (false, 5.0F);
                            buttonAnims[2].Fade (false, 5.0F);
                            buttonAnims[3].Fade (false, 5.0F);
                        } else if (hit.collider.tag == "Return") {
                            changeScene = true;
                            buttonAnims[3].Bounce (4F, -0.8F, 1.1F);
                            black.Activate (1, 0.032F);
                        } else if (hit.collider.tag == "Mute_BGM") {
                            buttonAnims[1].Bounce (4F, -0.8F, 1.1F);
                            setting.HitBGMIcon ();

                        } else if (hit.collider.tag == "Mute_SoundEffect") {
                            buttonAnims[2].Bounce (4F, -0.8F, 1.1F);
                            setting.HitSoundEffectIcon ();
                        }
                    }
                }
            } else if (state == 3) {
                step++;
                // Button 4 fades at frame 15 and Pause resumes play at frame 26, about 0.43 s at
                // 60 frames per second.
                if (step == 15) {
                    buttonAnims[4].Fade (false, 5.0F);
                }
                if (step == 26) {
                    Pause ();
                }
            } else {
                sprPause.color = new Color (1, 1, 1, 0.7F);

                if (sc_MenuGod.TouchMode) {
                    if (Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Ended) {
                        RaycastHit2D hit = TouchPause (Input.touches[0].position, 9);
                        if (hit.collider != null) {
                            sdManager.PlaySoundEffect (4, 1);
                            Pause ();
                        }
                    }
                } else if (Input.GetMouseButtonUp (0)) {
                    RaycastHit2D hit = TouchPause (Input.mousePosition, 9);
                    if (hit.collider != null) {
                        sdManager.PlaySoundEffect (4, 1);
                        Pause ();
                    }
                }
            }
        } else {

            sprPause.color = new Color (1, 1, 1, 0);
        }
    }

    void OnApplicationPause (bool gamePaused) {
        // Only pauses while playing and not already paused, since Pause toggles and would
        // otherwise resume.
        if (sc_God.GameState == 0 && gamePaused && Time.timeScale > 0) {
            Pause ();
        }
    }

    void OnApplicationFocus (bool gameFocused) {
        if (sc_God.GameState == 0 && !gameFocused && Time.timeScale > 0) {
            Pause ();
        }
    }

    RaycastHit2D TouchPause (Vector2 Pos, int maskNum) {
        Ray ray = Camera.main.ScreenPointToRay (Pos);
        int layerMask = 1 << maskNum;
        return Physics2D.Raycast (ray.origin, ray.direction, 10, layerMask);
    }

    public void Pause () {
        // Pause is a toggle on Time.timeScale: exactly 1 pauses, any other value resumes.
        if (Time.timeScale == 1) {

            sc_SoundManager.volume_BGM = 0.3F * sc_SoundManager.OriginVolume;
            for (int i = 0; i < 5; i++) {
                transform.GetChild (i).gameObject.SetActive (true);
            }
            buttonAnims[4].Fade (true, 5.0F);
            Time.timeScale = 0;
            step = 0;
            state = 1;

            sprPause.color = new Color (1, 1, 1, 0);

        } else {
            // Resuming keeps the lowered music while sc_God.powerBall is set.
            if (!sc_God.powerBall) {
                sc_SoundManager.volume_BGM = sc_SoundManager.OriginVolume;
            }
            for (int i = 0; i < 5; i++) {
                transform.GetChild (i).gameObject.SetActive (false);
            }
            Time.timeScale = 1;
            state = 0;
        }
    }


}
