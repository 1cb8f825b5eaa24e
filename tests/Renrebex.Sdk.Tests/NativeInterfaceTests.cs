/*
 * Tests how NativeInterface.Create wires its plugins and how static helpers and Unity logging
 * reach the Android activity. Each native call appears in activity.Calls as a "method(args)"
 * string. Splash calls go through in order. Neither log level tested is sent, and only a thrown
 * exception is forwarded with its stack trace.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Renrebex.Sdk.Tests
{
	public class NativeInterfaceTests : SdkTest
	{
		[Fact]
		public void CreateAttachesTheAndroidPluginsToTheNativeInterfaceObject()
		{
			// This order matches the expected type list below, pair by pair.
			var plugins = new object[] { sdk.Application, sdk.Banner, sdk.News, sdk.Store, sdk.Video, sdk.ExcHandler };

			Assert.Equal("NativeInterface", sdk.gameObject.name);
			Assert.Equal(new[] { typeof(AndroidApplicationPlugin), typeof(AndroidBannerPlugin), typeof(AndroidNewsPlugin),
				typeof(AndroidStorePlugin), typeof(AndroidVideoPlugin), typeof(O7ExceptionHandlerAndroid) }, plugins.Select(p => p.GetType()));
			// Every plugin shares sdk.gameObject, so one SendMessage on that object reaches any
			// plugin's entry point.
			Assert.All(plugins, p => Assert.Same(sdk.gameObject, ((Component)p).gameObject));
		}

		[Fact]
		public void SplashScreenCallsReachTheActivity()
		{
			NativeInterface.SplashScreen.SetTipText("Loading");
			NativeInterface.SplashScreen.SetProgress(40);
			NativeInterface.SplashScreen.Hide();

			// Hide is reported to native code as onGameLoaded.
			Assert.Equal(new[] { "setSplashViewTipText(Loading)", "setSplashViewProgress(40)", "onGameLoaded()" }, activity.Calls);
		}

		[Fact]
		public void ReleaseBuildLogsNothing()
		{
			// Neither the DEBUG nor the ERROR message produces a native call.
			NativeInterface.O7Logger.Log("debug", O7LogType.DEBUG);
			NativeInterface.O7Logger.Log("error", O7LogType.ERROR);

			Assert.Empty(activity.Calls);
		}

		[Fact]
		public void OnlyExceptionsReachTheActivityWithTheirStackTrace()
		{
			// A plain error log is not an exception, so nothing is sent.
			Debug.LogError("not an exception");
			Assert.Empty(activity.Calls);

			// The reward flag is missing, so _OnRewardedVideoClosed throws.
			sdk.gameObject.SendMessage("_OnRewardedVideoClosed");

			// Exactly one call results from the throw, and it carries the exception type and the
			// throwing method.
			string call = Assert.Single(activity.Calls);
			Assert.StartsWith("saveAndSendStackTrace(NullReferenceException: ", call);
			Assert.Contains("VideoPlugin._OnRewardedVideoClosed", call);
		}
	}
}
