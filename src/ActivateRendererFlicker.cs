using UnityEngine;

public class ActivateRendererFlicker : MonoBehaviour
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
			// Toggles visibility every frame while flickering, so the flicker rate follows the
			// frame rate.
			gameObject.renderer.enabled = !gameObject.renderer.enabled;
		}
		
		if (count > Duration)
		{
			lightFlikering =!lightFlikering;
			Start();
		}
		count += Time.deltaTime;
	}
}
