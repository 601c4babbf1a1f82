// Stand-in for the Unity engine: the immediate-mode GUI as a text-only renderer. Each window title,
// label, text field and button drawn in a GUI pass is a line of the screen (buttons as [Text]); a
// button returns true when the pending click names its text. Styles are kept but not drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		public delegate void WindowFunction(int id);

		internal static List<string> lines = new List<string>();
		internal static string click;

		public static GUISkin skin = new GUISkin();

		internal static void Record(string text)
		{
			if (text.Length > 0)
			{
				lines.Add(text);
			}
		}

		internal static bool Press(string text)
		{
			lines.Add("[" + text + "]");
			if (click != text)
			{
				return false;
			}
			click = null;
			return true;
		}

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			Record(text);
			func(id);
			return clientRect;
		}

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style)
		{
			return Window(id, clientRect, func, text);
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			return Press(text);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Record(text);
		}
	}

	/// <summary>
	/// Layout calls only return what the layout would keep.
	/// </summary>
	public static class GUILayout
	{
		public static void BeginArea(Rect screenRect, string text, string style)
		{
			GUI.Record(text);
		}

		public static void EndArea()
		{
		}

		public static Vector2 BeginScrollView(Vector2 scrollPosition, bool alwaysShowHorizontal, bool alwaysShowVertical)
		{
			return scrollPosition;
		}

		public static void EndScrollView()
		{
		}

		public static void BeginVertical()
		{
		}

		public static void EndVertical()
		{
		}

		public static void BeginHorizontal()
		{
		}

		public static void EndHorizontal()
		{
		}

		public static void Label(string text, GUIStyle style)
		{
			GUI.Record(text);
		}

		public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options)
		{
			return GUI.Press(text);
		}

		public static string TextField(string text, GUIStyle style, params GUILayoutOption[] options)
		{
			GUI.Record(text);
			return text;
		}

		public static GUILayoutOption Height(float height)
		{
			return new GUILayoutOption();
		}
	}

	public sealed class GUILayoutOption
	{
	}

	public enum TextAnchor
	{
		UpperLeft,
		MiddleCenter
	}

	public class GUIStyle
	{
		public Font font;
		public int fontSize;
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState onNormal = new GUIStyleState();
		public RectOffset border = new RectOffset();
		public RectOffset padding = new RectOffset();

		public GUIStyle()
		{
		}

		public GUIStyle(GUIStyle other)
		{
			font = other.font;
			fontSize = other.fontSize;
			alignment = other.alignment;
		}
	}

	public class GUIStyleState
	{
		public Color textColor;
		public Texture background;
	}

	public class RectOffset
	{
		public int top;
		public int bottom;
	}

	public class GUISkin
	{
		public GUIStyle window = new GUIStyle();
		public GUIStyle button = new GUIStyle();
		public GUIStyle label = new GUIStyle();
		public GUIStyle textField = new GUIStyle();
	}
}
