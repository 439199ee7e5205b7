/*
 * Plays one of six child background tracks and crossfades whenever the static nextPlaying differs
 * from the current one: the current track fades at twice originVolume per second and stops, then
 * the new one starts and fades back up. The static mute flags are applied here each frame and are
 * also read by sc_SoundManager. On destroy, originVolume is handed to sc_SoundManager.
 */
using UnityEngine;

public class sc_MenuSoundManager : MonoBehaviour {
    public static bool mute_BGM = false, mute_SoundEffect;

    public static int nextPlaying;

    int nowPlaying = 0;

    AudioSource sdEffect;

    AudioSource[] sdBGM = new AudioSource[6];
    float originVolume = 1.0F, volume_BGM = 0.5F;

    void Awake () {
        for (int i = 0; i < 6; i++) {
            sdBGM[i] = transform.GetChild (i).GetComponent<AudioSource> ();
        }
        volume_BGM = 0;

        sdEffect = GetComponent<AudioSource> ();

    }

    void Start () {
        // Theme must be 0 to 5 to index sdBGM; track 0 starts first, and Update crossfades to the
        // saved one.
        nextPlaying = PlayerPrefs.GetInt ("Theme");
        sdBGM[nowPlaying].Play ();
    }

    // Update is called once per frame
    void Update () {
        if (nowPlaying != nextPlaying) {
            if (!sdBGM[nowPlaying].isPlaying) {
                nowPlaying = nextPlaying;
                sdBGM[nowPlaying].Play ();
            } else {
                if (volume_BGM < 0.01F) {
                    volume_BGM = 0;
                    sdBGM[nowPlaying].Stop ();
                } else {
                    volume_BGM -= 2F * originVolume * Time.deltaTime;
                }
            }
        } else {
            if (volume_BGM > originVolume - 0.01F) {
                volume_BGM = originVolume;
            } else {
                volume_BGM += 2F * originVolume * Time.deltaTime;
            }
        }
        if (!mute_BGM) {
            sdBGM[nowPlaying].volume = volume_BGM;
        } else {
            sdBGM[nowPlaying].volume = 0;
        }

        if (!mute_SoundEffect) {
            sdEffect.volume = 1;
        } else {
            sdEffect.volume = 0;
        }
    }

    void OnDestroy () {
        sc_SoundManager.OriginVolume = originVolume;
    }

}
