using UnityEngine;

public class FadeOutMusicOnEnd : MonoBehaviour {

	// Use this for initialization
	void Start () {
		WordKeys wk = GetComponent<WordKeys>();
		// Fades the music out once this object's sentence is typed; needs a WordKeys on the same
		// object and a MusicManager in the scene.
		wk.SentenceCompleted += delegate() {
			print ("test");
			// Ends a fade in still running, so the two fades don't pull the volume opposite ways.
			MusicManager musicManager = FindObjectOfType<MusicManager>();
			musicManager.StopAllCoroutines();
			StartCoroutine(musicManager.FadeOut());
		};
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
