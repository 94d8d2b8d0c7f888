/*
 * AdjutLights disables the ActivateLightFliker component on each object that carried affectedTag
 * at Start, and leaves its Light switched on at intensity 1.
 */
using UnityEngine;

public class cmdStopFlicker : MonoBehaviour
{
    public string affectedTag;
    private GameObject[] changingObjects;

    void Start()
    {
        changingObjects = GameObject.FindGameObjectsWithTag(affectedTag);
    }

    // Update is called once per frame
    void Update()
    {
         
    }


    void AdjutLights()
    {
        foreach (GameObject o in changingObjects)
        {
            // A missing ActivateLightFliker or Light makes this throw, and the catch moves on to
            // the next object.
            try
            {
                o.GetComponent<ActivateLightFliker>().enabled = false;
                o.light.enabled = true;
                o.light.intensity = 1;
            }
            catch (System.Exception)
            {
                continue;
            }
        }
    }
}
