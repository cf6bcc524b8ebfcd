using UnityEngine;

/// <summary>
/// Background music. One looped AudioSource, kept across scene loads, plays the clip each scene
/// hands over.
/// </summary>
public class SoundManager : MonoBehaviour {

	private static SoundManager _instance = null;
	private AudioSource _Audio;

	public static SoundManager getInstance{
		get {
			if (_instance == null) {
				GameObject singleTon = new GameObject("SoundManager");
				_instance = singleTon.AddComponent<SoundManager>();
			}
			return _instance;
		}
	}

	void Awake(){
		_instance = this;
		DontDestroyOnLoad (gameObject);
		_Audio = gameObject.AddComponent<AudioSource>();
		_Audio.loop = true;
	}

	public static void PlayBGM(AudioClip clip){
		getInstance._Audio.clip = clip;
		getInstance._Audio.Play ();
	}

	public static void SetMute(bool mute){
		getInstance._Audio.mute = mute;
	}
}
