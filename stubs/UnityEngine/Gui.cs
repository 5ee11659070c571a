// A plain stand-in for the Unity engine, not Unity itself: the immediate-mode GUI draws no pixels but
// keeps each frame's texts for the host, and answers the buttons that the host clicks or holds.

namespace UnityEngine
{
	/// <summary>
	/// A text style.
	/// </summary>
	public sealed class GUIStyle
	{
		public int fontSize;
	}

	/// <summary>
	/// The styles the GUI draws with.
	/// </summary>
	public sealed class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle();
	}

	/// <summary>
	/// Boxes and buttons placed by rectangle.
	/// </summary>
	public static class GUI
	{
		static readonly GUISkin standard = new GUISkin();
		static GUISkin current;

		/// <summary>
		/// Null gives the default skin.
		/// </summary>
		public static GUISkin skin { get { return current ?? standard; } set { current = value; } }

		public static Matrix4x4 matrix;

		public static void Box(Rect position, string text)
		{
			Host.Draw(text);
		}

		/// <summary>
		/// True in the frame in which the host clicks this caption.
		/// </summary>
		public static bool Button(Rect position, string text)
		{
			Host.Draw(text);
			return text == Host.clicked;
		}

		/// <summary>
		/// True while the host holds this caption.
		/// </summary>
		public static bool RepeatButton(Rect position, string text)
		{
			Host.Draw(text);
			return text == Host.held;
		}
	}

	/// <summary>
	/// Texts placed one after another; areas and spacing only place them.
	/// </summary>
	public static class GUILayout
	{
		public static void BeginArea(Rect screenRect) { }

		public static void EndArea() { }

		public static void Space(float pixels) { }

		public static void Label(string text)
		{
			Host.Draw(text);
		}

		public static void BeginHorizontal() { }

		public static void EndHorizontal() { }
	}

	/// <summary>
	/// The screen, 1280 by 800.
	/// </summary>
	public static class Screen
	{
		public static int width { get { return 1280; } }

		public static int height { get { return 800; } }
	}
}
