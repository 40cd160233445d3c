// Stand-in for UnityEngine animation and particles: Animation (legacy clip player), AnimationClip, AnimationCurve
// with Keyframe, and ParticleSystem. Nothing is drawn: players record what plays; a curve interpolates its keys linearly.
using System;
using System.Collections.Generic;
using System.Linq;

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

	public struct Keyframe
	{
		public float time, value;
		public Keyframe(float time, float value) { this.time = time; this.value = value; }
	}

	// A scene gives the curve its keys. Evaluate holds the first key's value before it and the last key's after it,
	// and interpolates linearly between the two keys around t; an empty curve is 0.
	[Serializable]
	public class AnimationCurve
	{
		readonly Keyframe[] keys;
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys.OrderBy(k => k.time).ToArray(); }
		public float Evaluate(float t)
		{
			if (keys.Length == 0) return 0f;
			if (t <= keys[0].time) return keys[0].value;
			int i = 1;
			while (i < keys.Length && keys[i].time < t) i++;
			if (i == keys.Length) return keys[i - 1].value;
			Keyframe a = keys[i - 1], b = keys[i];
			return Mathf.Lerp(a.value, b.value, (t - a.time) / (b.time - a.time));
		}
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
