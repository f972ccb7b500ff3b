using UnityEngine;
using System.Collections;

public class MusicManager : MonoBehaviour {
	private static MusicManager instance = null;
	
	public static MusicManager Instance {
		get {
			return instance;
		}
	}
	
	/// <summary>
	/// Only the first MusicManager lives on between scenes; any copy in a scene loaded later
	/// destroys itself.
	/// </summary>
	void Awake() {
		//if there is already an instance we destroy this component and gameobject
		if (instance != null && instance != this) {
			Destroy (this);
			Destroy (gameObject);
			return;
		}
		
		//Set instance on this component
		instance = this;
		//and keep it alive during all game, wherever scenes are changing !
		DontDestroyOnLoad (this);
		
		//Remember the original music volume
		volumeOrigin = GetComponent<AudioSource>().volume;
	}

	bool quitFadeout = false;
	float volumeOrigin;
	public void PlayMusic()
	{
		// Also stops a fade that is running: the coroutine checks this flag after each frame.
		quitFadeout = true;

		GetComponent<AudioSource>().enabled = true;
		GetComponent<AudioSource>().Play();
	}

	public void stopMusic()
	{
		GetComponent<AudioSource>().Stop();
	}

	/// <summary>
	/// Does nothing unless there is an AudioSource with a clip.
	/// </summary>
	public void FadeOutHomeMusic()
	{
		if(GetComponent<AudioSource>() != null && GetComponent<AudioSource>().clip != null)
		{
			quitFadeout = false;
			StartCoroutine (FadeOutHomeMusicCoroutine());
		}

	}

	IEnumerator FadeOutHomeMusicCoroutine()
	{
		if(GetComponent<AudioSource>() != null)
		{
			//Fadeout music from bowling to silence
			while (GetComponent<AudioSource>().volume > 0.01f)
			{
				// Each frame takes 1.5% off the volume, so 1.0 falls below 0.01 after about 305
				// frames.
				GetComponent<AudioSource>().volume = Mathf.Lerp (GetComponent<AudioSource>().volume, 0f, 0.015f);
				yield return 0;
				
				//Quit if PlayMusic() is called again
				if(quitFadeout)
				{
					// The flag stays set so every running fade stops; FadeOutHomeMusic clears it.
					// A stopped fade puts back the volume Awake kept.
					GetComponent<AudioSource>().volume = volumeOrigin;
					yield break;
				}
				
			}
			
			
			GetComponent<AudioSource>().Stop();
			// Restores the starting volume so the next PlayMusic is not silent.
			GetComponent<AudioSource>().volume = volumeOrigin;
		}


	}
	
}
