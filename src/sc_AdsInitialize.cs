/*
 * Initializes the ad service once when the object wakes, using the serialized Android game id and
 * test-mode flag, and skips the call when ads are unsupported or already initialized.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class sc_AdsInitialize : MonoBehaviour {

    [SerializeField]
    private bool testMode;

    [SerializeField]
    private string androidGameId="YOUR_ANDROID_GAME_ID";

    [SerializeField]
    private string iosGameId="YOUR_IOS_GAME_ID";

    void Awake() {
        string gameId = androidGameId;
        if (Advertisement.isSupported && !Advertisement.isInitialized) {
            Advertisement.Initialize(gameId, testMode);
        }
    }

}
