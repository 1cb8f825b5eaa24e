/*
 * Forwards splash-screen tip text, progress and hiding to native code through a plain instance
 * chosen per platform and held in NativeInterface.SplashScreen. Android passes method names and
 * arguments to AndroidPluginManager, iOS calls linked functions, and the editor ignores every
 * call. Other platforms make the factory throw, naming the platform.
 */
using System;
using UnityEngine;
using System.Runtime.InteropServices;

namespace Renrebex.Sdk
{
	abstract public class SplashScreenPlugin : ISplashScreenPlugin
	{

		/// <summary>
		/// Runs during NativeInterface's static initialisation, so an unsupported platform surfaces
		/// there as a TypeInitializationException.
		/// </summary>
		internal static ISplashScreenPlugin GetImplementation()
		{
			switch (Application.platform)
			{
				case RuntimePlatform.Android:
					return new AndroidSplashScreenPlugin();

				case RuntimePlatform.IPhonePlayer:
					return new IosSplashScreenPlugin();

				case RuntimePlatform.OSXEditor:
				case RuntimePlatform.WindowsEditor:
				case RuntimePlatform.LinuxEditor:
					return new EditorSplashScreenPlugin();

				default:
					throw new NotImplementedException("Application.platform == " + Application.platform);
			}
		}

		abstract public void SetTipText(string text);

		/// <summary>
		/// The value is passed through unchanged; no range is checked here.
		/// </summary>
		abstract public void SetProgress(int progress);

		abstract public void Hide();
	}

	/// <summary>
	/// Android implementation.
	/// </summary>
	public class AndroidSplashScreenPlugin : SplashScreenPlugin
	{

		override public void SetTipText(string text)
		{
			AndroidPluginManager.Instance.ActivityCall("setSplashViewTipText", text);
		}

		override public void SetProgress(int progress)
		{
			AndroidPluginManager.Instance.ActivityCall("setSplashViewProgress", progress);
		}

		/// <summary>
		/// Hide is sent as the native "onGameLoaded" call rather than a call named for hiding; iOS
		/// does the same with _OnGameLoaded.
		/// </summary>
		override public void Hide()
		{
			AndroidPluginManager.Instance.ActivityCall("onGameLoaded");
		}
	}

	/// <summary>
	/// iOS implementation.
	/// </summary>
	public class IosSplashScreenPlugin : SplashScreenPlugin
	{
		#region Start

		[DllImport("__Internal")]
		private static extern void _SetSplashViewTipText(string text);

		[DllImport("__Internal")]
		private static extern void _SetSplashViewProgress(int progress);

		[DllImport("__Internal")]
		private static extern void _OnGameLoaded();

		#endregion

		override public void SetTipText(string text)
		{
			_SetSplashViewTipText(text);
		}

		override public void SetProgress(int progress)
		{
			_SetSplashViewProgress(progress);
		}

		override public void Hide()
		{
			_OnGameLoaded();
		}
	}

	/// <summary>
	/// Editor implementation.
	/// </summary>
	public class EditorSplashScreenPlugin : SplashScreenPlugin
	{
		override public void SetTipText(string text)
		{
		}

		override public void SetProgress(int progress)
		{
		}

		override public void Hide()
		{
		}
	}
}
