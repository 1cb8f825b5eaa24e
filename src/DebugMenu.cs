using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Renrebex.Sdk
{
	/**
	 * A simple debug menu for displaying frame rate and hooking up debug functionality.
	 * To add debug functionality, call AddDebugButton(), AddDebugSlider() or AddDebugCheckbox()
	 * outside this class after all of the debug plugins are included.
	 * 
	 * The debug will be displayed as a simple menu with buttons, sliders and checkboxes.
	 * A button labeled DBG is displayed at the left edge of the screen which when
	 * pressed will display the debug menu over top of the current scene.
	 * 
	 * This script will automatically be added to the primary NativeInterface object as a MonoBehaviour
	 */
	public class DebugMenu : MonoBehaviour
	{

		// ============================
		private float deltaTime = 0.0f;
		/// <summary>
		/// Shared by every DebugMenu instance; entries are only ever appended, so anything
		/// registered stays for the life of the process.
		/// </summary>
		private static List<VesselDebugFeature> debugFeatures = new List<VesselDebugFeature>();

		/// <summary>
		/// Static guard so the built-in buttons are registered once even if Start runs on several
		/// DebugMenu instances or scene reloads.
		/// </summary>
		public static bool mHaveAddedBtns = false;
		private GUIStyle style;
		private bool showMenu = false;
		private Vector2 scrollPosition = new Vector2(0, 0);
		private readonly float DesignWidth = 300;
		private readonly float DesignHeight = 300;
		private Image imgClickThruPreventor;

		// ============================

		private void Start()
		{
			style = new GUIStyle();
			style.alignment = TextAnchor.UpperLeft;
			// Font size scales with screen height: on a 1080-pixel-high screen this is 1080 * 3 /
			// 100 = 32 points.
			style.fontSize = Screen.height * 3 / 100;
			style.fontStyle = FontStyle.Bold;

			// Built-in buttons are appended after whatever was already registered, so earlier
			// AddDebug calls appear above them in the menu.
			if (!mHaveAddedBtns) 
			{
				DebugMenu.AddDebugButton("Send Logs", delegate()
				{
					NativeInterface.Debugging.SendLogs();
				});

				// Only Android gets this entry, since the iOS and editor plugins leave
				// ShowNativeDebugMenu empty.
				if (Application.platform == RuntimePlatform.Android)
				{
					DebugMenu.AddDebugButton("Native Debug Menu", delegate()
					{
						NativeInterface.Debugging.ShowNativeDebugMenu();
					});
				}

				DebugMenu.AddDebugButton("Crash Unity", delegate()
				{
					NativeInterface.Debugging.CrashGame();
				});
				
				DebugMenu.AddDebugButton("Crash Native", delegate()
				{
					NativeInterface.Debugging.CrashNative();
				});
				
				mHaveAddedBtns = true;
			}
		}

		void OnGUI()
		{
			DrawFps();
			DrawDebugGui();
		}

		void Update()
		{
			// Exponential moving average with weight 0.1, smoothing the counter; each frame moves
			// the average a tenth of the way toward the newest frame time.
			deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
		}

		private void DrawFps()
		{
			// deltaTime starts at 0, so before the first Update this divides to infinity and shows
			// the capped value.
			float fps = 1.0f / deltaTime;
			if (fps >= 50)
			{
				style.normal.textColor = new Color(0.0f, 1.0f, 0.0f, 1.0f);
			}
			else if (fps < 50 && fps > 20)
			{
				style.normal.textColor = new Color(1.0f, 1.0f, 0.0f, 1.0f);
			}
			else
			{
				style.normal.textColor = new Color(1.0f, 0.0f, 0.0f, 1.0f);
			}

			// Capped after the colour is chosen, so values above 60 still colour green but display
			// as 60.
			if (fps > 60)
			{
				fps = 60;
			}

			GUI.Label(new Rect(0, 0, Screen.width, Screen.height * 2 / 100), Mathf.Ceil(fps).ToString(), style);
		}

		private void DrawDebugGui()
		{
			// Scales a 300x300 design space uniformly by the smaller axis ratio, so the menu fits
			// on both axes. For 1920x1080: 6.4 and 3.6, factor 3.6.
			float matrixWidth = Screen.width / DesignWidth;
			float matrixHeight = Screen.height / DesignHeight;
			float matrixFactor = matrixWidth;
			if (matrixFactor > matrixHeight)
			{
				matrixFactor = matrixHeight;
			}
			GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(matrixFactor, matrixFactor, 1f));

			// Screen centre in design units; the 300x300 window below is offset by half its size
			// around it.
			float screenX = (Screen.width / matrixFactor) / 2;
			float screenY = (Screen.height / matrixFactor) / 2;

			if (GUI.Button(new Rect(0, screenY - 10, 40, 20), "DBG"))
			{
				// Toggles only on the mouse-up event, so a single press does not flip the menu
				// twice across GUI events.
				if (Input.GetMouseButtonUp(0))
				{
					showMenu = !showMenu;
				}
			}

			if (showMenu)
			{
				// Optional overlay shown while the menu is open; it is only touched when assigned.
				if (imgClickThruPreventor != null)
				{
					imgClickThruPreventor.gameObject.SetActive(true);
				}

				// Window id 0 is reused for the focus call, so both must stay in step.
				GUI.ModalWindow(0, new Rect(screenX - DesignWidth / 2, screenY - DesignHeight / 2, DesignWidth, DesignHeight), DrawDebugWindow, "Vessel Debug Options");
				GUI.FocusWindow(0);
			}
			else
			{
				if (imgClickThruPreventor != null && imgClickThruPreventor.IsActive())
				{
					imgClickThruPreventor.gameObject.SetActive(false);
				}
			}
		}

		private void DrawDebugWindow(int windowID)
		{
			if (GUI.Button(new Rect(250, 0, 48, 18), "X"))
			{
				if (Input.GetMouseButtonUp(0))
				{
					showMenu = !showMenu;
				}
			}

			scrollPosition = GUILayout.BeginScrollView(scrollPosition, GUILayout.Width(280), GUILayout.Height(270));
			GUILayout.BeginVertical();
			foreach(VesselDebugFeature feature in debugFeatures)
			{
				if(feature is VesselDebugSlider)
				{
					GUILayout.BeginHorizontal();
					GUILayout.Label(feature.featureText, GUILayout.Width(60));
					VesselDebugSlider thisSlider = (VesselDebugSlider) feature;
					float newValue = GUILayout.HorizontalSlider(thisSlider.value, thisSlider.min, thisSlider.max, GUILayout.Width(125));
					// A 0.01 threshold keeps tiny float jitter from firing the callback every GUI
					// pass; the stored value moves only with the callback, so slow drags add up.
					if(Math.Abs(newValue - thisSlider.value) > 0.01f)
					{
						thisSlider.FireChanged(newValue);
						thisSlider.value = newValue;
					}
					GUILayout.Label(thisSlider.value.ToString(), GUILayout.Width(55));
					GUILayout.EndHorizontal ();
				}
				else if(feature is VesselDebugCheckbox)
				{
			
					VesselDebugCheckbox thisCheckbox = (VesselDebugCheckbox) feature;
					bool isChecked = GUILayout.Toggle(thisCheckbox.isChecked, thisCheckbox.featureText);
					// The callback fires only when the toggle actually flips, not on every redraw.
					if(isChecked != thisCheckbox.isChecked)
					{
						thisCheckbox.FireChanged(isChecked);
					}
					thisCheckbox.isChecked = isChecked;
				}
				
				else
				{
					if(GUILayout.Button(feature.featureText))
					{
						if (Input.GetMouseButtonUp(0))
						{
							// Consumes the event so no other control handles this same click.
							Event.current.Use();
							((VesselDebugButton) feature).FireClick();
						}
					}
				}
				GUILayout.Space(10);
			}
			GUILayout.EndVertical();
			GUILayout.EndScrollView();
		}

		/**
	     * Adds a simple button to the debug menu.
	     * @param buttonText string text to display on the button in the debug menu
	     * @param callbackMethod method that will be called when this button is clicked.
	     */
		public static void AddDebugButton(string buttonText, VesselDebugButton.DebugButtonCallback callbackMethod)
		{
			VesselDebugButton thisButton = new VesselDebugButton();
			thisButton.featureText = buttonText;
			thisButton.clickCallback = callbackMethod;
			debugFeatures.Add(thisButton);
		}

		/**
	     * Adds a slider to the debug menu which can be moved around and change a value
	     * 
	     */
		public static void AddDebugSlider(string buttonText, float min, float max, float defaultValue, VesselDebugSlider.DebugSliderCallback callbackMethod)
		{
			VesselDebugSlider thisSlider = new VesselDebugSlider();
			thisSlider.featureText = buttonText;
			thisSlider.changeCallback = callbackMethod;
			thisSlider.min = min;
			thisSlider.max = max;
			thisSlider.value = defaultValue;

			debugFeatures.Add(thisSlider);
		}

		/**
	     * Adds a checkbox to the debug menu which can be toggled true or false
	     * @param buttonText string to display next to the toggle in the menu
	     * @param defaultChecked bool
	     * @param callbackMethod method that will be called when this checkbox is toggled.
	     */
		public static void AddDebugCheckbox(string buttonText, bool defaultChecked, VesselDebugCheckbox.DebugCheckboxCallback callbackMethod)
		{
			VesselDebugCheckbox thisCheckbox = new VesselDebugCheckbox();
			thisCheckbox.featureText = buttonText;
			thisCheckbox.changeCallback = callbackMethod;
			thisCheckbox.isChecked = defaultChecked;

			debugFeatures.Add(thisCheckbox);
		}
	}

	/// <summary>
	/// Base for menu entries; anything that is neither a slider nor a checkbox is drawn as a button
	/// and cast to VesselDebugButton.
	/// </summary>
	public abstract class VesselDebugFeature
	{
		public string featureText;
		
		protected VesselDebugFeature()
		{
		}
	}

	/**
	 * Objects in the debug menu which have a single callback button like a normal button
	 * 
	 * Developer supplies a method matching DebugButtonCallback in order to create one of these
 	 */
	public class VesselDebugButton : VesselDebugFeature
	{
		public DebugButtonCallback clickCallback;
		public delegate void DebugButtonCallback();

		public void FireClick()
		{
			// Null callbacks are allowed and make the entry a no-op.
			if(clickCallback != null)
			{
				clickCallback();
			}
		}
	}

	/**
	 * Objects in the debug menu which are Sliders.  These sliders have a min and max value and will fire an event
	 * when the slider is dragged to a new position
	 * 
	 * Developer supplies a method matching DebugSliderCallback in order to create one of these
 	 */
	public class VesselDebugSlider : VesselDebugFeature
	{
		public float value;
		public float min;
		public float max;
		public DebugSliderCallback changeCallback;

		public delegate void DebugSliderCallback(float currentValue);
		
		public void FireChanged(float currentValue)
		{
			if(changeCallback != null)
			{
				changeCallback(currentValue);
			}
		}
	}

	/**
	 * Objects in the debug menu which are true/false
	 * 
	 * Developer supplies a method matching DebugCheckboxCallback in order to create one of these
 	 */
	public class VesselDebugCheckbox : VesselDebugFeature
	{
		public bool isChecked;
		public DebugCheckboxCallback changeCallback;

		public delegate void DebugCheckboxCallback(bool isChecked);
		
		public void FireChanged(bool isChecked)
		{
			if(changeCallback != null)
			{
				changeCallback(isChecked);
			}
		}
	}
}
