/*
 * Survives scene loads and publishes itself through the static StartGM for sc_Spawn. On start it
 * loads the menu scene if the PassTutorial key exists, otherwise the tutorial scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class sc_StartGod : MonoBehaviour {
    public bool resetSave;
    public GameObject TutorialObjects, MenuObjects, MainGameObjects;
    public static sc_StartGod StartGM;

    private void Awake() {
        DontDestroyOnLoad(gameObject);
        StartGM = GetComponent<sc_StartGod>();
    }

    void Start() {
        // Deleting all preferences also removes PassTutorial, so resetSave forces the tutorial
        // scene.
        if (resetSave)
            PlayerPrefs.DeleteAll();
        if (PlayerPrefs.HasKey("PassTutorial"))
            SceneManager.LoadScene("scene Menu");
        else
            SceneManager.LoadScene("scene Tutorial");
    }
}
