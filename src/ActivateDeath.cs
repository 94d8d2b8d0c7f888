using UnityEngine;

public class ActivateDeath : MonoBehaviour
{
	public bool Dead;
	// Use this for initialization
	void Start()
	{
	
	}
	
	// Update is called once per frame
	void Update()
	{
		if (Dead)
		{
			// Checked every frame, so setting Dead from anywhere removes the object.
			Destroy(this.gameObject);
		}
	}
}
