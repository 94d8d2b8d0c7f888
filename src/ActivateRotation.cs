/*
 * Turns the object about its z axis toward 90 degrees while rotated is true and back toward 0
 * while it is false, moving rotatePercent times 90 degrees per second.
 */
using UnityEngine;

public class ActivateRotation : MonoBehaviour
{
	public bool rotated;
	public float rotatePercent = .3f;
	private Quaternion deltaRotation;
	public Vector3 currentAngle;
	// Use this for initialization
	void Start()
	{
	   
	}
	
	// Update is called once per frame
	void Update()
	{
		currentAngle = gameObject.transform.rotation.eulerAngles;
		if (rotated)
		{
			if(gameObject.transform.rotation.eulerAngles.z < 90f)
			{
				
				// At the default 0.3 the step is 27 degrees per second, so a full quarter turn
				// takes about 3.3 seconds.
				currentAngle.z += rotatePercent * 90f * Time.deltaTime;
				if (currentAngle.z > 90f)
				{
					currentAngle.z = 90f;
				}
				gameObject.transform.rotation = Quaternion.Euler(currentAngle);
			}
			
			
		}
		else if (!rotated)
		{
			if(gameObject.transform.rotation.eulerAngles.z > 0f)
			{
				currentAngle.z -= rotatePercent * 90f * Time.deltaTime;
				if (currentAngle.z < 0f)
				{
					currentAngle.z = 0f;
				}
				gameObject.transform.rotation = Quaternion.Euler(currentAngle);
			}
			
		}
	}
}
