/*
 * Collects the objects tagged affectedTag at start, and LightUp sets lit on each one's
 * ActivateLight so its light starts ramping up.
 */
using UnityEngine;

public class LightRoom : MonoBehaviour
{

	public string affectedTag;
	private float distance;
	private bool activated;
	public GameObject player;
	private GameObject[] changingObjects;
	// Use this for initialization
	void Start()
	{
		// Tagged objects created after Start are not included.
		changingObjects = GameObject.FindGameObjectsWithTag(affectedTag);
	}
	
	// Update is called once per frame
	void Update()
	{
	}

	public void LightUp()
	{
		foreach (GameObject changingObject in changingObjects)
		{

			ActivateLight activateLight = changingObject.GetComponent<ActivateLight>();

			activateLight.lit = true;
		}
	}
}
