// Stand-in for the Unity engine: the platform, the log, the screen and the frame time, all set by the host.
using System;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11,
		LinuxEditor = 16,
	}

	public enum LogType
	{
		Error,
		Assert,
		Warning,
		Log,
		Exception,
	}

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		public static event LogCallback logMessageReceived;

		/// <summary>
		/// The host can set this in this stub, while Unity's platform is read-only and reports the
		/// running player.
		/// </summary>
		public static RuntimePlatform platform { get; set; }

		internal static void Log(string condition, string stackTrace, LogType type)
		{
			Console.WriteLine(condition);
			if (logMessageReceived != null)
			{
				logMessageReceived(condition, stackTrace, type);
			}
		}

		internal static void ForgetSubscribers()
		{
			logMessageReceived = null;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Application.Log(message + "", Environment.StackTrace, LogType.Log);
		}

		public static void LogError(object message)
		{
			Application.Log(message + "", Environment.StackTrace, LogType.Error);
		}
	}

	public static class Screen
	{
		public static int width { get; set; } = 1920;
		public static int height { get; set; } = 1080;
	}

	public static class Time
	{
		public static float deltaTime { get; set; } = 1f / 60;
	}

	public static class Mathf
	{
		public static float Ceil(float f)
		{
			return (float)Math.Ceiling(f);
		}
	}
}
