using UnityEngine;

/// <summary>
/// Plays the game's music and sounds. The first instance outlives its scene, so Game_Play uses the
/// one the menu made; copies in later scenes are dropped.
/// </summary>
public class SoundController : MonoBehaviour {

	public enum SoundType {
		MainMenu,
		StartFireOfficer,
		LevelComplete,
		Click
	}

	public static SoundController Instance;

	[Range(0, 1)]
	public float soundVolume = 1f;
	[Range(0, 1)]
	public float musicVolume = 1f;

	public AudioSource musicSource;
	public AudioSource soundSource;
	// One clip per SoundType, in the enum's order.
	public AudioClip[] clips;

	void Awake () {
		if (Instance == null) {
			Instance = this;
			DontDestroyOnLoad (gameObject);
		} else {
			Destroy (gameObject);
		}
	}

	public void PlayMusic (SoundType type) {
		musicSource.clip = clips[(int)type];
		musicSource.loop = true;
		musicSource.volume = musicVolume;
		musicSource.Play ();
	}

	public void PlaySound (SoundType type) {
		soundSource.volume = soundVolume;
		soundSource.PlayOneShot (clips[(int)type]);
	}
}
