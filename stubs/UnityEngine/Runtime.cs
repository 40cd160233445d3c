// Stand-in for UnityEngine's runtime services: Time, Application (Android; OpenURL and Quit are recorded, not performed),
// Debug, Resources (a missing asset is a blank placeholder named after its path), coroutine yield types and script attributes.
using System;
using System.Collections;

namespace UnityEngine
{
	public static class Time
	{
		static float unscaled;
		internal static bool inFixedStep;
		internal static float levelLoadTime;
		static float frameDelta;
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		public static float time { get; private set; }
		public static float fixedTime { get; internal set; }
		public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : frameDelta * timeScale; } }
		public static float unscaledDeltaTime { get { return frameDelta; } }
		public static float realtimeSinceStartup { get { return unscaled; } }
		public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }
		public static int frameCount { get; private set; }

		internal static void Advance(float seconds)
		{
			frameDelta = seconds;
			unscaled += seconds;
			time += seconds * timeScale;
			frameCount++;
		}
		internal static void ResetClock()
		{
			unscaled = 0; time = 0; fixedTime = 0; levelLoadTime = 0; frameDelta = 0; frameCount = 0;
			timeScale = 1f; fixedDeltaTime = 0.02f; inFixedStep = false;
		}
	}

	public enum RuntimePlatform { IPhonePlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; } = "";
		public static int targetFrameRate = -1;
		public static void LoadLevel(int index) { Host.RequestLoad(index); }
		public static void LoadLevel(string name) { Host.RequestLoad(name); }
		public static AsyncOperation LoadLevelAsync(int index) { return Host.RequestLoad(index); }
		public static void OpenURL(string url) { Host.OpenedURLs.Add(url); Debug.Log("[host] OpenURL " + url); }
		public static void Quit() { Host.Quitted = true; Debug.Log("[host] Quit"); }
	}

	public static class Debug
	{
		public static void Log(object message) { Write(message); }
		public static void LogWarning(object message) { Write("Warning: " + message); }
		public static void LogError(object message) { Write("Error: " + message); }
		static void Write(object message)
		{
			string line = message == null ? "Null" : message.ToString();
			Host.Log.Add(line);
			Host.Echo?.Invoke(line);
		}
	}

	public static class Resources
	{
		/// <summary>
		/// Unity returns null for a path with no asset. Here a blank object from Host.Prefab is
		/// made and cached under the path, so every later load returns that same object.
		/// </summary>
		public static Object Load(string path)
		{
			if (Host.Resources.TryGetValue(path, out Object found)) return found;
			GameObject blank = Host.Prefab(path);
			Host.Resources[path] = blank;
			return blank;
		}
		public static Object Load(string path, Type type)
		{
			// An object already cached under the path is returned whatever the requested type,
			// where Unity returns null for an asset that does not match the type.
			if (type == typeof(GameObject) || Host.Resources.ContainsKey(path)) return Load(path);
			Object blank = (Object)Activator.CreateInstance(type);
			blank.name = path;
			return Host.Resources[path] = blank;
		}
		/// <summary>
		/// Nothing is unloaded, unlike Unity; the operation is returned already finished.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true, progress = 1f }; }
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object wait;
		internal float resumeAt;
		internal int frame;
		internal bool done;
	}
	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
}
