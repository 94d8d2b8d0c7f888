/*
 * HealTag marks each object that carried affectedTag at Start as healed through its ActivateHeal
 * component.
 */
using UnityEngine;

public class cmdHealRoom : MonoBehaviour {

    public string affectedTag;

    public GameObject player;
    private float distance;
    private bool activated;
    private GameObject[] changingObjects;

    void Start() {
        changingObjects = GameObject.FindGameObjectsWithTag(affectedTag);
    }

    // Update is called once per frame
    void Update() {
      
    }

    void OnMouseOver() { 
    }

    public void HealTag()
    {
        foreach (GameObject o in changingObjects)
        {
            // An object without ActivateHeal makes this access throw, and the catch skips it so
            // the remaining objects are still healed.
            try
            {
                ActivateHeal activateHeal = o.GetComponent<ActivateHeal>();
                activateHeal.Healed = true;
            }
            catch (System.Exception)
            {
                continue;
            }
        }
    }
}
