// Stand-in for UnityEngine.AndroidJavaObject and AndroidJavaClass, the JNI bridge the ads binding reaches the device through: every
// call into Java is recorded in AndroidJavaObject.Calls and none is made; a static read gives default values (an object handle
// for an object field).
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public static readonly List<AndroidJavaCall> Calls = new List<AndroidJavaCall>();
		public readonly string className;

		internal AndroidJavaObject(string className) { this.className = className; }

		public void CallStatic(string methodName, params object[] args)
		{
			Calls.Add(new AndroidJavaCall { className = className, kind = "CallStatic", member = methodName, args = args ?? new object[0] });
		}
		public T GetStatic<T>(string fieldName)
		{
			Calls.Add(new AndroidJavaCall { className = className, kind = "GetStatic", member = fieldName, args = new object[0] });
			if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(className + "." + fieldName);
			return default(T);
		}
		public override string ToString() { return className; }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	public sealed class AndroidJavaCall
	{
		public string className, kind, member;
		public object[] args;
		public override string ToString() { return kind + " " + className + "." + member + "(" + string.Join(", ", args) + ")"; }
	}
}
