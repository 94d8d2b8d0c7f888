/*
 * Fades the alpha of the second material on this object's renderer toward 0 while Healed is set
 * and back toward 1 while it is cleared, at fadePercent per second.
 */
using UnityEngine;

public class ActivateHeal : MonoBehaviour
{
	private Color alphaColor;
	public bool Healed;
	public float fadePercent = 0.1f;
	
	// Use this for initialization
	void Start()
	{
		alphaColor = Color.white;

	}
	
	// Update is called once per frame
	void Update()
	{
		if (Healed && alphaColor.a > 0)
		{
			alphaColor.a -= fadePercent * Time.deltaTime;
			this.gameObject.renderer.materials[1].color = alphaColor;
		}
		else if (!Healed && alphaColor.a < 1)
		{
			alphaColor.a += fadePercent * Time.deltaTime;
			this.gameObject.renderer.materials[1].color = alphaColor;
		}
	}
}
