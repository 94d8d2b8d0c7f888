/*
 * Alternates between steady and flickering phases that each last a random 1 to 3 seconds; while
 * flickering, the renderer is shown or hidden on alternate frames.
 */
using UnityEngine;

public class ActivateRendererFlicker : MonoBehaviour
{
	private float Duration;
	private float subDuration;
	private bool flickering;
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
		if (flickering)
		{
			gameObject.renderer.enabled = !gameObject.renderer.enabled;
		}
		
		if (count > Duration)
		{
			flickering =!flickering;
			// Re-running Start resets the timer and draws a new phase length.
			Start();
		}
		count += Time.deltaTime;
	}
}
