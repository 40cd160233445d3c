// Stand-in for the SmoothMoves bone animation plugin: BoneAnimation holds the animation playing and the bone colours set and
// flashed; bones are neither animated nor drawn.
using System.Collections.Generic;
using UnityEngine;

namespace SmoothMoves
{
	public class BoneAnimation : MonoBehaviour
	{
		public string CurrentAnimation { get; private set; }
		public bool isPlaying { get; private set; }
		public readonly List<BoneColorChange> ColorChanges = new List<BoneColorChange>();

		public void Play() { isPlaying = true; }
		public void Play(string animationName) { CurrentAnimation = animationName; isPlaying = true; }
		public void CrossFade(string animationName) { Play(animationName); }

		public void SetBoneColor(string boneName, Color color, float blendWeight)
		{
			ColorChanges.Add(new BoneColorChange { bone = boneName, color = color, weight = blendWeight });
		}
		public void FlashBoneColor(string boneName, Color flashColor, float flashWeight, Color endColor, float endWeight, float duration, int times = 1, bool restore = true)
		{
			ColorChanges.Add(new BoneColorChange { bone = boneName, flash = true, flashColor = flashColor, flashWeight = flashWeight, color = endColor, weight = endWeight, duration = duration, times = times, restore = restore });
		}
	}

	// One SetBoneColor (flash false) or FlashBoneColor call, in the order made.
	public sealed class BoneColorChange
	{
		public string bone;
		public Color color;
		public float weight;
		public bool flash;
		public Color flashColor;
		public float flashWeight, duration;
		public int times;
		public bool restore;
	}
}
