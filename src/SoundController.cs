using UnityEngine;
using System;

/// <summary>
/// Plays the commentary and the game's sounds and loads the scenes. It lives in the Preloader scene,
/// registers itself with CONTROLLER and is kept across scene loads.
/// </summary>
[Serializable]
public class SoundController : MonoBehaviour
{
	public AudioSource commentarySource;
	public AudioSource gameSource;
	
	protected void Awake()
	{
		CONTROLLER.sndController = this;
		DontDestroyOnLoad(gameObject);
		commentarySource = gameObject.AddComponent<AudioSource>();
		gameSource = gameObject.AddComponent<AudioSource>();
	}
	
	public void LoadNextScene(string sceneName)
	{
		Application.LoadLevel(sceneName);
	}
	
	/// <summary>
	/// A key is "Folder/Clip" under Commentary; a new line cuts off the one being spoken.
	/// </summary>
	public void PlayCommentarySnd(string key)
	{
		commentarySource.clip = (AudioClip)Resources.Load("Commentary/" + key, typeof(AudioClip));
		commentarySource.Play();
	}
	
	public void PlayGameSnd(string key)
	{
		gameSource.clip = (AudioClip)Resources.Load("Sounds/" + key, typeof(AudioClip));
		gameSource.Play();
	}
}
