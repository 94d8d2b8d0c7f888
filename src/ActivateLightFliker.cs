/*
 * Alternates between steady and flickering phases that each last a random 1 to 3 seconds; while
 * flickering, the light toggles on or off every frame.
 */
using UnityEngine;

public class ActivateLightFliker : MonoBehaviour
{
	private float Duration;
	private float subDuration;
	private bool lightFlikering;
	private float count;
	private float flikerCount;
	// Use this for initialization
	void Start()
	{
		Duration = Random.Range(1f, 3f);
		count = 0;
	}
	
	// Update is called once per frame
	void Update()
	{
		if (lightFlikering)
		{
			gameObject.light.enabled = !gameObject.light.enabled;
		}

		if (count > Duration)
		{
			lightFlikering =!lightFlikering;
			// Re-running Start resets the timer and draws a new phase length.
			Start();
		}
		count += Time.deltaTime;
	}
}
