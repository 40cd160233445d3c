// Stand-in for UnityEngine audio: AudioClip, AudioSource, AudioListener and AudioHighPassFilter. Nothing is heard: sources hold
// their clip, volume and loop and know whether they are playing; PlayClipAtPoint is recorded.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		// Host-facing: every clip given to PlayClipAtPoint, in order.
		public static readonly List<AudioClip> PlayedAtPoint = new List<AudioClip>();

		bool? playing;
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool playOnAwake = true;

		// Until a script plays, stops or pauses it, a source with playOnAwake is playing its clip while it is active and enabled.
		public bool isPlaying { get { return playing ?? (playOnAwake && clip != null && enabled && gameObject.live); } }
		public void Play() { playing = clip != null; }
		public void Stop() { playing = false; }
		public void Pause() { playing = false; }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { if (clip != null) PlayedAtPoint.Add(clip); }
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1f;
	}

	public class AudioHighPassFilter : Behaviour
	{
		public float cutoffFrequency { get; set; } = 5000f;
		public float highpassResonaceQ { get; set; } = 1f;
	}
}
