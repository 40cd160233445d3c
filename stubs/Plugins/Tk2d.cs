// Stand-in for 2D Toolkit (tk2dSprite, tk2dAnimatedSprite, tk2dSpriteAnimator, tk2dSpriteAnimation, tk2dTextMesh, tk2dSpriteSync,
// tk2dSpriteCollectionData, tk2dSystem): renderers that hold what the scripts set (sprite id and name, colour, clip playing, text);
// nothing is drawn or timed, so a clip never ends by itself and AnimationCompleted is never raised.
using System;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(MeshRenderer))]
public class tk2dSprite : MonoBehaviour
{
	public Color color { get; set; } = Color.white;
	public int spriteId { get; set; }
	public tk2dSpriteCollectionData Collection { get; private set; }
	public string spriteName { get { return Collection != null && spriteId >= 0 && spriteId < Collection.spriteNames.Count ? Collection.spriteNames[spriteId] : null; } }

	public bool SetSprite(tk2dSpriteCollectionData collection, string name)
	{
		Collection = collection;
		if (collection == null) return false;
		spriteId = collection.IdOf(name);
		return true;
	}
	public void Build() { }
}

// The older animated sprite: a sprite that also plays its clip.
public class tk2dAnimatedSprite : tk2dSprite
{
	public bool Playing { get; private set; }
	public bool Paused { get; private set; }
	public void Play() { Playing = true; Paused = false; }
	public void Pause() { Paused = true; }
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	public tk2dSpriteAnimation Library;
	public int DefaultClipId { get; set; }
	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;
	public tk2dSpriteAnimationClip CurrentClip { get; private set; }
	public bool Playing { get; private set; }

	// Plays the current clip, or the library's default one when none has played yet.
	public void Play()
	{
		if (CurrentClip == null && Library != null && Library.clips != null && DefaultClipId >= 0 && DefaultClipId < Library.clips.Length)
			CurrentClip = Library.clips[DefaultClipId];
		Playing = true;
	}
	// A clip the library lacks (or no library) is held by name, as the placeholder of the missing asset.
	public void Play(string name)
	{
		CurrentClip = (Library != null ? Library.Find(name) : null) ?? new tk2dSpriteAnimationClip { name = name };
		Playing = true;
	}
	public void Stop() { Playing = false; }
}

public class tk2dSpriteAnimation : UnityEngine.Object
{
	public tk2dSpriteAnimationClip[] clips = new tk2dSpriteAnimationClip[0];
	internal tk2dSpriteAnimationClip Find(string name) { return Array.Find(clips ?? new tk2dSpriteAnimationClip[0], c => c != null && c.name == name); }
}

[Serializable]
public class tk2dSpriteAnimationClip
{
	public string name = "";
}

[RequireComponent(typeof(MeshRenderer))]
public class tk2dTextMesh : MonoBehaviour
{
	public string text { get; set; } = "";
	// Rebuilds the mesh in 2D Toolkit; here the text set is already what is shown.
	public void Commit() { }
}

public class tk2dSpriteSync : MonoBehaviour
{
	public Color color { get; set; } = Color.white;
}

public class tk2dSpriteCollectionData : UnityEngine.Object
{
	public List<string> spriteNames = new List<string>();
	// A placeholder collection holds whatever sprite is asked of it, so a name it lacks is added.
	internal int IdOf(string name)
	{
		int id = spriteNames.IndexOf(name);
		if (id < 0) { spriteNames.Add(name); id = spriteNames.Count - 1; }
		return id;
	}
}

public static class tk2dSystem
{
	// Loaded as Resources.Load loads it: the registered asset, else a blank placeholder named after it.
	public static T LoadResourceByName<T>(string name) where T : UnityEngine.Object { return Resources.Load(name, typeof(T)) as T; }
}
