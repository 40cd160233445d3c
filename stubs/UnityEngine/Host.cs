// Stand-in for the Unity engine's player loop and the host program around it: registry of live objects, the life cycle
// (Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnGUI, OnDisable, OnDestroy), coroutines, Invoke, end-of-frame
// destruction and scene loading. Host is the only surface that is not Unity's: play/ and the tests build scenes, step frames and
// deliver the input and messages the engine would deliver.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Component> pendingAwake = new List<Component>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		static int deferDepth;
		internal static bool creatingAsset;
		static object pendingLevel;

		/// <summary>Scenes of the build, by index; a scene loaded by a name not listed here is added.</summary>
		public static readonly List<string> Scenes = new List<string>();
		/// <summary>What builds a scene's objects when it is loaded, by scene name.</summary>
		public static readonly Dictionary<string, Action> SceneBuilders = new Dictionary<string, Action>();
		/// <summary>Assets that Resources.Load finds, by path.</summary>
		public static readonly Dictionary<string, Object> Resources = new Dictionary<string, Object>();
		public static readonly List<string> Log = new List<string>();
		public static readonly List<string> LevelsLoaded = new List<string>();
		public static readonly List<string> OpenedURLs = new List<string>();
		public static bool Quitted;
		public static Action<string> Echo;
		/// <summary>Unscaled seconds each frame lasts.</summary>
		const float FrameSeconds = 1f / 60f;
		static int Frame;

		/// <summary>Clears every object, timer, input and message log, and points PlayerPrefs at the given file.</summary>
		public static void Reset(string playerPrefsFile = null)
		{
			foreach (GameObject go in objects) { go.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
			objects.Clear(); pendingAwake.Clear(); coroutines.Clear(); invokes.Clear(); destroyQueue.Clear();
			Scenes.Clear(); SceneBuilders.Clear(); Resources.Clear(); Log.Clear(); LevelsLoaded.Clear(); OpenedURLs.Clear();
			deferDepth = 0; pendingLevel = null; Quitted = false; Frame = 0;
			Time.ResetClock();
			Input.Clear();
			Screen.width = 1280; Screen.height = 720;
			Application.loadedLevel = 0; Application.loadedLevelName = "";
			AudioListener.volume = 1f;
			AudioSource.PlayedAtPoint.Clear(); AndroidJavaObject.Calls.Clear(); Social.Reports.Clear(); BillingStandIn.Reset();
			if (playerPrefsFile != null) PlayerPrefs.Open(playerPrefsFile);
		}

		/// <summary>Builds objects as a scene holds them: Awake and OnEnable run once all of them exist.</summary>
		public static void Build(Action build)
		{
			BeginDefer();
			try { build(); } finally { EndDefer(); }
		}

		/// <summary>Makes a prefab: an object that is not in the scene and runs nothing until instantiated.</summary>
		public static GameObject Prefab(string name, params Type[] types)
		{
			creatingAsset = true;
			try { return new GameObject(name, types); } finally { creatingAsset = false; }
		}

		public static void Step(int frames = 1) { for (int i = 0; i < frames; i++) RunFrame(); }
		public static void Run(float seconds) { Step(Mathf.CeilToInt(seconds / FrameSeconds)); }

		// ---- messages the engine delivers ----
		public static bool Send(GameObject go, string method, object value = null)
		{
			if (go == null || !go.activeInHierarchy || go.asset) return false;
			bool received = false;
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
			{
				if (b.destroyed) continue;
				MethodInfo m = Find(b.GetType(), method, value);
				if (m == null) continue;
				received = true;
				Run(b, m, value);
			}
			return received;
		}
		/// <summary>A trigger contact between go and other: go is sent OnTriggerEnter(other's collider), as the engine does
		/// when neither has a disabled collider.</summary>
		public static void TriggerEnter(GameObject go, GameObject other) { if (Touching(go, other)) Send(go, "OnTriggerEnter", ColliderOf(other)); }
		public static void TriggerStay(GameObject go, GameObject other) { if (Touching(go, other)) Send(go, "OnTriggerStay", ColliderOf(other)); }
		public static void TriggerExit(GameObject go, GameObject other) { Send(go, "OnTriggerExit", ColliderOf(other)); }
		/// <summary>A collision between go and other: go is sent OnCollisionEnter/Stay/Exit with a Collision of other.</summary>
		public static void CollisionEnter(GameObject go, GameObject other) { if (Touching(go, other)) Send(go, "OnCollisionEnter", new Collision(other)); }
		public static void CollisionStay(GameObject go, GameObject other) { if (Touching(go, other)) Send(go, "OnCollisionStay", new Collision(other)); }
		public static void CollisionExit(GameObject go, GameObject other) { Send(go, "OnCollisionExit", new Collision(other)); }
		/// <summary>
		/// An object without a collider is given a BoxCollider here so that a Collider can be
		/// passed, which the engine never does.
		/// </summary>
		static Collider ColliderOf(GameObject go) { return go.collider ?? go.AddComponent<BoxCollider>(); }
		static bool Touching(GameObject a, GameObject b)
		{
			// An object with no collider at all counts as touching, where the engine reports no
			// contact without colliders.
			return (a.collider == null || a.GetComponents<Collider>().Any(c => c.enabled)) && (b.collider == null || b.GetComponents<Collider>().Any(c => c.enabled));
		}
		public static void ControllerHit(GameObject go, GameObject other) { Send(go, "OnControllerColliderHit", new ControllerColliderHit(go.GetComponent<CharacterController>(), other)); }
		/// <summary>
		/// Sent without a Renderer or camera check, whereas the engine sends these only to objects
		/// with a Renderer as cameras start or stop seeing them.
		/// </summary>
		public static void Visible(GameObject go, bool visible) { Send(go, visible ? "OnBecameVisible" : "OnBecameInvisible"); }
		/// <summary>A tap on an object: pointer-click handlers, Button listeners and OnMouseDown/OnMouseUpAsButton, as the engine delivers them.</summary>
		public static void Click(GameObject go)
		{
			if (go == null || !go.activeInHierarchy) return;
			var data = new EventSystems.PointerEventData(null) { pointerPress = go };
			// Handlers are called with no EventSystem, raycaster or input module, and Button
			// listeners are invoked apart from them; in Unity a Button gets its click through the
			// event system.
			foreach (var h in go.components.OfType<EventSystems.IPointerClickHandler>().ToList()) h.OnPointerClick(data);
			foreach (UI.Button b in go.GetComponents<UI.Button>()) if (b.enabled && b.interactable) b.onClick.Invoke();
			// OnMouseDown and OnMouseUpAsButton are sent even to an object without a collider,
			// which the engine needs before it sends them.
			Send(go, "OnMouseDown");
			Send(go, "OnMouseUpAsButton");
		}

		// ---- life cycle ----
		internal static void Register(GameObject go) { if (!go.asset) objects.Add(go); }
		internal static IEnumerable<GameObject> Live() { return objects.Where(g => !g.destroyed).ToList(); }

		internal static void BeginDefer() { deferDepth++; }
		internal static void EndDefer()
		{
			if (--deferDepth > 0) return;
			List<Component> batch = pendingAwake.ToList();
			pendingAwake.Clear();
			foreach (Component c in batch) Awake(c);
		}

		internal static void Added(Component c)
		{
			if (c.owner.asset) return;
			if (deferDepth > 0) pendingAwake.Add(c);
			else Awake(c);
		}

		static void Awake(Component c)
		{
			if (c.awoken || c.destroyed || !c.owner.live) return;
			c.awoken = true;
			Call(c, "Awake");
			if (c is MonoBehaviour b && b.enabled && !b.destroyed && b.owner.live) Call(b, "OnEnable");
		}

		internal static void ChangeActive(GameObject go, Action change)
		{
			var before = GameObject.Tree(go).SelectMany(g => g.components).Where(c => c.owner.live).ToList();
			change();
			var after = GameObject.Tree(go).SelectMany(g => g.components).Where(c => c.owner.live).ToList();
			foreach (Component c in before.Except(after))
			{
				if (c.awoken && c is MonoBehaviour b && b.enabled) Call(b, "OnDisable");
				coroutines.RemoveAll(co => co.owner == c);
			}
			foreach (Component c in after.Except(before))
			{
				if (!c.awoken) Added(c);
				else if (c is MonoBehaviour b && b.enabled) Call(b, "OnEnable");
			}
		}

		static IEnumerable<MonoBehaviour> Running()
		{
			return objects.Where(g => !g.destroyed && g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>()
				.Where(b => b.awoken && b.enabled && !b.destroyed).ToList();
		}

		static bool Alive(MonoBehaviour b) { return !b.destroyed && b.enabled && b.owner.live; }

		static void RunFrame()
		{
			Frame++;
			Time.Advance(FrameSeconds);
			foreach (MonoBehaviour b in Running()) if (!b.started && Alive(b)) { b.started = true; Call(b, "Start"); }
			while (Time.fixedTime + Time.fixedDeltaTime <= Time.time)
			{
				Time.fixedTime += Time.fixedDeltaTime;
				Time.inFixedStep = true;
				try { foreach (MonoBehaviour b in Running()) if (b.started && Alive(b)) Call(b, "FixedUpdate"); }
				finally { Time.inFixedStep = false; }
			}
			foreach (MonoBehaviour b in Running()) if (b.started && Alive(b)) Call(b, "Update");
			RunInvokes();
			RunCoroutines(false);
			foreach (MonoBehaviour b in Running()) if (b.started && Alive(b)) Call(b, "LateUpdate");
			// OnGUI runs once a frame here; the engine calls it once for each GUI event, at least
			// a layout and a repaint pass.
			foreach (MonoBehaviour b in Running()) if (b.started && Alive(b)) Call(b, "OnGUI");
			RunCoroutines(true);
			RunDestroys();
			if (pendingLevel != null) LoadPending();
			Input.EndFrame();
			PlayerPrefs.Flush();
		}

		// ---- reflection ----
		static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
		static MethodInfo[] Methods(Type t, string name)
		{
			if (methods.TryGetValue((t, name), out MethodInfo[] found)) return found;
			var list = new List<MethodInfo>();
			for (Type k = t; k != null && k != typeof(MonoBehaviour); k = k.BaseType)
				list.AddRange(k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1 && !list.Any(x => x.GetBaseDefinition() == m.GetBaseDefinition())));
			return methods[(t, name)] = list.ToArray();
		}
		static MethodInfo Find(Type t, string name, object value)
		{
			MethodInfo[] ms = Methods(t, name);
			return ms.FirstOrDefault(m => m.GetParameters().Length == 1 && (value == null ? !m.GetParameters()[0].ParameterType.IsValueType : m.GetParameters()[0].ParameterType.IsInstanceOfType(value)))
				?? ms.FirstOrDefault(m => m.GetParameters().Length == 0)
				?? ms.FirstOrDefault(m => value != null && m.GetParameters()[0].ParameterType.IsValueType && Convertible(value, m.GetParameters()[0].ParameterType));
		}
		static bool Convertible(object v, Type t) { return v is IConvertible && (t.IsPrimitive || t.IsEnum); }

		internal static void Call(Component c, string name, object value = null)
		{
			if (!(c is MonoBehaviour b)) return;
			MethodInfo m = Find(b.GetType(), name, value);
			if (m != null) Run(b, m, value);
		}

		static void Run(MonoBehaviour b, MethodInfo m, object value)
		{
			if (Execute(b, m, value) is IEnumerator routine) StartCoroutine(b, routine);
		}
		static object Execute(MonoBehaviour b, MethodInfo m, object value)
		{
			object[] args = m.GetParameters().Length == 0 ? null : new[] { Arg(value, m.GetParameters()[0].ParameterType) };
			// An exception thrown by a script comes out of Step with its own stack trace; the
			// engine logs it and goes on with the other scripts.
			try { return m.Invoke(b, args); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
		}
		static object Arg(object v, Type t)
		{
			if (v == null) return t.IsValueType ? Activator.CreateInstance(t) : null;
			if (t.IsInstanceOfType(v)) return v;
			return t.IsEnum ? Enum.ToObject(t, v) : Convert.ChangeType(v, t);
		}

		internal static object Invoke(MonoBehaviour b, string name, object value)
		{
			MethodInfo m = Find(b.GetType(), name, value);
			if (m == null) throw new MissingMethodException(b.GetType().Name, name);
			return Execute(b, m, value);
		}

		internal static Type FindType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				foreach (Type t in SafeTypes(a)) if (t.Name == name && typeof(Component).IsAssignableFrom(t)) return t;
			throw new ArgumentException("No component class named " + name);
		}
		static Type[] SafeTypes(Assembly a) { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } }

		// ---- coroutines ----
		internal static Coroutine StartCoroutine(MonoBehaviour b, IEnumerator routine)
		{
			var co = new Coroutine { owner = b, routine = routine };
			if (b.destroyed || !b.owner.live) { co.done = true; return co; }
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		static void Advance(Coroutine co)
		{
			co.frame = Frame;
			co.wait = null;
			bool more;
			try { more = co.routine.MoveNext(); }
			catch { co.done = true; coroutines.Remove(co); throw; }
			if (!more) { co.done = true; coroutines.Remove(co); return; }
			object y = co.routine.Current;
			if (y is IEnumerator nested) y = StartCoroutine(co.owner, nested);
			co.wait = y;
			if (y is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
		}

		static bool Ready(Coroutine co, bool endOfFrame)
		{
			object w = co.wait;
			if (w is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame || co.frame == Frame) return false;
			if (w is WaitForSeconds) return Time.time >= co.resumeAt;
			if (w is Coroutine c) return c.done;
			if (w is AsyncOperation op) return op.isDone;
			return true;
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToList())
			{
				if (co.done || !coroutines.Contains(co)) continue;
				if (co.owner.destroyed || !co.owner.owner.live) { coroutines.Remove(co); continue; }
				if (Ready(co, endOfFrame)) Advance(co);
			}
		}

		internal static void StopCoroutine(MonoBehaviour b, IEnumerator routine)
		{
			foreach (Coroutine co in coroutines.Where(c => c.owner == b && c.routine == routine).ToList())
			{
				co.done = true;
				coroutines.Remove(co);
			}
		}

		// ---- Invoke ----
		class Invocation { public MonoBehaviour owner; public string method; public float time, repeat; }

		internal static void AddInvoke(MonoBehaviour b, string method, float delay, float repeat)
		{
			invokes.Add(new Invocation { owner = b, method = method, time = Time.time + delay, repeat = repeat });
		}
		internal static void CancelInvoke(MonoBehaviour b, string method) { invokes.RemoveAll(i => i.owner == b && i.method == method); }
		internal static bool IsInvoking(MonoBehaviour b, string method) { return invokes.Any(i => i.owner == b && i.method == method); }

		static void RunInvokes()
		{
			foreach (Invocation i in invokes.OrderBy(x => x.time).ToList())
			{
				if (!invokes.Contains(i) || Time.time < i.time) continue;
				if (i.owner.destroyed) { invokes.Remove(i); continue; }
				if (i.repeat > 0) i.time += i.repeat; else invokes.Remove(i);
				if (i.owner.owner.live || i.repeat <= 0) Invoke(i.owner, i.method, null);
			}
		}

		// ---- destruction ----
		internal static void ScheduleDestroy(Object o, float delay) { destroyQueue.Add(new KeyValuePair<Object, float>(o, Time.time + delay)); }

		static void RunDestroys()
		{
			foreach (var entry in destroyQueue.ToList())
			{
				if (Time.time < entry.Value) continue;
				destroyQueue.Remove(entry);
				if (entry.Key) DestroyNow(entry.Key);
			}
		}

		internal static void DestroyNow(Object o)
		{
			if (o is GameObject go)
			{
				var tree = GameObject.Tree(go).ToList();
				foreach (GameObject g in tree) foreach (Component c in g.components.ToList()) Teardown(c);
				foreach (GameObject g in tree) { g.destroyed = true; objects.Remove(g); }
				go.transform.SetParentRaw(null);
			}
			else if (o is Transform t) DestroyNow(t.gameObject);
			else if (o is Component c)
			{
				Teardown(c);
				c.owner.components.Remove(c);
			}
			else o.destroyed = true;
		}

		static void Teardown(Component c)
		{
			if (c.destroyed) return;
			if (c.awoken && c is MonoBehaviour b)
			{
				if (b.enabled && b.owner.live) Call(b, "OnDisable");
				Call(b, "OnDestroy");
			}
			c.destroyed = true;
			coroutines.RemoveAll(co => co.owner == c);
			invokes.RemoveAll(i => i.owner == c);
		}

		// ---- scenes ----
		internal static AsyncOperation RequestLoad(object level)
		{
			pendingLevel = level;
			return pendingOperation = new AsyncOperation();
		}
		static AsyncOperation pendingOperation;

		static void LoadPending()
		{
			object level = pendingLevel;
			pendingLevel = null;
			int index;
			string name;
			if (level is int i)
			{
				index = i;
				// An index past the listed scenes still loads, with its digits as the name; the
				// engine refuses a scene index that is not in the build.
				name = i < Scenes.Count ? Scenes[i] : i.ToString();
			}
			else
			{
				name = (string)level;
				index = Scenes.IndexOf(name);
				// A name that is not listed is added as a new scene and loaded, where the engine
				// refuses a scene missing from the build settings.
				if (index < 0) { Scenes.Add(name); index = Scenes.Count - 1; }
			}
			foreach (GameObject go in objects.Where(g => g.transform.parent == null && !g.keep && !g.destroyed).ToList()) DestroyNow(go);
			Application.loadedLevel = index;
			Application.loadedLevelName = name;
			Time.levelLoadTime = Time.time;
			LevelsLoaded.Add(name);
			Debug.Log("[host] level loaded: " + name + " (" + index + ")");
			if (SceneBuilders.TryGetValue(name, out Action build)) Build(build);
			foreach (GameObject go in Live()) Send(go, "OnLevelWasLoaded", index);
			pendingOperation.isDone = true;
			pendingOperation.progress = 1f;
		}
	}
}
