using UnityEngine;

namespace Renrebex.Sdk
{
	/// <summary>
	/// Hands the Android plugins' calls on to the current Unity activity, taken once on first use.
	/// </summary>
	public class AndroidPluginManager
	{
		private static AndroidPluginManager instance;
		private readonly AndroidJavaObject activity;

		public static AndroidPluginManager Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new AndroidPluginManager();
				}
				return instance;
			}
		}

		private AndroidPluginManager()
		{
			activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
		}

		public void ActivityCall(string methodName, params object[] args)
		{
			activity.Call(methodName, args);
		}

		public T ActivityCall<T>(string methodName, params object[] args)
		{
			return activity.Call<T>(methodName, args);
		}
	}
}
