/*
 * Runs the end scene. On start it hides the knight and the four credit texts by making them fully
 * transparent, saves the run's total time into the score list, and shows that time as minutes and
 * seconds. When WordKeys raises SentenceCompleted, a coroutine fades the items in one at a time. A
 * space press moves to the next level only after the last item has begun to appear.
 */
using UnityEngine;
using System.Collections;

public class GameEndScene : MonoBehaviour {

	GameObject knight;
	GameObject gameby;
	GameObject tree;
	GameObject highscore;
	GameObject spacebar;
	bool readyToQuit = false;

	// Use this for initialization
	void Start () {
		knight = GameObject.Find("Knight");
		gameby = GameObject.Find("Credits/GameBy");
		tree = GameObject.Find("Credits/Tree");
		highscore = GameObject.Find("Credits/highscore");
		spacebar = GameObject.Find("Credits/spacebar");
		// Alpha 0 hides each item until the fade-in coroutine tweens it to opaque white.
		knight.renderer.material.color = new Color(1,1,1,0);
		gameby.renderer.material.color = new Color(1,1,1,0);
		tree.renderer.material.color = new Color(1,1,1,0);
		highscore.renderer.material.color = new Color(1,1,1,0);
		spacebar.renderer.material.color = new Color(1,1,1,0);
		
		//read timer count
		float secs = JalmeTro.GameSingleton.Instance.Player.scoreTime;
		// The time is read first because saveTimeRecord stores the current Player and replaces it
		// with a fresh record whose scoreTime is zero.
		JalmeTro.GameSingleton.Instance.saveTimeRecord();
		// Example: 135.7 seconds gives min 2 and s 15 (135.7 - 120 = 15.7, floored), shown as
		// time: 2:15.
		int min = Mathf.FloorToInt(secs / 60);
		int s = Mathf.FloorToInt(secs - min * 60);
		string niceTime = string.Format("time: {0:0}:{1:00}",min,s);
		
		highscore.GetComponent<TextMesh>().text = niceTime;
		
		WordKeys wk = FindObjectOfType<WordKeys>();
		wk.SentenceCompleted += SentenceCompleted;
	}
	
	void SentenceCompleted()
	{
		StartCoroutine(FadeInKnightAndCredits());
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Space) && readyToQuit)
		{
			LevelTransition lt = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<LevelTransition>();
			// Cancelling LevelTransition's pending wait and zeroing it makes the fade out start at
			// once.
			lt.StopAllCoroutines();
			lt.timeToWaitBeforeFadeOut = 0.0f;
			lt.NextLevel();
		}
		
	}
	
	/// <summary>
	/// Each item starts 2.2 seconds after the one before, so the spacebar text and readyToQuit come
	/// about 11 seconds after the sentence ends.
	/// </summary>
	IEnumerator FadeInKnightAndCredits()
	{
		yield return new WaitForSeconds(2.2f);
		iTween.ColorTo(knight, new Color(1,1,1,1), 0.5f);
		yield return new WaitForSeconds(2.2f);
		iTween.ColorTo(highscore, new Color(1,1,1,1), 0.5f);
		yield return new WaitForSeconds(2.2f);
		iTween.ColorTo(gameby, new Color(1,1,1,1), 0.5f);
		yield return new WaitForSeconds(2.2f);
		iTween.ColorTo(tree, new Color(1,1,1,1), 0.5f);
		yield return new WaitForSeconds(2.2f);
		iTween.ColorTo(spacebar, new Color(1,1,1,1), 0.5f);
		readyToQuit = true;
	}
}
