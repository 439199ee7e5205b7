/*
 * Instantiates one of the prefabs held by the persistent sc_StartGod at the origin, chosen by
 * sceneNumber (0 tutorial, 1 menu, any other value main game), then destroys itself.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class sc_Spawn : MonoBehaviour {
    public int sceneNumber;
    void Start() {
        GameObject onSpawn;
        // Depends on sc_StartGod.StartGM already being set by its Awake.
        if (sceneNumber == 0)
            onSpawn = sc_StartGod.StartGM.TutorialObjects;
        else if (sceneNumber == 1)
            onSpawn = sc_StartGod.StartGM.MenuObjects;
        else
            onSpawn = sc_StartGod.StartGM.MainGameObjects;
        Instantiate(onSpawn
            , Vector2.zero, Quaternion.identity);
        Destroy(gameObject);
    }
}
