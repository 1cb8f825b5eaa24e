/*
 * Tests the debug menu that SdkTest's Android setup plus an added DebugMenu component produce,
 * driving it one frame at a time with Engine.RunFrame. Passing a label to RunFrame clicks the
 * control of that name in that frame. Buttons, sliders and checkboxes are registered through
 * DebugMenu's static Add methods, and their callbacks fill local counters or lists. Native effects
 * are read from the activity's Calls log.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Renrebex.Sdk.Tests
{
	/// <summary>
	/// The menu is added as a devel build adds it; a click on "DBG" opens it.
	/// </summary>
	public class DebugMenuTests : SdkTest
	{
		public DebugMenuTests()
		{
			// The base constructor has already reset the engine and created sdk, so each test gets
			// a fresh menu on a fresh object.
			sdk.gameObject.AddComponent<DebugMenu>();
		}

		[Fact]
		public void AButtonInTheOpenMenuCallsItsCallback()
		{
			int clicks = 0;
			DebugMenu.AddDebugButton("Give coins", () => clicks++);

			// The menu is still closed, so a click on a label inside it has no effect.
			Engine.RunFrame("Give coins");
			Assert.Equal(0, clicks);

			// Opening the menu takes one frame, and only the next frame can click the button.
			Engine.RunFrame("DBG");
			Engine.RunFrame("Give coins");
			Assert.Equal(1, clicks);
		}

		[Fact]
		public void SlidersAndCheckboxesCallBackOnlyOnARealChange()
		{
			var speeds = new List<float>();
			var godModes = new List<bool>();
			DebugMenu.AddDebugSlider("Speed", 0, 1, 0.5f, speed => speeds.Add(speed));
			DebugMenu.AddDebugCheckbox("God mode", false, godMode => godModes.Add(godMode));
			Engine.RunFrame("DBG");

			// The asserts show that 0.505 is not reported while 0.512 and 0.8 are, so small moves
			// around the start value raise no callback.
			Engine.Sliders["Speed"] = 0.505f;
			Engine.RunFrame();
			Engine.Sliders["Speed"] = 0.512f;
			Engine.RunFrame();
			Engine.Sliders["Speed"] = 0.8f;
			Engine.RunFrame();
			// Each click toggles the checkbox: the first gives true and the second false, with an
			// empty frame between them.
			Engine.RunFrame("God mode");
			Engine.RunFrame();
			Engine.RunFrame("God mode");

			Assert.Equal(new[] { 0.512f, 0.8f }, speeds);
			Assert.Equal(new[] { true, false }, godModes);
		}

		[Fact]
		public void FpsCounterIsColouredByRateAndShowsAtMostSixty()
		{
			// Green at 100 frames per second, and the label is capped at "60" rather than showing
			// 100.
			Assert.Equal(new Color(0, 1, 0, 1), ColourAtSteadyFrameTime(1f / 100));
			Assert.Equal("60", Engine.LabelText);
			Assert.Equal(new Color(1, 1, 0, 1), ColourAtSteadyFrameTime(1f / 30));
			Assert.Equal(new Color(1, 0, 0, 1), ColourAtSteadyFrameTime(1f / 10));
		}

		[Fact]
		public void SendLogsAndCrashUnityButtonsReachNativeCode()
		{
			Engine.RunFrame("DBG");
			Engine.RunFrame("Send Logs");
			Engine.RunFrame("Crash Unity");

			// Exactly two calls are logged, so opening the menu reaches no native code by itself.
			Assert.Equal(2, activity.Calls.Count);
			Assert.Equal("sendLogs()", activity.Calls[0]);
			Assert.StartsWith("saveAndSendStackTrace(Exception: CrashGame", activity.Calls[1]);
		}

		/// <summary>
		/// The counter smooths the frame time, so it takes many frames to settle.
		/// </summary>
		private static Color ColourAtSteadyFrameTime(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			// 200 frames at one fixed deltaTime give the smoothed value time to settle before the
			// colour is read.
			for (int frame = 0; frame < 200; frame++)
			{
				Engine.RunFrame();
			}
			return Engine.LabelColor;
		}
	}
}
