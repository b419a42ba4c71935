// Stand-in for UnityEngine's AudioSource, AudioClip and AudioListener: nothing is heard. A source
// plays until Stop or, unless it loops, until its clip's length has passed.
// AudioClip.Create makes a silent clip of lengthSamples / frequency seconds.
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		public float length { get; private set; }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	public class AudioSource : Behaviour
	{
		float vol = 1;
		float played;
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public float volume { get { return vol; } set { vol = Mathf.Clamp01(value); } }
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = clip != null; played = 0; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) {}

		// Sound runs in real time, unaffected by Time.timeScale.
		internal override void EngineUpdate(float dt)
		{
			played += Engine.FrameTime;
			if (isPlaying && !loop && played >= clip.length) isPlaying = false;
		}

		// Plays the clip on a temporary "One shot audio" object, destroyed once the clip ends.
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1)
		{
			GameObject go = new GameObject("One shot audio");
			go.transform.position = position;
			AudioSource s = go.AddComponent<AudioSource>();
			s.clip = clip;
			s.volume = volume;
			s.Play();
			Object.Destroy(go, clip != null ? clip.length : 0);
		}
	}

	public class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1;
	}
}
