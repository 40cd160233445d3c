using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The stand-in engine is one process-wide world: tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	/// <summary>Each test starts a fresh world with its own PlayerPrefs file.</summary>
	public abstract class GameTest : IDisposable
	{
		protected readonly string PrefsFile = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N") + ".json");

		protected GameTest()
		{
			Host.Reset(PrefsFile);
			ResetGameStatics();
		}

		/// <summary>The game's static state starts as in a new process (singleton flags, pools).</summary>
		protected static void ResetGameStatics()
		{
			foreach (Type t in typeof(BorrarPlayerPref).Assembly.GetTypes())
			{
				if (t.ContainsGenericParameters || t.Name.StartsWith("<")) continue;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
				t.TypeInitializer?.Invoke(null, null);
			}
		}
		public void Dispose() { Host.Reset(); File.Delete(PrefsFile); }

		/// <summary>An object as a scene holds it, with a tag and components.</summary>
		protected static GameObject Obj(string name, string tag, params Type[] components)
		{
			var go = new GameObject(name);
			if (tag != null) go.tag = tag;
			foreach (Type t in components) go.AddComponent(t);
			return go;
		}

		protected static T Add<T>(string name, string tag = null) where T : Component { return Obj(name, tag).AddComponent<T>(); }

		protected static void Tap(float x, float y, int frames = 1)
		{
			Input.SetTouches(new Touch { position = new Vector2(x, y), phase = TouchPhase.Began });
			Host.Step(frames);
			Input.SetTouches();
		}
	}
}
