/*
 * On receiving the Rotate message, sets rotated on the ActivateRotation component of every object
 * that carried affectedTag when the scene started.
 */
using UnityEngine;

public class RotateObjects : MonoBehaviour {

    public string affectedTag;
    public float clickDistance = 1f;

    public GameObject player;
    private float distance;
    private bool activated;
    private GameObject[] changingObjects;

    void Start() {
        changingObjects = GameObject.FindGameObjectsWithTag(affectedTag);
    }

        // Update is called once per frame
       void Update () {
      
      }

    /// <summary>
    /// Rotate is private, but SendMessage still reaches it, as MouseClick does on a click.
    /// </summary>
    void Rotate()
    {
        foreach (GameObject o in changingObjects)
        {
            ActivateRotation activateRotation = o.GetComponent<ActivateRotation>();
            activateRotation.rotated = true;
        }
    }
}
