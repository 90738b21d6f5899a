/*
 * Plays the thunder clip once after timeToThunder seconds. After timeToWait seconds it makes the
 * camera's LevelTransition fade out at once.
 */
using UnityEngine;

public class WaitTransition : MonoBehaviour {

	// Use this for initialization
	public float timeToWait = 15.0f;
	public float timeToThunder = 14.5f;
	float startTime;
	public AudioClip thunder;
	bool playedThunder;

	void Start () {
		startTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		if(!playedThunder && Time.time - startTime > timeToThunder)
		{
			audio.PlayOneShot(thunder);
			playedThunder = true;
		}
		if(Time.time - startTime > timeToWait)
		{
			LevelTransition lt = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<LevelTransition>();
			// Stopping coroutines and zeroing the wait starts the fade immediately. Disabling
			// keeps this from repeating every frame.
			lt.StopAllCoroutines();
			lt.timeToWaitBeforeFadeOut = 0.0f;
			lt.NextLevel();
			enabled = false;
		}
	}
}
