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
	/// Persists across scene loads; a player that wakes while another persists removes its own
	/// object, so the first goes on playing and stays the instance.
	/// </summary>
	void Awake()
	{
		if(instance != null)
		{
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
	}
}
