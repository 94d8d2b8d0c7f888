/*
 * Left-clicking casts a ray along this object's forward direction, up to distance units, and sends
 * a fixed series of command messages to the object whose collider was hit.
 */
using UnityEngine;

public class MouseClick : MonoBehaviour
{
     public float distance; 
   // Use this for initialization
     void Start()
     {
     }

    // Update is called once per frame
    void Update()
    {
        RaycastHit hit;
        if (Input.GetMouseButtonDown(0) && Physics.Raycast(gameObject.transform.position,gameObject.transform.forward,out hit, distance) ) {
	// DontRequireReceiver lets a message pass silently when nothing on the hit object handles it,
	// so one click can reach any command script.
	hit.collider.SendMessage("HealTag", SendMessageOptions.DontRequireReceiver);
            hit.collider.SendMessage("Rotate", SendMessageOptions.DontRequireReceiver);
            hit.collider.SendMessage("LightUp", SendMessageOptions.DontRequireReceiver);
            hit.collider.SendMessage("Kill", SendMessageOptions.DontRequireReceiver);
		hit.collider.SendMessage("Visibility",SendMessageOptions.DontRequireReceiver);
            hit.collider.SendMessage("AdjutLights",SendMessageOptions.DontRequireReceiver);
	 
        }
    }
}
