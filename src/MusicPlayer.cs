using UnityEngine;

public sealed class MusicPlayer : MonoBehaviour {

	// Use this for initialization
	//Singleton, just play the music continously throughout the 
	
	private static MusicPlayer instance = null;
	public bool isPlaying = false;
	public static MusicPlayer Instance {
		get { return instance; }
	}
	
	/// <summary>
	/// Persists across scene loads; each later Awake replaces the instance, and nothing here
	/// removes duplicates.
	/// </summary>
	void Awake()
	{
		instance = this;
		DontDestroyOnLoad(gameObject);
	}
}
