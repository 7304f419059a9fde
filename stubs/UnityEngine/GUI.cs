// Stand-in for the Unity engine: immediate-mode GUI controls answering the host's click; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static GUISkin skin;
		internal static Vector2? click;
		// What labels and text areas showed in the last frame.
		public static readonly List<string> shown = new List<string>();

		// The click taken into GUI space through the matrix, when it lies in the rect.
		static bool Hit(Rect position, out Vector2 point)
		{
			point = click.HasValue ? matrix.InversePoint(click.Value) : Vector2.zero;
			return click.HasValue && position.Contains(point);
		}

		public static bool Button(Rect position, string text) { return Button(position, text, null); }

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Vector2 point;
			return Hit(position, out point);
		}

		public static bool Toggle(Rect position, bool value, string text)
		{
			Vector2 point;
			return Hit(position, out point) ? !value : value;
		}

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			Vector2 point;
			if (!Hit(position, out point))
				return value;
			return leftValue + (point.x - position.x) / position.width * (rightValue - leftValue);
		}

		public static void Label(Rect position, string text) { shown.Add(text); }

		public static string TextArea(Rect position, string text)
		{
			shown.Add(text);
			return text;
		}

		internal static void Reset()
		{
			click = null;
			shown.Clear();
			matrix = Matrix4x4.identity;
			skin = null;
		}
	}

	public class GUIStyle { }

	public class GUISkin : Object { }
}
