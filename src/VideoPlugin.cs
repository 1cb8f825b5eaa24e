/*
 * Rewarded-video and interstitial bridge. The show methods call native code; when a rewarded video
 * closes, native code passes a string to _OnRewardedVideoClosed, which reduces it to a bool and
 * raises OnRewardedVideoClosed. The component type is chosen per platform and added by
 * NativeInterface; the editor reports no video loaded and shows nothing.
 */
using System;
using UnityEngine;
using System.Runtime.InteropServices;

namespace Renrebex.Sdk
{
	abstract public class VideoPlugin : MonoBehaviour, IVideoPlugin
	{
		public event OnRewardedVideoClosed OnRewardedVideoClosed;

		public virtual void _OnRewardedVideoClosed(string giveReward) {
			// Takes the text after the last colon, but only if that colon is past index 0.
			// Example: "reward:true" gives index 6, so "true"; "true" has no colon and ":true" has
			// it at 0, both giving "false". A null argument throws.
			string shouldGiveReward = (giveReward.LastIndexOf(':') > 0) ? giveReward.Substring(giveReward.LastIndexOf(':') + 1) : "false";
			NativeInterface.O7Logger.Log(GetType().Name + " _OnRewardedVideoClosed, shouldGiveReward=" + shouldGiveReward, O7LogType.DEBUG);

			if (OnRewardedVideoClosed != null) {
				// Exact, case-sensitive match: only "true" grants the reward; "True" or " true" do
				// not.
				OnRewardedVideoClosed (shouldGiveReward == "true");
			}
		}

		internal static Type GetImplementation()
		{
			switch (Application.platform)
			{
				case RuntimePlatform.Android:
					return typeof(AndroidVideoPlugin);

				case RuntimePlatform.IPhonePlayer:
					return typeof(IosVideoPlugin);

				case RuntimePlatform.OSXEditor:
				case RuntimePlatform.WindowsEditor:
				case RuntimePlatform.LinuxEditor:
					return typeof(EditorVideoPlugin);

				default:
					throw new NotImplementedException();
			}
		}

		abstract public bool IsRewardedVideoLoaded();

		abstract public void ShowRewardedVideo(string screen_name);

		/// <summary>
		/// C# picks default arguments from the type used at the call site, so calls made through
		/// the interface use its defaults, not these.
		/// </summary>
		abstract public void ShowInterstitial(string transitionFrom = "*", string transitionTo = "*");

		abstract public void ShowVideoGallery();
	}

	/// <summary>
	/// Android implementation.
	/// </summary>
	public class AndroidVideoPlugin : VideoPlugin
	{
		override public bool IsRewardedVideoLoaded() {
			return AndroidPluginManager.Instance.ActivityCall<bool>("isRewardedVideoLoaded");
		}

		override public void ShowRewardedVideo(string screen_name) {
			AndroidPluginManager.Instance.ActivityCall("showRewardedVideo", screen_name);
		}

		override public void ShowInterstitial(string transitionFrom = "*", string transitionTo = "*") {
			AndroidPluginManager.Instance.ActivityCall("showInterstitial", transitionFrom, transitionTo);
		}

		override public void ShowVideoGallery() {
			AndroidPluginManager.Instance.ActivityCall("startShowingVideoGallery");
		}
	}

	/// <summary>
	/// iOS implementation.
	/// </summary>
	public class IosVideoPlugin : VideoPlugin
	{
		#region Start

		[DllImport("__Internal")]
		private static extern void _FetchRewardedVideo();

		[DllImport("__Internal")]
		private static extern bool _IsRewardedVideoLoaded();

		[DllImport("__Internal")]
		private static extern void _ShowRewardedVideo(string screen_name);

		[DllImport("__Internal")]
		private static extern void _ShowInterstitial(string transitionFrom, string transitionTo);

		[DllImport("__Internal")]
		private static extern void _StartShowingVideoGallery();

		#endregion

		override public bool IsRewardedVideoLoaded()
		{
			return _IsRewardedVideoLoaded();
		}

		override public void ShowRewardedVideo(string screen_name)
		{
			_ShowRewardedVideo(screen_name);
		}

		override public void ShowInterstitial(string transitionFrom = "*", string transitionTo = "*")
		{
			_ShowInterstitial(transitionFrom, transitionTo);
		}

		override public void ShowVideoGallery()
		{
			_StartShowingVideoGallery();
		}
	}

	/// <summary>
	/// Editor implementation.
	/// </summary>
	public class EditorVideoPlugin : VideoPlugin
	{
		/// <summary>
		/// The editor always reports no loaded video, so callers that check this first never show
		/// one there.
		/// </summary>
		override public bool IsRewardedVideoLoaded()
		{
			return false;
		}

		override public void ShowRewardedVideo(string screen_name)
		{
		}

		override public void ShowInterstitial(string transitionFrom = "*", string transitionTo = "*")
		{
		}

		override public void ShowVideoGallery()
		{
		}
	}
}
