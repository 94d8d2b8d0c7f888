using UnityEngine;

public class clickMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// This needs a collider on this object; the click loads the scene named "test".
    /// </summary>
    void OnMouseDown()
    {
        Application.LoadLevel("test");
    }
}
