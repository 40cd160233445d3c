// Stand-in for UnityEngine animation and particles: Animation (legacy clip player), AnimationClip, AnimationCurve
// and ParticleSystem. Nothing is sampled or drawn: players record what plays.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationClip : Object { }

	public class Animation : Behaviour
	{
		public AnimationClip clip;
		// Host-facing: names of the clips played, in order.
		public readonly List<string> Played = new List<string>();

		public bool Play()
		{
			if (clip == null) return false;
			Played.Add(clip.name);
			return true;
		}
	}

	// No keys can be set on this stand-in's curve, so it is flat at 0, as an empty curve is.
	[Serializable]
	public class AnimationCurve
	{
		public float Evaluate(float t) { return 0f; }
	}

	public class ParticleSystem : Component
	{
		bool? playing;
		public bool playOnAwake = true;
		public bool enableEmission = true;
		public float startSpeed = 5f;

		// Until a script plays or stops it, a system with playOnAwake is playing while its object is active.
		public bool isPlaying { get { return playing ?? (playOnAwake && gameObject.live); } }
		public void Play(bool withChildren = true) { foreach (ParticleSystem p in Family(withChildren)) p.playing = true; }
		public void Stop(bool withChildren = true) { foreach (ParticleSystem p in Family(withChildren)) p.playing = false; }
		// No particles are simulated, so there are none to remove.
		public void Clear(bool withChildren = true) { }

		IEnumerable<ParticleSystem> Family(bool withChildren) { return withChildren ? gameObject.GetComponentsInChildren<ParticleSystem>(true) : new[] { this }; }
	}
}
