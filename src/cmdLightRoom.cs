/*
 * LightUp sets lit on the ActivateLight component of every object that carried affectedTag when
 * the scene started.
 */
using UnityEngine;

public class cmdLightRoom : MonoBehaviour {

    public string affectedTag;

    public GameObject player;
    private float distance;
    private bool activated;
    private GameObject[] changingObjects;

    void Start() {
        changingObjects = GameObject.FindGameObjectsWithTag(affectedTag);
    }

    // Update is called once per frame
    void Update() {
      
    }

    public void LightUp()
    {
        foreach (GameObject o in changingObjects)
        {
            // Each tagged object is expected to carry ActivateLight, because one without it throws
            // and ends the loop.
            ActivateLight activateLight = o.GetComponent<ActivateLight>();
            activateLight.lit = true;
        }
    }

}
