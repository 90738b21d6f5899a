/*
 * Draws a full-screen tinted texture in OnGUI. The texture fades from opaque to clear when the
 * scene starts and from clear to opaque before loading nextLevel. NextLevel first adds the level's
 * time to GameSingleton and stops the GameTimer, then waits timeToWaitBeforeFadeOut seconds.
 * GameOver switches the target to gameOverLevel and fades out at once. At start it can also hide
 * the WordKeys and GameTimer objects for timeBeforeShowingMessage seconds.
 */
using UnityEngine;
using System.Collections;

public class LevelTransition : MonoBehaviour {

	// Use this for initialization
	public string gameOverLevel  = "0-GameOver";
	public string nextLevel  = "1-Title";
	public float fadeSpeed = 0.4f;
	int drawDepth = -1000;
	int fadeDir = -1;
	public Color fadeOutColor = new Color(0,0,0,1);
	public Color fadeInColor = new Color (0,0,0,1);

	public bool showFullString = false;
	
	public float timeBeforeShowingMessage = 4.0f;
	public float timeToWaitBeforeFadeOut = 6.0f;
	
	bool isFading;
	
	Texture2D fadeTexture;
	Color fadeColor;
	
	void Start()
	{
		// A 1x1 white texture tinted by GUI.color serves as an overlay of any colour.
		fadeTexture = new Texture2D(1,1);
		fadeTexture.SetPixel(0,0,new Color(1,1,1));
		fadeTexture.Apply();
		FadeIn();
		if (timeBeforeShowingMessage > 0)
			StartCoroutine(HideMessageAndShowAfterTime());
	}
	
	IEnumerator HideMessageAndShowAfterTime()
	{
		// FindObjectOfType only finds active objects, so the references are taken before
		// deactivating and kept for reactivation.
		WordKeys wordKeys = FindObjectOfType<WordKeys>();
		wordKeys.gameObject.SetActive(false);
		GameTimer timer = FindObjectOfType<GameTimer>();
		if(timer != null)
			timer.gameObject.SetActive(false);
		
		yield return new WaitForSeconds(timeBeforeShowingMessage);
		wordKeys.gameObject.SetActive(true);
		if(timer != null)
			timer.gameObject.SetActive(true);
	}
	
	public void NextLevel()
	{
		StartCoroutine(WaitAndFadeOut());
	}
	
	IEnumerator WaitAndFadeOut()
	{
		//pass in level and how long it took to beat it
		GameTimer gt = FindObjectOfType<GameTimer>();
		if(gt != null)
		{
			// Stopping the count freezes the timer during the wait. With no timer, zero is added
			// instead.
			JalmeTro.GameSingleton.Instance.passLevel(Application.loadedLevelName, gt.getTimeElapsed());
			gt.count = false;
		}
		else
			JalmeTro.GameSingleton.Instance.passLevel(Application.loadedLevelName, 0);
		
		yield return new WaitForSeconds(timeToWaitBeforeFadeOut);
		FadeOut();
	}
	
	public void GameOver()
	{
		nextLevel = gameOverLevel;
		FadeOut();
	}

	/// <summary>
	/// Call this function to make image fade in (opacity increased)
	/// </summary>
	private void FadeIn() {
		fadeColor = fadeInColor;
		fadeDir = -1;
		isFading = true;
	}
	
	/// <summary>
	/// Call this function to make image fade out (opacity reduced)
	/// </summary>
	private void FadeOut() {
		fadeColor = fadeOutColor;
		fadeColor.a = 0;
		fadeDir = 1;
		isFading = true;
	}
	
	void Update()
	{
		if(JalmeTro.GameSingleton.Instance.DEBUG_TESTING && Input.GetKeyDown(KeyCode.Space))
			NextLevel();
		
		if(isFading)
		{
			// Example: at fadeSpeed 0.4 a full fade takes 1 / 0.4 = 2.5 seconds.
			fadeColor.a += fadeDir * fadeSpeed * Time.deltaTime;
			fadeColor.a = Mathf.Clamp01(fadeColor.a);
			// Exact comparisons hold because alpha is clamped to 0 and 1 just above.
			if(fadeColor.a == 0 && fadeDir == -1)
			{
				isFading = false;
			}else if(fadeColor.a == 1 && fadeDir == 1)
			{
				isFading = false;
				// The overlay stays opaque while the new scene loads.
				Application.LoadLevel (nextLevel);
			}
		}
	}
	
	void OnGUI()
	{
		// Alpha above zero keeps the opaque overlay drawn after a fade out ends.
		if(isFading || fadeColor.a > 0)
		{
			GUI.color = fadeColor;
			GUI.depth = drawDepth;
			GUI.DrawTexture(new Rect(0,0, Screen.width, Screen.height), fadeTexture);
		}
	}
}
