/*
 * Counts up elapsed time while count is true, shows the whole seconds left and spins the
 * background. Once timeToWait is passed it calls GameOver on the camera's LevelTransition.
 */
using UnityEngine;

public class GameTimer : MonoBehaviour {

	// Use this for initialization
	Transform bg;
	TextMesh text;

	public float timeToWait = 15.0f;
	public float rotationSpeed = 5.0f;
	float elapsed = 0;
	public bool count = true;

	public float getTimeElapsed()
	{
		return elapsed;
	}

	void Start () {
		bg = transform.FindChild("BG");
		text = transform.FindChild("Text").GetComponent<TextMesh>();
	}
	
	void FixedUpdate() {
		
		if(count)
			elapsed += Time.deltaTime;
		
		// Ceiling keeps the display at 1 through the last second: 14.2 of 15 elapsed shows 1.
		text.text = Mathf.CeilToInt(timeToWait - elapsed).ToString();
		
		if(elapsed > timeToWait)
		{
			LevelTransition lt = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<LevelTransition>();
			lt.GameOver();
			// Disabling stops FixedUpdate, so GameOver is called once.
			enabled = false;
		}
		
		bg.Rotate(new Vector3(0,0,rotationSpeed * Time.deltaTime));
	}
	
	
}
