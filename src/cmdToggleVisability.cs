/*
 * Visibility flips the enabled state of every Renderer on, and under, each object that carried
 * affectedTag at Start.
 */
using UnityEngine;

public class cmdToggleVisability : MonoBehaviour {

    public string affectedTag;

    public GameObject player;
    private float distance;    
    private GameObject[] changingObjects;

    void Start() {
        changingObjects = GameObject.FindGameObjectsWithTag(affectedTag);
    }

    // Update is called once per frame
    void Update() {
      
    }

    void Visibility()
    {
        foreach (GameObject o in changingObjects)
        {
            foreach (Renderer renderer in o.GetComponentsInChildren<Renderer>())
            {
                // Each renderer is inverted on its own, so renderers that began in different
                // states stay opposite after every toggle.
                renderer.enabled = !renderer.enabled;
            }
        }
    }
}
