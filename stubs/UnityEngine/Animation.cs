// Stand-in for UnityEngine animation and particles: Animation (legacy clip player), AnimationClip, AnimationCurve with Keyframe,
// and ParticleSystem. Nothing is sampled or drawn: players record what plays, which plays until stopped or replaced;
// AnimationCurve.Evaluate really interpolates.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationClip : Object { }

	public class Animation : Behaviour
	{
		public AnimationClip clip;
		readonly List<AnimationClip> clips = new List<AnimationClip>();
		string playing;
		// Host-facing: names of the clips played, in order.
		public readonly List<string> Played = new List<string>();

		public bool isPlaying { get { return playing != null; } }
		public bool IsPlaying(string name) { return playing == name; }
		public bool Play() { return clip != null && Start(clip.name); }
		public bool Play(string name) { return Start(name); }
		public void Stop() { playing = null; }
		public void AddClip(AnimationClip clip, string name) { clip.name = name; clips.Add(clip); }
		public AnimationClip GetClip(string name) { return clip != null && clip.name == name ? clip : clips.Find(c => c.name == name); }

		bool Start(string name)
		{
			if (GetClip(name) == null) return false;
			playing = name;
			Played.Add(name);
			return true;
		}
	}

	public struct Keyframe
	{
		public float time, value, inTangent, outTangent;
		public Keyframe(float time, float value) : this(time, value, 0f, 0f) { }
		public Keyframe(float time, float value, float inTangent, float outTangent)
		{
			this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent;
		}
	}

	[Serializable]
	public class AnimationCurve
	{
		Keyframe[] keyframes;
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
		public Keyframe[] keys
		{
			get { return (Keyframe[])keyframes.Clone(); }
			set { keyframes = (Keyframe[])(value ?? new Keyframe[0]).Clone(); Array.Sort(keyframes, (a, b) => a.time.CompareTo(b.time)); }
		}
		public int length { get { return keyframes.Length; } }

		public static AnimationCurve Linear(float t0, float v0, float t1, float v1)
		{
			float slope = t1 == t0 ? 0f : (v1 - v0) / (t1 - t0);
			return new AnimationCurve(new Keyframe(t0, v0, 0f, slope), new Keyframe(t1, v1, slope, 0f));
		}
		public static AnimationCurve EaseInOut(float t0, float v0, float t1, float v1) { return new AnimationCurve(new Keyframe(t0, v0), new Keyframe(t1, v1)); }

		// Outside the keys the curve holds the end values; between two keys it is the cubic Hermite of their values and tangents.
		public float Evaluate(float t)
		{
			int n = keyframes.Length;
			if (n == 0) return 0f;
			if (t <= keyframes[0].time) return keyframes[0].value;
			if (t >= keyframes[n - 1].time) return keyframes[n - 1].value;
			int i = 1;
			while (keyframes[i].time < t) i++;
			Keyframe a = keyframes[i - 1], b = keyframes[i];
			float dt = b.time - a.time;
			if (dt <= 0f) return b.value;
			float s = (t - a.time) / dt, s2 = s * s, s3 = s2 * s;
			return (2f * s3 - 3f * s2 + 1f) * a.value + (s3 - 2f * s2 + s) * dt * a.outTangent
				+ (-2f * s3 + 3f * s2) * b.value + (s3 - s2) * dt * b.inTangent;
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
