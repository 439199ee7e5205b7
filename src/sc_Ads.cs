/*
 * Shows a rewarded video ad and pauses the game while it plays. ShowRewardedAd acts only when the
 * "rewardedVideo" placement is ready, sets the time scale to zero and registers HandleShowResult
 * as the callback. HandleShowResult restores the time scale on every result, and only a finished
 * ad also calls Double on the sc_God component of the same object when sc_God.GameState is at
 * least 4.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class sc_Ads : MonoBehaviour {
    public bool ReturnAdState() {
        return Advertisement.IsReady("rewardedVideo");
    }
    public void ShowRewardedAd() {
        if (Advertisement.IsReady("rewardedVideo")) {
            // Time stays frozen until HandleShowResult runs, since that is the only place here
            // that sets it back to 1.
            Time.timeScale = 0;
            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleShowResult;
            Advertisement.Show("rewardedVideo", options);
        }
    }

    void HandleShowResult(ShowResult result) {
        switch (result) {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                Time.timeScale = 1;
                if (sc_God.GameState >= 4) {
                    GetComponent<sc_God>().Double();
                }
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                Time.timeScale = 1;
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                Time.timeScale = 1;
                break;
        }
    }
}
