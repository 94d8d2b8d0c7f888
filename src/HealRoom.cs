/*
 * Collects every object carrying affectedTag once at start, and HealTag sets Healed on each one's
 * ActivateHeal so its material starts fading out.
 */
using UnityEngine;

public class HealRoom : MonoBehaviour
{
	
	public string affectedTag;
	private float distance;
	private bool activated;
	public GameObject player;
	private GameObject[] changingObjects;
	public float clickDistance = 1f;
	// Use this for initialization
	void Start()
	{
		// The list is captured once, so objects tagged later are not affected.
		changingObjects = GameObject.FindGameObjectsWithTag(affectedTag);
	}
	
	// Update is called once per frame
	void Update()
	{
	}

	void OnMouseOver()
	{
	}

	public void HealTag()
	{
		foreach (GameObject changingObject in changingObjects)
		{
			ActivateHeal activateHeal = changingObject.GetComponent<ActivateHeal>();
			
			activateHeal.Healed = true;
		}
	}
}
