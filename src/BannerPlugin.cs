/*
 * Shows, hides and measures the banner through the platform's native side, choosing the
 * implementation type from Application.platform just as ApplicationPlugin does. Native code
 * reports a click on the offline banner by sending a message to _OnOfflineBannerClicked, which
 * logs it and raises OnOfflineBannerClicked.
 */
using System;
using UnityEngine;
using System.Runtime.InteropServices;

namespace Renrebex.Sdk
{
	abstract public class BannerPlugin : MonoBehaviour, IBannerPlugin
	{
		public event OnOfflineBannerClicked OnOfflineBannerClicked;

		/// <summary>
		/// Unlike the application handlers, this one is virtual, so a subclass may override it; an
		/// override that skips the base call raises no event.
		/// </summary>
		public virtual void _OnOfflineBannerClicked()
		{
			NativeInterface.O7Logger.Log(GetType().Name + " _OnOfflineBannerClicked", O7LogType.DEBUG);

			if (OnOfflineBannerClicked != null)
			{
				OnOfflineBannerClicked();
			}
		}

		internal static Type GetImplementation()
		{
			switch (Application.platform)
			{
				case RuntimePlatform.Android:
					return typeof(AndroidBannerPlugin);

				case RuntimePlatform.IPhonePlayer:
					return typeof(IosBannerPlugin);

				case RuntimePlatform.OSXEditor:
				case RuntimePlatform.WindowsEditor:
				case RuntimePlatform.LinuxEditor:
					return typeof(EditorBannerPlugin);

				default:
					// An unlisted platform throws here, so BannerPlugin and ApplicationPlugin must
					// gain a new platform together.
					throw new NotImplementedException();
			}
		}

		abstract public void Show();

		abstract public void Hide();

		abstract public int GetBannerHeightPx();
	}

	/// <summary>
	/// Android implementation.
	/// </summary>
	public class AndroidBannerPlugin : BannerPlugin
	{
		override public void Show()
		{
			AndroidPluginManager.Instance.ActivityCall("showBanner");
		}

		override public void Hide()
		{
			AndroidPluginManager.Instance.ActivityCall("hideBanner");
		}

		override public int GetBannerHeightPx()
		{
			return AndroidPluginManager.Instance.ActivityCall<int>("getBannerHeightPx");
		}
	}

	/// <summary>
	/// iOS implementation.
	/// </summary>
	public class IosBannerPlugin : BannerPlugin
	{
		#region Start

		[DllImport("__Internal")]
		private static extern void _ShowBanner();

		[DllImport("__Internal")]
		private static extern void _HideBanner();

		[DllImport("__Internal")]
		private static extern int _GetBannerHeightPx();

		#endregion

		override public void Show()
		{
			_ShowBanner();
		}

		override public void Hide()
		{
			_HideBanner();
		}

		override public int GetBannerHeightPx()
		{
			return _GetBannerHeightPx();
		}
	}

	/// <summary>
	/// Editor implementation.
	/// </summary>
	public class EditorBannerPlugin : BannerPlugin
	{
		override public void Show()
		{
		}

		override public void Hide()
		{
		}

		override public int GetBannerHeightPx()
		{
			// Zero in the editor, so a caller that reserves room for the banner reserves none.
			return 0;
		}
	}
}
