/*
 * Holds the in-game music and nine effect sources and applies the static volumes every frame,
 * honoring the mute flags from sc_MenuSoundManager. Other scripts change volume_BGM directly and
 * start or stop effects by index through PlaySoundEffect.
 */
using UnityEngine;

public class sc_SoundManager : MonoBehaviour {

    public static float volume_BGM, volume_SoundEffect;
    public static float OriginVolume = 1;
    public AudioSource sdBGM;
    public AudioSource[] sdEffect = new AudioSource[9];

    void Awake () {
        volume_BGM = OriginVolume;
        volume_SoundEffect = 1;
    }

    // Use this for initialization
    void Start () {
        sdBGM.Play ();
    }

    // Update is called once per frame
    void Update () {
        if (!sc_MenuSoundManager.mute_BGM) {
            sdBGM.volume = volume_BGM;
        } else {
            sdBGM.volume = 0;
        }

        if (!sc_MenuSoundManager.mute_SoundEffect) {
            // Effect volumes are rewritten only when source 0 is more than 0.01 away from the
            // target, so all nine follow source 0.
            if (sdEffect[0].volume < volume_SoundEffect - 0.01F) {
                SoundEffectVolume (volume_SoundEffect);
            }
        } else {
            if (sdEffect[0].volume > 0.01F) {
                SoundEffectVolume (0);
            }
        }
    }

    void SoundEffectVolume (float volume) {
        for (int i = 0; i < 9; i++) {
            sdEffect[i].volume = volume;
        }
    }

    public void PlaySoundEffect (int num, int play) {
        // Any play value other than 1 stops the effect.
        if (play == 1) {
            sdEffect[num].Play ();
        } else {
            sdEffect[num].Stop ();
        }
    }

}
