// Stand-in for the Unity engine: immediate-mode GUI that draws nothing. GUI.Label keeps what it drew, and the
// host clicks controls by their text and sets sliders by the label drawn before them (see Engine).
namespace UnityEngine
{
	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Rect
	{
		/// <summary>
		/// Keeps none of its arguments in this stub, unlike Unity's Rect, which stores the position
		/// and size.
		/// </summary>
		public Rect(float x, float y, float width, float height)
		{
		}
	}

	public struct Vector2
	{
		public Vector2(float x, float y)
		{
		}
	}

	public struct Vector3
	{
		public Vector3(float x, float y, float z)
		{
		}
	}

	public struct Quaternion
	{
		/// <summary>
		/// Gives an all-zero quaternion here, while Unity's identity is the no-rotation quaternion
		/// with w equal to one.
		/// </summary>
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Matrix4x4
	{
		/// <summary>
		/// Ignores its arguments and gives a default matrix, unlike Unity, which builds the
		/// translation, rotation and scale matrix.
		/// </summary>
		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
		{
			return new Matrix4x4();
		}
	}

	public enum TextAnchor
	{
		UpperLeft,
	}

	public enum FontStyle
	{
		Normal,
		Bold,
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public TextAnchor alignment;
		public int fontSize;
		public FontStyle fontStyle;
		public GUIStyleState normal = new GUIStyleState();
	}

	public sealed class GUILayoutOption
	{
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		public static Matrix4x4 matrix { get; set; }

		public static bool Button(Rect position, string text)
		{
			return Engine.click == text;
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Engine.LabelText = text;
			Engine.LabelColor = style.normal.textColor;
		}

		public static Rect ModalWindow(int id, Rect clientRect, WindowFunction func, string text)
		{
			func(id);
			return clientRect;
		}

		public static void FocusWindow(int windowID)
		{
		}
	}

	public static class GUILayout
	{
		public static GUILayoutOption Width(float width)
		{
			return new GUILayoutOption();
		}

		public static GUILayoutOption Height(float height)
		{
			return new GUILayoutOption();
		}

		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options)
		{
			return scrollPosition;
		}

		public static void EndScrollView()
		{
		}

		public static void BeginVertical(params GUILayoutOption[] options)
		{
		}

		public static void EndVertical()
		{
		}

		public static void BeginHorizontal(params GUILayoutOption[] options)
		{
		}

		public static void EndHorizontal()
		{
		}

		public static void Space(float pixels)
		{
		}

		public static void Label(string text, params GUILayoutOption[] options)
		{
			Engine.lastLayoutLabel = text;
		}

		public static float HorizontalSlider(float value, float leftValue, float rightValue, params GUILayoutOption[] options)
		{
			float set;
			return Engine.Sliders.TryGetValue(Engine.lastLayoutLabel, out set) ? set : value;
		}

		public static bool Toggle(bool value, string text, params GUILayoutOption[] options)
		{
			return Engine.click == text ? !value : value;
		}

		public static bool Button(string text, params GUILayoutOption[] options)
		{
			return Engine.click == text;
		}
	}

	public sealed class Event
	{
		public static Event current { get; } = new Event();

		/// <summary>
		/// Consumes this frame's click, so no later control takes it.
		/// </summary>
		public void Use()
		{
			Engine.click = null;
		}
	}

	public static class Input
	{
		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && Engine.click != null;
		}
	}
}
