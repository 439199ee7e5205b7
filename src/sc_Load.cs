/*
 * Runs a loading screen: it starts an asynchronous load of the StartGod resource, spins the first
 * child and fades both children in while it waits. Once the request is done it fades them back
 * out, instantiates the loaded prefab at the origin and disables itself.
 */
using UnityEngine;

public class sc_Load : MonoBehaviour {
    ResourceRequest re;
    bool loaded;
    Transform Gear;
    SpriteRenderer sprGear, sprText;
    float alpha;

    // Start is called before the first frame update
    void Start() {
        re = Resources.LoadAsync("StartGod");
        Gear = transform.GetChild(0);
        sprGear = Gear.GetComponent<SpriteRenderer>();
        sprText = transform.GetChild(1).GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update() {
        transform.GetChild(0).Rotate(0, 0, -2);
        if (!loaded) {
            // Alpha moves 0.05 per frame rather than per second, so a full fade takes about 20
            // frames in each direction.
            if (alpha < 1)
                alpha += 0.05f;
            // Fade-out starts as soon as loading is done, even if fade-in has not yet reached 1.
            if (re.isDone)
                loaded = true;
        }
        else {
            if (alpha > 0)
                alpha -= 0.05f;
            else {
                GameObject objectOnLoad = re.asset as GameObject;
                Instantiate(objectOnLoad, Vector2.zero, Quaternion.identity);
                // Disabling stops Update, so the prefab is instantiated only once.
                enabled = false;
            }
        }
        sprText.color = sprGear.color = new Color(1, 1, 1, alpha);
    }
}
