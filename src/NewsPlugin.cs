/*
 * Chooses a news component type per platform, which NativeInterface adds to its object. Show asks
 * native code to display manual news; _OnManualNewsReady takes an image path, logs it and raises
 * OnManualNewsReady. The editor's Show does nothing.
 */
using System;
using UnityEngine;
using System.Runtime.InteropServices;

namespace Renrebex.Sdk
{
	public interface INewsPlugin
	{
		event OnManualNewsReady OnManualNewsReady;

		void _OnManualNewsReady(string imagePath);

		void Show();
	}

	abstract public class NewsPlugin : MonoBehaviour, INewsPlugin
	{
		public event OnManualNewsReady OnManualNewsReady;

		/// <summary>
		/// The call is logged even with no subscribers; O7Logger itself drops it unless
		/// BuildConfig.IsProdOrDevel. The event fires only when a handler is subscribed.
		/// </summary>
		public virtual void _OnManualNewsReady(string imagePath)
		{
			NativeInterface.O7Logger.Log(GetType().Name + " _OnManualNewsReady, imagePath=" + imagePath, O7LogType.DEBUG);

			if (OnManualNewsReady != null)
			{
				OnManualNewsReady(imagePath);
			}
		}

		/// <summary>
		/// Returns a Type, not an instance, because NativeInterface creates these MonoBehaviours
		/// through AddComponent.
		/// </summary>
		internal static Type GetImplementation()
		{
			switch (Application.platform)
			{
				case RuntimePlatform.Android:
					return typeof(AndroidNewsPlugin);

				case RuntimePlatform.IPhonePlayer:
					return typeof(IosNewsPlugin);

				case RuntimePlatform.OSXEditor:
				case RuntimePlatform.WindowsEditor:
				case RuntimePlatform.LinuxEditor:
					return typeof(EditorNewsPlugin);

				default:
					throw new NotImplementedException();
			}
		}

		abstract public void Show();
	}

	/// <summary>
	/// Android implementation.
	/// </summary>
	public class AndroidNewsPlugin : NewsPlugin
	{
		override public void Show()
		{
			AndroidPluginManager.Instance.ActivityCall("showManualNews");
		}
	}

	/// <summary>
	/// iOS implementation.
	/// </summary>
	public class IosNewsPlugin : NewsPlugin
	{

		#region Start
		[DllImport("__Internal")]
		private static extern void _ShowManualNews();

		#endregion

		override public void Show()
		{
			_ShowManualNews();
		}
	}

	/// <summary>
	/// Editor implementation.
	/// </summary>
	public class EditorNewsPlugin : NewsPlugin
	{
		override public void Show()
		{

		}
	}
}
