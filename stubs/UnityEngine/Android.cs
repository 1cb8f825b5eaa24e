// Stand-in for the Unity engine's Java bridge, and through it for the Android activity (a device): each call
// that reaches the activity is printed as method(arg, ...) and kept in Calls; Call<T> answers what the host
// has set in Answers for that method's name, else default(T).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public readonly List<string> Calls = new List<string>();
		public readonly Dictionary<string, object> Answers = new Dictionary<string, object>();

		internal AndroidJavaObject()
		{
		}

		public void Call(string methodName, params object[] args)
		{
			string call = methodName + "(" + string.Join(", ", args.Select(arg => arg == null ? "null" : Convert.ToString(arg, CultureInfo.InvariantCulture))) + ")";
			Console.WriteLine(call);
			Calls.Add(call);
		}

		public T Call<T>(string methodName, params object[] args)
		{
			Call(methodName, args);
			object answer;
			return Answers.TryGetValue(methodName, out answer) ? (T)answer : default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		internal static readonly AndroidJavaObject currentActivity = new AndroidJavaObject();
		private readonly string className;

		public AndroidJavaClass(string className)
		{
			this.className = className;
		}

		public T GetStatic<T>(string fieldName)
		{
			if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity")
			{
				return (T)(object)currentActivity;
			}
			return default(T);
		}
	}
}
