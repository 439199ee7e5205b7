using UnityEngine;

public class sc_CheckCube : MonoBehaviour {
    // Use this for initialization
    void Start () {
        // Starts at y 5.5 and moves with the blocks at CubeSpeed per frame.
        transform.position = new Vector2 (0, 5.5F);
    }

    // Update is called once per frame
    void Update () {
        if (sc_God.GameState == 0) {
            transform.position += new Vector3 (0, sc_God.CubeSpeed, 0);
        } else if (sc_God.GameState == 2) {
            Destroy (gameObject);
        }
    }
}
