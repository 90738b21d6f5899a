/*
 * Shows a dark grey instruction that starts transparent, fades in after five seconds, and fades
 * out for good when s is pressed.
 */
using UnityEngine;
using System.Collections;

public class KeyboardInstruction : MonoBehaviour
{
	// Use this for initialization
	void Start () {
		renderer.material.color = new Color(0.11f, 0.11f, 0.11f, 0.0f);
		StartCoroutine(WaitAndFadeIn());
	}
	
	IEnumerator WaitAndFadeIn()
	{
		yield return new WaitForSeconds(5);
		iTween.ColorTo(gameObject, new Color(0.11f, 0.11f, 0.11f, 1.0f), 1.5f);
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown("s"))
		{
			// A press before the five seconds end stops the fade-in, so the instruction never
			// appears. Alpha is then still 0, so the script stays enabled.
			StopAllCoroutines();
			if(renderer.material.color.a != 0)
			{
				iTween.ColorTo(gameObject, new Color(0.11f, 0.11f, 0.11f, 0.0f), 1.5f);
				enabled = false;
			}
		}
	}
}
