/*
 * Resets the player's score time, waits waitTime seconds, then sends NextLevel to this object's
 * components.
 */
using UnityEngine;
using System.Collections;

public class GameOverScene : MonoBehaviour {
	public float waitTime = 2.0f;

	// Use this for initialization
	void Start () {
		StartCoroutine(WaitAndFadeToTitle());
		JalmeTro.GameSingleton.Instance.stopPlaytime();
	}
	
	IEnumerator WaitAndFadeToTitle()
	{
		yield return new WaitForSeconds(waitTime);
		SendMessage("NextLevel");		
	}
}
