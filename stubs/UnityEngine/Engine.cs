// Stand-in for the Unity engine: the host's side of it, which a game never sees. Tests and the example run
// the engine's frames with it, click IMGUI controls by their text and read what was drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static string click;
		internal static string lastLayoutLabel;

		/// <summary>
		/// The text and colour of the last GUI.Label drawn.
		/// </summary>
		public static string LabelText { get; internal set; }
		public static Color LabelColor { get; internal set; }

		/// <summary>
		/// The value that the slider drawn after a label of that text returns.
		/// </summary>
		public static readonly Dictionary<string, float> Sliders = new Dictionary<string, float>();

		/// <summary>
		/// One frame: Start once, then Update and OnGUI, on each MonoBehaviour of each active object.
		/// The control whose text is clickedText is clicked in this frame.
		/// </summary>
		public static void RunFrame(string clickedText = null)
		{
			click = clickedText;
			List<MonoBehaviour> behaviours = objects.Where(o => o.active).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (!behaviour.started)
				{
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			}
			behaviours.ForEach(behaviour => Call(behaviour, "Update"));
			behaviours.ForEach(behaviour => Call(behaviour, "OnGUI"));
			click = null;
		}

		/// <summary>
		/// Destroys every object and forgets every log subscriber, activity call and answer, and
		/// slider value, as a fresh start of the game would.
		/// </summary>
		public static void Reset()
		{
			objects.Clear();
			Application.ForgetSubscribers();
			AndroidJavaClass.currentActivity.Calls.Clear();
			AndroidJavaClass.currentActivity.Answers.Clear();
			Sliders.Clear();
			LabelText = null;
		}

		/// <summary>
		/// Calls a message such as Awake or Update, public or not, where the component has it.
		/// </summary>
		internal static void Call(Component component, string methodName)
		{
			MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (method != null)
			{
				Invoke(component, method, null);
			}
		}

		/// <summary>
		/// An exception thrown by the method is logged as Unity logs it, and goes no further.
		/// </summary>
		internal static void Invoke(Component component, MethodInfo method, object[] args)
		{
			try
			{
				method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
			catch (Exception e)
			{
				Application.Log(e.GetType().Name + ": " + e.Message, e.StackTrace, LogType.Exception);
			}
		}
	}
}
