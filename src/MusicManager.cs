/*
 * Switches the persistent MusicPlayer to newMusic when the scene wakes, unless a clip with that
 * name is already playing. It starts the new clip silent and raises the volume through FadeIn.
 * Other scripts can run FadeOut as a coroutine to lower the volume. Both fades use the player
 * found in Awake.
 */
using UnityEngine;
using System.Collections;

public class MusicManager : MonoBehaviour {

	// Use this for initialization
	public AudioClip newMusic;
	private MusicPlayer musicPlayer;
	private float fadeRate = 0.4f;
	
	void Awake()	
	{
		musicPlayer = FindObjectOfType<MusicPlayer>();
		// Both branches restart at volume 0, either when nothing is playing or when a clip with a
		// different name is playing. The same clip keeps playing untouched.
		if(musicPlayer != null && newMusic != null)
		{
			if(!musicPlayer.audio.isPlaying)
			{
				musicPlayer.audio.clip = newMusic;
				musicPlayer.audio.volume = 0;
				musicPlayer.audio.Play();
				StartCoroutine(FadeIn());
			}else if(musicPlayer.audio.clip == null || newMusic.name != musicPlayer.audio.clip.name)
			{
				Debug.Log ("fadeout " + musicPlayer.audio.isPlaying);
				musicPlayer.audio.clip = newMusic;
				musicPlayer.audio.volume = 0;
				musicPlayer.audio.Play();
				StartCoroutine(FadeIn());
			}
		}
	}
	
	public IEnumerator FadeIn()
	{
		while(musicPlayer.audio.volume < 0.67f)
		{
			// Each frame Lerp closes a fadeRate * deltaTime share of the gap, so the volume nears
			// 0.7 ever more slowly. Stopping at 0.67 and snapping to 0.7 lets the loop end.
			musicPlayer.audio.volume = Mathf.Lerp(musicPlayer.audio.volume, 0.7f, fadeRate * Time.deltaTime);
			yield return true;
		}
		Debug.Log("Audio volume is " + musicPlayer.audio.volume);
		musicPlayer.audio.volume = 0.7f;
	}
	
	public IEnumerator FadeOut()
	{
		// The loop ends at 0.1 and then snaps the volume to silence.
		while(musicPlayer.audio.volume > 0.1f)
		{
			musicPlayer.audio.volume = Mathf.Lerp(musicPlayer.audio.volume, 0.0f, fadeRate * Time.deltaTime);
			yield return true;
		}
		Debug.Log("Audio volume is " + musicPlayer.audio.volume);
		musicPlayer.audio.volume = 0.0f;
	}
	
	void Update () {
	}
}
