// Stand-in for the Android bridge (a device stand-in): AndroidJavaClass and AndroidJavaObject keep
// every call they receive, in order, for the host to print and the tests to read. It never answers
// by itself: in particular the store never reports a purchase as paid.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		/// <summary>Every call received, as "method arg1 arg2".</summary>
		public static List<string> Calls = new List<string>();
		/// <summary>Told of each call as it is made.</summary>
		public static Action<string> OnCall;

		protected readonly string className;
		public AndroidJavaObject(string className) { this.className = className; }

		internal static void Record(string method, object[] args)
		{
			string call = method + (args.Length > 0 ? " " + string.Join(" ", args) : "");
			Calls.Add(call);
			OnCall?.Invoke(call);
		}

		public void Call(string method, params object[] args) { Record(method, args); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		public T GetStatic<T>(string field)
		{
			return (T)(object)new AndroidJavaObject(className + "." + field);
		}

		public void CallStatic(string method, params object[] args) { Record(method, args); }

		public T CallStatic<T>(string method, params object[] args)
		{
			Record(method, args);
			if (method == "getDeviceUuid") return (T)(object)Guid.NewGuid().ToString();
			return default(T);
		}
	}
}
