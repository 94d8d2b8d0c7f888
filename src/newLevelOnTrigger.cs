/*
 * Once Activated is set, a collider entering this trigger starts a full-screen fade drawn in OnGUI
 * with texture t, and levelToLoad is loaded when the fade completes.
 */
using UnityEngine;

public class newLevelOnTrigger : MonoBehaviour
{

    public string levelToLoad;
    public bool Activated = false;

    //Fade variables
    public float curFade = 0.0f;
    public Color fadeColor = Color.white;
    public float fadeDuration = 5.0F;
    public Texture2D t;
    public bool runFade = false;
    public GameObject DestroyOnLoad;

    void OnTriggerEnter(Collider c)
    {
        // Entries while Activated is false are ignored, and no fade starts for them.
        if (Activated)
        {
            runFade = true;
        }
    }

    void OnGUI()
    {
        //Fade Out
        if (runFade)
        {
            // Alpha rises from 0 to 1 over fadeDuration seconds; with 5, it is 0.5 after 2.5
            // seconds.
            fadeColor.a = curFade / fadeDuration;
            GUI.color = fadeColor;
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), t);
            Debug.Log("Should be drawing fade");
            // OnGUI runs for several events a frame; time is added once, at the repaint.
            if (Event.current.type == EventType.Repaint)
            {
                curFade += Time.deltaTime;
            }

            if (curFade >= fadeDuration)
            {
                Application.LoadLevel(levelToLoad);
            }
        }
    }
}
