/*
 * Kill destroys every object carrying affectedTag at the latest Update.
 */
using UnityEngine;

public class cmdDestroyObjects : MonoBehaviour
{

    public string affectedTag;

    public GameObject player;
    private bool activated;
    private GameObject[] changingObjects;

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Searching again each frame keeps the list current, so Kill also reaches objects tagged
        // after the scene started.
        changingObjects = GameObject.FindGameObjectsWithTag(affectedTag);
    }

    public void Kill()
    {
        foreach (GameObject o in changingObjects)
        {
            Destroy(o);
        }
    } 
}
