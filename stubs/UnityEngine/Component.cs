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

		public T GetComponent<T>() { return owner.GetComponent<T>(); }
		public Component GetComponent(string type) { return owner.GetComponent(type); }
		public T[] GetComponents<T>() { return owner.GetComponents<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return owner.GetComponentsInChildren<T>(includeInactive); }

		public void SendMessage(string method, SendMessageOptions options) { owner.SendMessage(method, options); }

		public Renderer renderer { get { return owner.renderer; } }
		public Collider collider { get { return owner.collider; } }
		public Rigidbody rigidbody { get { return owner.rigidbody; } }
		public AudioSource audio { get { return owner.audio; } }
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

		/// <summary>
		/// For a destroyed behaviour or an inactive object, Host hands back a Coroutine that is
		/// already finished and logs nothing, where Unity logs an error and returns null.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine); }
		public void StopCoroutine(IEnumerator routine) { Host.StopCoroutine(this, routine); }

		public void InvokeRepeating(string method, float time, float repeatRate) { Host.AddInvoke(this, method, time, repeatRate); }
		public void CancelInvoke(string method) { Host.CancelInvoke(this, method); }
		public bool IsInvoking(string method) { return Host.IsInvoking(this, method); }
	}
}
