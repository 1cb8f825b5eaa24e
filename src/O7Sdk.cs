/*
 * Declares the contracts an SDK layer offers to game code: log and exception handling, a splash
 * screen, a store, and rewarded or interstitial video, plus the delegate types its events use.
 * Only signatures live here, so each implementation decides how its underscore-prefixed string
 * methods relate to the matching events.
 */
using System;

using UnityEngine;

namespace Renrebex.Sdk
{
public interface IO7ExceptionHandler
{
	/// <summary>
	/// The parameters match Unity's Application.LogCallback, so an implementation's method can be
	/// registered there directly.
	/// </summary>
	void HandleLog(string logString, string stackTrace, LogType type);
}

public interface IO7Logging
{
	void Log(string message, O7LogType logType);
}

public enum O7LogType
{
	ERROR,
	DEBUG,
}

public interface ISplashScreenPlugin
{
	void SetTipText(string text);

	void SetProgress(int progress);

	void Hide();
}

public interface IStorePlugin
{
	event HandleSuccessfulPurchase HandleSuccessfulPurchase;

	event HandleFailedPurchase HandleFailedPurchase;

	event PurchasesReady PurchasesReady;

	void PerformBuy(string purchaseId);

	void RestoreInAppPurchases();

	bool UserIsPayingUser();

	void _HandleSuccessfulPurchase(string purchaseData);

	void _HandleFailedPurchase(string purchaseData);

	void _PurchasesReady(string purchaseData);
}

public interface IVideoPlugin
{
	event OnRewardedVideoClosed OnRewardedVideoClosed;

	/// <summary>
	/// Receives the reward decision as a string, while subscribers to OnRewardedVideoClosed receive
	/// a bool.
	/// </summary>
	void _OnRewardedVideoClosed(string giveReward);

	bool IsRewardedVideoLoaded();

	void ShowRewardedVideo(string screen_name);

	/// <summary>
	/// C# takes default values from the caller's static type, so the "*" defaults apply only to
	/// calls made through this interface.
	/// </summary>
	void ShowInterstitial(string transitionFrom = "*", string transitionTo = "*");

	void ShowVideoGallery();
}

public delegate void OnRewardedVideoClosed(bool shouldGiveReward);
public delegate void PurchasesReady(VesselPurchaseList purchaseList);
public delegate void OnConfigurationStateChanged(bool configurationIsAvailable);
public delegate void OnCouponRedeemed(String data);
public delegate void OnOfflineBannerClicked();
public delegate void OnManualNewsReady(string imagePath);
public delegate void OnSettingsMenuClosed();
public delegate void OnUserStateUpdated();
}
