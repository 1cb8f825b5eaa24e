/*
 * Gives the game one set of calls into the app's native services and picks how they are carried
 * out from Application.platform. GetImplementation returns the concrete type: the Android plugin
 * forwards each call to the activity through AndroidPluginManager, the iOS plugin calls functions
 * linked into the app, and the editor plugin does nothing. Native code answers by sending messages
 * to the underscore-named handlers, which log the text and raise the matching C# event. The game's
 * UserState object goes in through RegisterUserStateObject. SaveUserState serialises that object,
 * and _OnUserStateSynced overwrites it in place, so it must be registered before either is used.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Runtime.InteropServices;

namespace Renrebex.Sdk
{
	/// <summary>
	/// One reminder inside the JSON that SetReminders sends; it is Serializable so JsonUtility
	/// writes its two public fields.
	/// </summary>
	[System.Serializable]
	public class VesselReminder
	{
		public string text;
		/// <summary>
		/// A count of seconds, e.g. 3600 for an hour; it is passed on unchecked, so zero or
		/// negative values reach native code as they are.
		/// </summary>
		public int secondsFromNow;
	}

	/// <summary>
	/// Wraps the reminders, because JsonUtility cannot write a top-level array.
	/// </summary>
	[System.Serializable]
	public class VesselReminderList
	{
		/// <summary>
		/// The JSON key is this field's name, so renaming it changes the text that native code
		/// parses.
		/// </summary>
		public VesselReminder[] reminders;
	}

	/// <summary>
	/// As a MonoBehaviour it lives on a game object, where the native side's messages can reach the
	/// underscore handlers; the game can hold it as IApplicationPlugin.
	/// </summary>
	abstract public class ApplicationPlugin : MonoBehaviour, IApplicationPlugin
	{
		/// <summary>
		/// Each event is raised only from its matching underscore handler below, and only when at
		/// least one handler is subscribed.
		/// </summary>
		public event OnConfigurationStateChanged OnConfigurationStateChanged;
		public event OnSettingsMenuClosed OnSettingsMenuClosed;
		public event OnUserStateUpdated OnUserStateUpdated;
		public event OnCouponRedeemed OnCouponRedeemed;

		/// <summary>
		/// The game's own state object, saved to and synced from native code as JSON.
		/// </summary>
		protected UserState userState;

		/// <summary>
		/// Reads Application.platform on each call. For example, Android gives
		/// AndroidApplicationPlugin, any of the three desktop editors gives
		/// EditorApplicationPlugin, and an unlisted platform throws NotImplementedException, so a
		/// new platform needs a case here and in BannerPlugin.
		/// </summary>
		internal static Type GetImplementation()
		{
			switch (Application.platform)
			{
				case RuntimePlatform.Android:
					return typeof(AndroidApplicationPlugin);

				case RuntimePlatform.IPhonePlayer:
					return typeof(IosApplicationPlugin);

				case RuntimePlatform.OSXEditor:
				case RuntimePlatform.WindowsEditor:
				case RuntimePlatform.LinuxEditor:
					return typeof(EditorApplicationPlugin);

				default:
					throw new NotImplementedException();
			}
		}

		/// <summary>
		/// Only an exact "true" means the configuration is available.
		/// </summary>
		public void _OnConfigurationStateChanged(string configurationIsAvailable)
		{
			// The raw text is logged before it is compared, so a value such as "True" shows in the
			// log while the event gets false.
			NativeInterface.O7Logger.Log(GetType().Name + " _OnConfigurationStateChanged, configurationIsAvailable=" + configurationIsAvailable, O7LogType.DEBUG);

			if (OnConfigurationStateChanged != null)
			{
				OnConfigurationStateChanged(configurationIsAvailable == "true");
			}
		}

		/// <summary>
		/// Overwrites the fields of the registered state that the JSON holds and leaves the others.
		/// </summary>
		public void _OnUserStateSynced(string userStateWithoutCommonParams)
		{
			NativeInterface.O7Logger.Log(GetType().Name + " _OnUserStateSynced, userState=" + userStateWithoutCommonParams, O7LogType.DEBUG);
			// Example: with the registered state holding coins=100 among other fields, the text
			// {"coins":250} sets coins to 250 and keeps the rest; the overwrite targets the object
			// passed to RegisterUserStateObject.
			JsonUtility.FromJsonOverwrite(userStateWithoutCommonParams, userState);

			// The event is raised after the overwrite, so handlers read the new values.
			if (OnUserStateUpdated != null)
			{
				OnUserStateUpdated();
			}
		}

		/// <summary>
		/// Arrives with no argument; it only logs and raises OnSettingsMenuClosed.
		/// </summary>
		public void _OnSettingsMenuClosed()
		{
			NativeInterface.O7Logger.Log(GetType().Name + " _OnSettingsMenuClosed", O7LogType.DEBUG);

			if (OnSettingsMenuClosed != null)
			{
				OnSettingsMenuClosed();
			}
		}

		/// <summary>
		/// The data goes to subscribers exactly as received, without parsing; an empty text still
		/// raises the event.
		/// </summary>
		public void _OnCouponRedeemed(string data)
		{
			NativeInterface.O7Logger.Log(GetType().Name + " _OnCouponRedeemed, data=" + data, O7LogType.DEBUG);

			if (OnCouponRedeemed != null)
			{
				OnCouponRedeemed(data);
			}
		}

		/// <summary>
		/// Keeps a reference to the game's object, not a copy, so later saves serialise its current
		/// fields and syncs change it in place; a second call replaces the first object.
		/// </summary>
		public void RegisterUserStateObject(UserState userState)
		{
			this.userState = userState;
		}

		abstract public void ShowRateThisAppIfPossible();

		abstract public void ShowSettings();

		abstract public void ShowLeaderboard();

		abstract public string GetDeviceUdidHash();

		abstract public bool GetMusicEnabled();

		abstract public bool GetSfxEnabled();

		abstract public bool GetHighQualityModeEnabled();

		abstract public void SubmitLeaderboardScore(long userScore);

		abstract public void OpenFacebookPage();

		abstract public bool IsAgeGatePassed();

		abstract public bool IsOnline();

		abstract public bool ShouldShowShareButton();

		abstract public void ShareToSystem(string shareText, string shareImagePath);

		/// <summary>
		/// Each native subclass turns the list into one JSON text of VesselReminderList shape, e.g.
		/// {"reminders":[{"text":"Play","secondsFromNow":60}]}.
		/// </summary>
		abstract public void SetReminders(List<VesselReminder> reminders);

		abstract public void ShowNoInternetConnectionDialog();

		/// <summary>
		/// Defaults on these abstract members are bound by the compile-time type, so a call through
		/// an ApplicationPlugin reference gets false here (and score 0 for OnGameplayEnded),
		/// whatever an override declares.
		/// </summary>
		abstract public void SaveUserState(bool forceSync = false);

		abstract public String GetExternalConfiguration();

		abstract public String GetCdnConfiguration();

		abstract public void RedeemCoupon(string coupon);

		abstract public void OnGameplayEnded(long score = 0);

		/// <summary>
		/// The nullable numbers let a caller leave param3, param4 and res out; Android passes a
		/// missing one on as a null argument and iOS as a null string.
		/// </summary>
		abstract public void AddEvent(string eventId, string groupId, string param1, string param2, long? param3, long? param4, string param5,
			long? res, string data, bool isOnDemand);

		abstract public string GetDisplayObstructionsInfo();

		abstract public string GetDisplayObstructionsInfoInPixels();
	}

	/// <summary>
	/// Android implementation: each call goes to the activity method named as the C# method in camelCase.
	/// </summary>
	public class AndroidApplicationPlugin : ApplicationPlugin
	{
		override public void ShowRateThisAppIfPossible()
		{
			// Every call goes through AndroidPluginManager.Instance, so the first call of any kind
			// is the one that captures the activity.
			AndroidPluginManager.Instance.ActivityCall("showRateThisAppIfPossible");
		}

		override public void ShowSettings()
		{
			AndroidPluginManager.Instance.ActivityCall("showSettings");
		}

		override public void ShowLeaderboard()
		{
			AndroidPluginManager.Instance.ActivityCall("showLeaderboard");
		}

		override public string GetDeviceUdidHash()
		{
			return AndroidPluginManager.Instance.ActivityCall<string>("getDeviceUdidHash");
		}

		override public bool GetMusicEnabled()
		{
			return AndroidPluginManager.Instance.ActivityCall<bool>("getMusicEnabled");
		}

		override public bool GetSfxEnabled()
		{
			return AndroidPluginManager.Instance.ActivityCall<bool>("getSfxEnabled");
		}

		override public bool GetHighQualityModeEnabled()
		{
			return AndroidPluginManager.Instance.ActivityCall<bool>("getHighQualityModeEnabled");
		}

		override public void SubmitLeaderboardScore(long userScore)
		{
			// The activity method is looked up with a long parameter, matching the C# argument's
			// type.
			AndroidPluginManager.Instance.ActivityCall("submitLeaderboardScore", userScore);
		}

		override public void OpenFacebookPage()
		{
			AndroidPluginManager.Instance.ActivityCall("openFacebookPage");
		}

		override public bool IsAgeGatePassed()
		{
			return AndroidPluginManager.Instance.ActivityCall<bool>("isAgeGatePassed");
		}

		override public bool IsOnline()
		{
			return AndroidPluginManager.Instance.ActivityCall<bool>("isOnline");
		}

		override public bool ShouldShowShareButton()
		{
			return AndroidPluginManager.Instance.ActivityCall<bool>("shouldShowShareButton");
		}

		override public void ShareToSystem(string shareText, string shareImagePath)
		{
			AndroidPluginManager.Instance.ActivityCall("shareToSystem", shareText, shareImagePath);
		}

		override public void SetReminders(List<VesselReminder> reminders)
		{
			// A null list throws at ToArray before the activity is called; an empty list sends
			// {"reminders":[]}.
			AndroidPluginManager.Instance.ActivityCall("setReminders", JsonUtility.ToJson(new VesselReminderList { reminders = reminders.ToArray() }));
		}

		override public void ShowNoInternetConnectionDialog()
		{
			AndroidPluginManager.Instance.ActivityCall("showNoInternetConnectionDialog");
		}

		override public void SaveUserState(bool forceSync = false)
		{
			// With a registered GameState holding coins=100, the activity gets {"coins":100} and
			// the flag; only the game's serialisable fields appear.
			AndroidPluginManager.Instance.ActivityCall("saveUserState", JsonUtility.ToJson(userState), forceSync);
		}

		override public String GetExternalConfiguration()
		{
			return AndroidPluginManager.Instance.ActivityCall<String>("getExternalConfiguration");
		}

		override public String GetCdnConfiguration()
		{
			return AndroidPluginManager.Instance.ActivityCall<String>("getCdnConfiguration");
		}

		override public void RedeemCoupon(string coupon)
		{
			AndroidPluginManager.Instance.ActivityCall("redeemCoupon", coupon);
		}

		override public void OnGameplayEnded(long score = 0)
		{
			AndroidPluginManager.Instance.ActivityCall("onGameplayEnded", score);
		}

		override public void AddEvent(string eventId, string groupId, string param1, string param2, long? param3, long? param4, string param5,
			long? res, string data, bool isOnDemand)
		{
			// Ten arguments in this fixed order; a long? with a value boxes to a plain long and an
			// empty one boxes to null, so the Java side gets null for a missing number.
			AndroidPluginManager.Instance.ActivityCall("addEvent", eventId, groupId, param1, param2, param3, param4, param5, res, data, isOnDemand);
		}

		override public string GetDisplayObstructionsInfo()
		{
			return AndroidPluginManager.Instance.ActivityCall<string>("getDisplayObstructionsInfo");
		}

		override public string GetDisplayObstructionsInfoInPixels()
		{
			return AndroidPluginManager.Instance.ActivityCall<string>("getDisplayObstructionsInfoInPixels");
		}
	}

	/// <summary>
	/// iOS implementation.
	/// </summary>
	public class IosApplicationPlugin : ApplicationPlugin
	{
		#region Start

		/// <summary>
		/// An "__Internal" import binds to a function linked into the app's own binary, found by
		/// the C# method's exact name, so each name here must match the native side.
		/// </summary>
		[DllImport("__Internal")]
		private static extern void _ShowRateThisAppIfPossible();

		[DllImport("__Internal")]
		private static extern void _ShowSettings();

		[DllImport("__Internal")]
		private static extern void _ShowLeaderboard();

		[DllImport("__Internal")]
		private static extern string _GetDeviceUdidHash();

		[DllImport("__Internal")]
		private static extern bool _GetMusicEnabled();

		[DllImport("__Internal")]
		private static extern bool _GetSfxEnabled();

		[DllImport("__Internal")]
		private static extern bool _GetHighQualityModeEnabled();

		[DllImport("__Internal")]
		private static extern void _SubmitLeaderboardScore(long userScore);

		[DllImport("__Internal")]
		private static extern void _OpenFacebookPage();

		[DllImport("__Internal")]
		private static extern bool _IsAgeGatePassed();

		[DllImport("__Internal")]
		private static extern bool _IsOnline();

		[DllImport("__Internal")]
		private static extern bool _ShouldShowShareButton();

		[DllImport("__Internal")]
		private static extern void _ShareToSystem(string shareText, string shareImagePath);

		[DllImport("__Internal")]
		private static extern void _SetReminders(string remindersJson);

		[DllImport("__Internal")]
		private static extern void _ShowNoInternetConnectionDialog();

		[DllImport("__Internal")]
		private static extern void _SaveUserState(string userStateJson, bool forceSync);

		[DllImport("__Internal")]
		private static extern String _GetExternalConfiguration();

		[DllImport("__Internal")]
		private static extern String _GetCdnConfiguration();

		[DllImport("__Internal")]
		private static extern void _RedeemCoupon(string coupon);

		[DllImport("__Internal")]
		private static extern void _OnGameplayEnded(long score);

		[DllImport("__Internal")]
		private static extern void _AddEvent(string eventId, string groupId, string param1, string param2, string param3, string param4, string param5,
			string res, string data, bool isOnDemand);

		[DllImport("__Internal")]
		private static extern string _GetDisplayObstructionsInfo();

		[DllImport("__Internal")]
		private static extern string _GetDisplayObstructionsInfoInPixels();

		#endregion

		override public void ShowRateThisAppIfPossible()
		{
			_ShowRateThisAppIfPossible();
		}

		override public void ShowSettings()
		{
			_ShowSettings();
		}

		override public void ShowLeaderboard()
		{
			_ShowLeaderboard();
		}

		override public string GetDeviceUdidHash()
		{
			return _GetDeviceUdidHash();
		}

		override public bool GetMusicEnabled()
		{
			return _GetMusicEnabled();
		}

		override public bool GetSfxEnabled()
		{
			return _GetSfxEnabled();
		}

		override public bool GetHighQualityModeEnabled()
		{
			return _GetHighQualityModeEnabled();
		}

		override public void SubmitLeaderboardScore(long userScore)
		{
			_SubmitLeaderboardScore(userScore);
		}

		override public void OpenFacebookPage()
		{
			_OpenFacebookPage();
		}

		override public bool IsAgeGatePassed()
		{
			return _IsAgeGatePassed();
		}

		override public bool IsOnline()
		{
			return _IsOnline();
		}

		override public bool ShouldShowShareButton()
		{
			return _ShouldShowShareButton();
		}

		override public void ShareToSystem(string shareText, string shareImagePath)
		{
			_ShareToSystem(shareText, shareImagePath);
		}

		override public void SetReminders(List<VesselReminder> reminders)
		{
			// Sends the same JSON shape as the Android plugin, so both native sides parse one
			// format.
			_SetReminders(JsonUtility.ToJson(new VesselReminderList { reminders = reminders.ToArray() }));
		}

		override public void ShowNoInternetConnectionDialog()
		{
			_ShowNoInternetConnectionDialog();
		}

		override public void SaveUserState(bool forceSync = false)
		{
			_SaveUserState(JsonUtility.ToJson(userState), forceSync);
		}

		override public String GetExternalConfiguration()
		{
			return _GetExternalConfiguration();
		}

		override public String GetCdnConfiguration()
		{
			return _GetCdnConfiguration();
		}

		override public void RedeemCoupon(string coupon)
		{
			_RedeemCoupon(coupon);
		}

		override public void OnGameplayEnded(long score = 0)
		{
			_OnGameplayEnded(score);
		}

		/// <summary>
		/// Example: param3 = 5, param4 = null and res = -1 reach native code as "5", null and "-1".
		/// </summary>
		override public void AddEvent(string eventId, string groupId, string param1, string param2, long? param3, long? param4, string param5,
			long? res, string data, bool isOnDemand)
		{
			// Nullable numbers can't be marshalled, so they cross as text; an absent value stays null.
			_AddEvent(eventId, groupId, param1, param2, param3?.ToString(), param4?.ToString(), param5, res?.ToString(), data, isOnDemand);
		}

		override public string GetDisplayObstructionsInfo()
		{
			return _GetDisplayObstructionsInfo();
		}

		override public string GetDisplayObstructionsInfoInPixels()
		{
			return _GetDisplayObstructionsInfoInPixels();
		}
	}

	/// <summary>
	/// Editor implementation: there is no native side, so actions do nothing and getters answer false or null.
	/// </summary>
	public class EditorApplicationPlugin : ApplicationPlugin
	{
		/// <summary>
		/// Every action in the editor is empty, so no call here reaches native code.
		/// </summary>
		override public void ShowRateThisAppIfPossible()
		{
		}

		override public void ShowSettings()
		{
		}

		override public void ShowLeaderboard()
		{
		}

		override public string GetDeviceUdidHash()
		{
			return null;
		}

		override public bool GetMusicEnabled()
		{
			return false;
		}

		override public bool GetSfxEnabled()
		{
			return false;
		}

		override public bool GetHighQualityModeEnabled()
		{
			return false;
		}

		override public void SubmitLeaderboardScore(long userScore)
		{
		}

		override public void OpenFacebookPage()
		{
		}

		override public bool IsAgeGatePassed()
		{
			return false;
		}

		override public bool IsOnline()
		{
			// Reports offline in the editor, so code that checks IsOnline first takes its offline
			// path there.
			return false;
		}

		override public bool ShouldShowShareButton()
		{
			return false;
		}

		override public void ShareToSystem(string shareText, string shareImagePath)
		{
		}

		override public void SetReminders(List<VesselReminder> reminders)
		{
		}

		override public void ShowNoInternetConnectionDialog()
		{
		}

		/// <summary>
		/// Nothing is written in the editor, so forceSync has no effect there.
		/// </summary>
		override public void SaveUserState(bool forceSync = false)
		{
		}

		override public String GetExternalConfiguration()
		{
			return null;
		}

		override public String GetCdnConfiguration()
		{
			return null;
		}

		override public void RedeemCoupon(string coupon)
		{
		}

		override public void OnGameplayEnded(long score = 0)
		{
		}

		override public void AddEvent(string eventId, string groupId, string param1, string param2, long? param3, long? param4, string param5,
			long? res, string data, bool isOnDemand)
		{
		}

		/// <summary>
		/// Gives null rather than an empty description, so callers that parse the result must
		/// handle null in the editor.
		/// </summary>
		override public string GetDisplayObstructionsInfo()
		{
			return null;
		}

		override public string GetDisplayObstructionsInfoInPixels()
		{
			return null;
		}
	}
}
