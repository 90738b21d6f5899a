/*
 * Turns the object's text into a typing sequence. Each space-separated word is paired with a child
 * key object named by its 1-based position, and that key's text gives the key to press. All keys
 * start hidden except the first, which shows half-transparent. Each correct press appends the
 * word, makes that key solid and reveals the next key. After the last word it calls NextLevel on
 * the camera's LevelTransition and then raises SentenceCompleted.
 */
using UnityEngine;
using System.Collections;

public class WordKeys : MonoBehaviour {

	// Use this for initialization
	private TextMesh textMesh;
	private string[] words;
	private string[] keys;
	private float[] alphas;
	private int currentKey = 0;
	public bool fadeFirstLetter = true;

	public delegate void OnSentenceCompletedDelegate();
	/// <summary>
	/// Raised once, after the transition starts, for scripts that react to the finished sentence.
	/// </summary>
	public event OnSentenceCompletedDelegate SentenceCompleted;

	void OnKeyMatch()
	{
		textMesh.text += words[currentKey] + " ";
		EnableKeyMesh (currentKey, true, true, 0.6f);
		// The bound check keeps the last key from revealing a key past the end.
		if(currentKey + 1 < keys.Length)
			EnableKeyMesh (currentKey + 1, false, true, 0.6f);
	}

	void OnSentenceCompleted()
	{
		LevelTransition lt = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<LevelTransition>();
	    lt.NextLevel();
		if (SentenceCompleted != null)
			SentenceCompleted.Invoke();
	}

	string GetKeyText(int index)
	{
		// Word index 0 maps to child "1", and lower-casing gives the key names Input.GetKeyDown
		// takes.
		Transform key = transform.FindChild("" + (index + 1));
		TextMesh text = key.FindChild("Text").GetComponent<TextMesh>();
		return text.text.ToLower();
	}
	
	void EnableKeyMesh(int index, bool enabled, bool visible, float time = 0.6f)
	{
		Transform key = transform.FindChild("" + (index + 1));
		Renderer text = key.FindChild("Text").renderer;
		Renderer bg = key.FindChild("BG").renderer;
		
		if(time == 0)
		{
			// Alpha is 1 when visible and enabled, 0.5 when visible but not enabled, and 0 when
			// hidden.
			text.material.color = new Color(1,1,1, visible == true ? enabled == true ? 1 : .5f : 0);
			bg.material.color = new Color(1,1,1, visible == true ? enabled == true ? 1 : .5f : 0);
		}else{
			iTween.ColorTo(text.gameObject,new Color(1,1,1, visible == true ? enabled == true ? 1 : .5f : 0), time);
			iTween.ColorTo(bg.gameObject,new Color(1,1,1, visible == true ? enabled == true ? 1 : .5f : 0), time);
			
			// A key waiting to be pressed pulses between scale 1 and 1.2 every 0.9 seconds. A
			// pressed key has its scale tween stopped and shrinks back to 1 in 0.5 seconds.
			if(!enabled)
			{
				Hashtable hash = new Hashtable();
				hash.Add("scale",new Vector3(1.2f,1.2f,1.2f));
				hash.Add("time",0.9f);
				hash.Add("looptype",iTween.LoopType.pingPong);
				hash.Add("easetype",iTween.EaseType.linear);
				iTween.ScaleTo(key.gameObject,hash);
			}else{	//stop tween and reset size
				iTween.Stop(key.gameObject);
				iTween.ScaleTo(key.gameObject,new Vector3(1,1,1), 0.5f);
			}
		}
	}
	
	void Start () {
		textMesh = GetComponent<TextMesh>();		// Get Text mesh for the sentence we're going for
		words = textMesh.text.Split(' ');			// Split it into words based off of spaces
		textMesh.text = string.Empty;				// Reset sentence (to be built later)
		textMesh.richText = true;					// Make sure it's rich text
		// Each word needs a matching child key, since keys and alphas are sized to the word count.
		keys = new string[words.Length];
		alphas = new float [words.Length];
		for(int i = 0; i < words.Length; i++)
		{
			alphas[i] = 0;
			keys[i] = GetKeyText(i);
			EnableKeyMesh(i, false, false, 0);
			if(i == 0)
				EnableKeyMesh(i, false, true, fadeFirstLetter ? 0.6f : 0);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// The currentKey check ignores input after the sentence is done, so completion fires only
		// once.
		if(currentKey < keys.Length && Input.GetKeyDown(keys[currentKey]))
		{
			OnKeyMatch();
			currentKey++;
			if(currentKey == keys.Length)
			{
				OnSentenceCompleted();
			}
		}
	}
	
}
