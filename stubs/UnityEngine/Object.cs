// Stand-in for the Unity engine: game objects, their components, and the messages that Unity sends them.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;

		public GameObject()
		{
			Engine.objects.Add(this);
		}

		/// <summary>
		/// Attaches a new component and calls its Awake before returning, as Unity does.
		/// </summary>
		public Component AddComponent(Type componentType)
		{
			var component = (Component)Activator.CreateInstance(componentType);
			component.gameObject = this;
			components.Add(component);
			Engine.Call(component, "Awake");
			return component;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public void SetActive(bool value)
		{
			active = value;
		}

		/// <summary>
		/// Calls the public method of that name on each component, with the value as its one
		/// argument, or with none where the method takes none.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (Component component in components.ToArray())
			{
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.Instance);
				if (method != null)
				{
					received = true;
					Engine.Invoke(component, method, method.GetParameters().Length == 0 ? null : new[] { value });
				}
			}
			if (!received)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}
	}
}
