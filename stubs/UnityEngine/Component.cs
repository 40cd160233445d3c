// Stand-in for UnityEngine.Component, Behaviour and MonoBehaviour: the script side of the life cycle
// (enabled, coroutines, Invoke family) and the component shortcuts scripts use.
using System;
using System.Collections;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject owner;
		internal bool awoken;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public bool CompareTag(string t) { return owner.tag == t; }

		public Component GetComponent(Type t) { return owner.GetComponent(t); }
		public T GetComponent<T>() { return owner.GetComponent<T>(); }
		public Component GetComponent(string type) { return owner.GetComponent(type); }
		public Component[] GetComponents(Type t) { return owner.GetComponents(t); }
		public T[] GetComponents<T>() { return owner.GetComponents<T>(); }
		public Component GetComponentInChildren(Type t) { return owner.GetComponentInChildren(t); }
		public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
		public Component[] GetComponentsInChildren(Type t, bool includeInactive = false) { return owner.GetComponentsInChildren(t, includeInactive); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return owner.GetComponentsInChildren<T>(includeInactive); }

		public void SendMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { owner.SendMessage(method, value, options); }
		public void SendMessage(string method, SendMessageOptions options) { owner.SendMessage(method, options); }
		public void BroadcastMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { owner.BroadcastMessage(method, value, options); }
		public void BroadcastMessage(string method, SendMessageOptions options) { owner.BroadcastMessage(method, options); }
		public void SendMessageUpwards(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { owner.SendMessageUpwards(method, value, options); }

		public Renderer renderer { get { return owner.renderer; } }
		public Collider collider { get { return owner.collider; } }
		public Rigidbody rigidbody { get { return owner.rigidbody; } }
		public AudioSource audio { get { return owner.audio; } }
		public Animation animation { get { return owner.animation; } }
		public ParticleSystem particleSystem { get { return owner.particleSystem; } }
		public Camera camera { get { return owner.camera; } }
		public GUIText guiText { get { return owner.guiText; } }
	}

	public class Behaviour : Component
	{
		internal bool enabledValue = true;
		public bool enabled
		{
			get { return enabledValue; }
			set
			{
				if (enabledValue == value) return;
				enabledValue = value;
				if (awoken && owner.live && this is MonoBehaviour) Host.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		public bool useGUILayout = true;

		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string method, object value = null) { return Host.StartCoroutine(this, (IEnumerator)Host.Invoke(this, method, value), method); }
		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }
		public void StopCoroutine(string method) { Host.StopCoroutines(this, method); }
		public void StopCoroutine(IEnumerator routine) { Host.StopCoroutines(this, routine); }
		public void StopCoroutine(Coroutine routine) { Host.StopCoroutines(this, routine); }
		public void StopAllCoroutines() { Host.StopCoroutines(this, null); }

		public void Invoke(string method, float time) { Host.AddInvoke(this, method, time, -1f); }
		public void InvokeRepeating(string method, float time, float repeatRate) { Host.AddInvoke(this, method, time, repeatRate); }
		public void CancelInvoke() { Host.CancelInvoke(this, null); }
		public void CancelInvoke(string method) { Host.CancelInvoke(this, method); }
		public bool IsInvoking() { return Host.IsInvoking(this, null); }
		public bool IsInvoking(string method) { return Host.IsInvoking(this, method); }

		public static void print(object message) { Debug.Log(message); }
	}
}
