using UnityEngine;

public class AlwaysRender : MonoBehaviour
{
	
	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
		// Reapplied every frame so it draws above lower sorting orders.
		gameObject.renderer.sortingOrder = 1000;
	}
}
