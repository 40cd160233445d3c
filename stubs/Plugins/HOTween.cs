// Stand-in for the HOTween plugin (Holoville.HOTween): a working replacement written from the game's calls. HOTween.To tweens
// named float or Vector3 fields or properties of any object to end values, driven each frame by one hidden runner object.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
	/// <summary>
	/// HOTween also has LateUpdate and FixedUpdate update types. This stub has only these two.
	/// </summary>
	public enum UpdateType { Update, TimeScaleIndependentUpdate }

	public class TweenParms
	{
		internal readonly List<KeyValuePair<string, object>> props = new List<KeyValuePair<string, object>>();
		internal Holoville.HOTween.UpdateType updateType = Holoville.HOTween.UpdateType.Update;

		public TweenParms Prop(string propertyName, object endValue)
		{
			props.Add(new KeyValuePair<string, object>(propertyName, endValue));
			return this;
		}

		public TweenParms UpdateType(UpdateType type)
		{
			updateType = type;
			return this;
		}
	}

	public class HOTween
	{
		static Core.TweenRunner runner;

		public static Tweener To(object target, float duration, TweenParms parms)
		{
			var tween = new Tweener(target, duration, parms);
			if (runner == null)
			{
				var go = new GameObject("HOTween");
				runner = go.AddComponent<Core.TweenRunner>();
				UnityEngine.Object.DontDestroyOnLoad(go);
			}
			runner.Add(tween);
			return tween;
		}
	}

	public class Tweener : Core.ABSTweenComponent
	{
		class Property
		{
			public string name;
			public FieldInfo fieldInfo;
			public PropertyInfo propertyInfo;
			public object from, to;
			public Type ValueType() { return fieldInfo != null ? fieldInfo.FieldType : propertyInfo.PropertyType; }
			public object Get(object target) { return fieldInfo != null ? fieldInfo.GetValue(target) : propertyInfo.GetValue(target); }
			public void Set(object target, object value) { if (fieldInfo != null) fieldInfo.SetValue(target, value); else propertyInfo.SetValue(target, value); }
		}

		internal readonly object target;
		internal readonly UpdateType updateType;
		readonly float duration;
		readonly List<Property> properties = new List<Property>();
		float elapsed;
		bool started;

		internal Tweener(object target, float duration, TweenParms parms)
		{
			this.target = target;
			this.duration = duration;
			updateType = parms.updateType;
			foreach (var prop in parms.props)
			{
				const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
				var p = new Property { name = prop.Key, fieldInfo = target?.GetType().GetField(prop.Key, flags) };
				if (p.fieldInfo == null) p.propertyInfo = target?.GetType().GetProperty(prop.Key, flags);
				if (p.fieldInfo == null && (p.propertyInfo == null || !p.propertyInfo.CanRead || !p.propertyInfo.CanWrite))
				{
					Debug.LogWarning("HOTween: " + target + " has no field or property " + prop.Key + " to tween");
					continue;
				}
				p.to = Convert(prop.Value, p.ValueType());
				properties.Add(p);
			}
		}

		internal bool Targets(object o, string name) { return ReferenceEquals(target, o) && properties.Exists(p => p.name == name); }
		internal void Release(string name) { properties.RemoveAll(p => p.name == name); }
		internal IEnumerable<string> Names() { foreach (Property p in properties) yield return p.name; }

		// Advances the tween; false once it is over (completed, killed, or its object destroyed).
		internal bool Step(float dt)
		{
			if (killed || isComplete) return false;
			if (target == null || (target is UnityEngine.Object o && o == null)) { killed = true; return false; }
			if (!started)
			{
				started = true;
				foreach (Property p in properties) p.from = p.Get(target);
			}
			elapsed += dt;
			float t = duration > 0f ? Math.Min(1f, elapsed / duration) : 1f;
			float e = t * (2f - t);
			foreach (Property p in properties) p.Set(target, t >= 1f ? p.to : Interpolate(p.from, p.to, e));
			if (t >= 1f) isComplete = true;
			return !isComplete;
		}

		static object Convert(object value, Type type)
		{
			if (value == null || type.IsInstanceOfType(value)) return value;
			if (value is IConvertible && (type.IsPrimitive || type == typeof(decimal))) return System.Convert.ChangeType(value, type);
			throw new ArgumentException("HOTween: can't tween a " + type.Name + " to a " + value.GetType().Name);
		}

		/// <summary>
		/// Only float and Vector3 values move along the curve. A field of any other type, such as
		/// Color, keeps its start value and jumps to the end value on the last step, whereas
		/// HOTween itself eases such types too.
		/// </summary>
		static object Interpolate(object a, object b, float e)
		{
			switch (b)
			{
				case float f: return (float)a + (f - (float)a) * e;
				case Vector3 v3: return (Vector3)a + (v3 - (Vector3)a) * e;
			}
			return e >= 1f ? b : a;
		}
	}
}

namespace Holoville.HOTween.Core
{
	public abstract class ABSTweenComponent
	{
		internal bool killed;
		public bool isComplete { get; internal set; }
	}

	// The hidden object that drives every tween in Update, on scaled or unscaled time.
	// A newer tween of a property takes it over from any older tween of the same property of the same object.
	internal sealed class TweenRunner : MonoBehaviour
	{
		readonly List<Tweener> tweens = new List<Tweener>();

		internal void Add(Tweener tween)
		{
			foreach (Tweener older in tweens)
				foreach (string name in new List<string>(tween.Names()))
					if (older.Targets(tween.target, name)) older.Release(name);
			tweens.Add(tween);
		}

		void Run(UpdateType type, float dt)
		{
			foreach (Tweener t in tweens.ToArray())
				if (t.updateType == type && !t.Step(dt)) tweens.Remove(t);
		}

		void Update()
		{
			Run(UpdateType.Update, Time.deltaTime);
			Run(UpdateType.TimeScaleIndependentUpdate, Time.unscaledDeltaTime);
		}
	}
}
