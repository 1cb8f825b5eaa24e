/*
 * Declares what NativeInterface.Application offers: state events, settings and audio flags,
 * leaderboard, sharing, reminders, user-state saving, configuration strings, coupons and event
 * reporting. NativeInterface.Create registers the user state and subscribes OnUserStateUpdated
 * right after adding the component.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace Renrebex.Sdk
{
	public interface IApplicationPlugin
	{
		event OnConfigurationStateChanged OnConfigurationStateChanged;
		event OnSettingsMenuClosed OnSettingsMenuClosed;

		event OnUserStateUpdated OnUserStateUpdated;
		event OnCouponRedeemed OnCouponRedeemed;

		void _OnConfigurationStateChanged(string configurationIsAvailable);

		void _OnUserStateSynced(string userStateWithoutCommonParams);

		void ShowRateThisAppIfPossible();

		void ShowSettings();

		void ShowLeaderboard();

		string GetDeviceUdidHash();

		bool GetMusicEnabled();

		bool GetSfxEnabled();

		bool GetHighQualityModeEnabled();

		void SubmitLeaderboardScore(long userScore);

		void OpenFacebookPage();

		void _OnSettingsMenuClosed();

		bool IsAgeGatePassed();

		bool IsOnline();

		bool ShouldShowShareButton();

		void ShareToSystem(string shareText, string shareImagePath);

		void SetReminders(List<VesselReminder> reminders);

		void ShowNoInternetConnectionDialog();

		void RegisterUserStateObject(UserState userState);

		/// <summary>
		/// A plain SaveUserState() call passes false for forceSync.
		/// </summary>
		void SaveUserState(bool forceSync = false);

		String GetExternalConfiguration();

		String GetCdnConfiguration();

		void RedeemCoupon(string coupon);

		void OnGameplayEnded(long score = 0);

		/// <summary>
		/// Nullable longs let a caller leave out numeric values by passing null instead of a
		/// sentinel number.
		/// </summary>
		void AddEvent(string eventId, string groupId, string param1, string param2, long? param3, long? param4, string param5,
			long? res, string data, bool isOnDemand);

		string GetDisplayObstructionsInfo();
		
		string GetDisplayObstructionsInfoInPixels();
	}
}
