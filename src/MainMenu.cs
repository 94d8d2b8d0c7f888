/*
 * Draws two optional 50-pixel image buttons in the top-left corner, start above exit, and logs a
 * message when either is clicked; each is drawn only when its texture is assigned.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
	
	public Texture StartButtonTexture;
    public Texture ExitButtonTexture;
	// Use this for initialization
	void Start()
	{
	
	}
	
	// Update is called once per frame
	void Update()
	{
	
	}
    void OnGUI()
    {
        if (StartButtonTexture)
        {
            if (GUI.Button(new Rect(10, 10, 50, 50), StartButtonTexture))
            {
                Debug.Log("Clicked the start button!");
            }
        }
        if (ExitButtonTexture)
        {
            // Exit sits 60 pixels lower, leaving a 10-pixel gap between the buttons.
            if (GUI.Button(new Rect(10, 70, 50, 50), ExitButtonTexture))
            {
                Debug.Log("Clicked the exit button!");
            }
        }

    }
}
