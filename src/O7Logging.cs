/*
 * Platform logging: GetImplementation creates one instance with new, held in
 * NativeInterface.O7Logger. Each implementation returns at once unless BuildConfig.IsProdOrDevel,
 * so with the shown BuildConfig nothing is logged. Otherwise DEBUG goes to the native or Unity
 * debug channel and every other O7LogType to the error channel.
 */
using UnityEngine;
using System.Runtime.InteropServices;
using System;

namespace Renrebex.Sdk
{
	/// <summary>
	/// Logging class interface. Implementation class is platform dependend:
	/// O7LoggingAndroid: for Android
	/// O7LoggingIos: for iOS
	/// O7LoggingEditor: for Editor
	/// </summary>
	abstract public class O7Logging : MonoBehaviour, IO7Logging
	{
		internal static IO7Logging GetImplementation()
		{
			switch (Application.platform)
			{
				case RuntimePlatform.Android:
					return new O7LoggingAndroid();

				case RuntimePlatform.IPhonePlayer:
					return new O7LoggingIos();

				case RuntimePlatform.OSXEditor:
				case RuntimePlatform.WindowsEditor:
				case RuntimePlatform.LinuxEditor:
					return new O7LoggingEditor();

				default:
					throw new NotImplementedException();
			}
		}

		abstract public void Log(string message, O7LogType logType);
	}

	/// <summary>
	/// Android implementation.
	/// </summary>
	public class O7LoggingAndroid : O7Logging
	{
		override public void Log(string message, O7LogType logType)
		{
			// The check comes first, so no native call is made when the build flags are off.
			if (!Renrebex.Util.BuildConfig.IsProdOrDevel)
			{
				return;
			}
			// Any value other than DEBUG, including values added to O7LogType later, is logged as
			// an error.
			if (logType == O7LogType.DEBUG)
			{
				AndroidPluginManager.Instance.ActivityCall("logDebug", message);
			}
			else
			{
				AndroidPluginManager.Instance.ActivityCall("logError", message);
			}
		}
	}

	/// <summary>
	/// iOS implementation.
	/// </summary>
	public class O7LoggingIos : O7Logging
	{
		#region Start

		[DllImport("__Internal")]
		private static extern void _LogDebug(string message);

		[DllImport("__Internal")]
		private static extern void _LogError(string message);
		#endregion

		override public void Log(string message, O7LogType logType)
		{
			if (!Renrebex.Util.BuildConfig.IsProdOrDevel)
			{
				return;
			}

			// Same split as Android: DEBUG to _LogDebug, anything else to _LogError.
			if (logType == O7LogType.DEBUG)
			{
				_LogDebug(message);
			}
			else
			{
				_LogError(message);
			}
		}
	}

	/// <summary>
	/// Editor implementation.
	/// </summary>
	public class O7LoggingEditor : O7Logging
	{
		override public void Log(string message, O7LogType logType)
		{
			if (!Renrebex.Util.BuildConfig.IsProdOrDevel)
			{
				return;
			}
			if (logType == O7LogType.DEBUG)
			{
				Debug.Log(message);
			}
			else
			{
				Debug.LogError(message);
			}
		}
	}
}
