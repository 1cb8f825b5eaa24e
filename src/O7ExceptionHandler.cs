using System;
using UnityEngine;
using System.Runtime.InteropServices;

namespace Renrebex.Sdk
{
	/// <summary>
	/// Exception handler interface which implements <c>HandleLog</c> method.
	/// This method is responsible for saving and sending the message and stacktrace when exception occurs.
	/// Implentation class is platform dependend:
	/// O7ExceptionHandlerAndroid:	for Android
	/// O7ExceptionHandlerIos:		for iOS
	/// O7ExceptionHandlerEditor:	for Editor
	/// </summary>
	abstract public class O7ExceptionHandler : MonoBehaviour, IO7ExceptionHandler
	{
		/// <summary>
		/// Returns a type rather than an instance because the handler is a MonoBehaviour and must
		/// be created with AddComponent. Platforms not listed throw NotImplementedException.
		/// </summary>
		internal static Type GetImplementation()
		{
			switch (Application.platform)
			{
				case RuntimePlatform.Android:
					return typeof(O7ExceptionHandlerAndroid);

				case RuntimePlatform.IPhonePlayer:
					return typeof(O7ExceptionHandlerIos);

				case RuntimePlatform.OSXEditor:
				case RuntimePlatform.WindowsEditor:
				case RuntimePlatform.LinuxEditor:
					return typeof(O7ExceptionHandlerEditor);

				default:
					throw new NotImplementedException();
			}
		}

		abstract public void HandleLog(string logString, string stackTrace, LogType type);
	}

	/// <summary>
	/// Android implementation.
	/// </summary>
	public class O7ExceptionHandlerAndroid : O7ExceptionHandler
	{
		override public void HandleLog(string logString, string stackTrace, LogType type)
		{
			//Log Exceptions
			if (type == LogType.Exception)
			{
				// Passes the message and stack trace to the Android activity method of this name.
				AndroidPluginManager.Instance.ActivityCall("saveAndSendStackTrace", logString, stackTrace);
			}
		}
	}

	/// <summary>
	/// iOS implementation.
	/// </summary>
	public class O7ExceptionHandlerIos : O7ExceptionHandler
	{
		#region Start

		[DllImport("__Internal")]
		private static extern void _SaveAndSendStackTrace(string message, string stacktrace);

		#endregion

		override public void HandleLog(string logString, string stackTrace, LogType type)
		{
			//Log Exceptions
			if (type == LogType.Exception)
			{
				_SaveAndSendStackTrace(logString, stackTrace);
			}
		}
	}

	/// <summary>
	/// Editor implementation.
	/// </summary>
	public class O7ExceptionHandlerEditor : O7ExceptionHandler
	{
		/// <summary>
		/// Editor ignores all logs.
		/// </summary>
		override public void HandleLog(string logString, string stackTrace, LogType type)
		{
		}
	}
}
