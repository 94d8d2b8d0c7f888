/*
 * Ramps this object's light intensity up to 1 while lit is true and down to 0 while it is false,
 * changing by percentChange per second and clamping at each end.
 */
using UnityEngine;

public class ActivateLight : MonoBehaviour
{
	public bool lit;
	public float percentChange = .3f;
	// Use this for initialization
	void Start()
	{
	
	}
	
	// Update is called once per frame
	void Update()
	{
		if (lit && gameObject.light.intensity < 1f)
		{
			gameObject.light.intensity += percentChange * Time.deltaTime;
			if (gameObject.light.intensity > 1f)
			{
				gameObject.light.intensity = 1f;
			}
		}
		else if (!lit && gameObject.light.intensity > 0f)
		{
			gameObject.light.intensity -= percentChange * Time.deltaTime;
			if (gameObject.light.intensity < 0f)
			{
				gameObject.light.intensity = 0f;
			}
		}
	}
}
