// Stand-in for the Unity engine: input that the host sets for the next frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
		public Vector2 deltaPosition;
	}

	public static class Input
	{
		static readonly List<Touch> touches = new List<Touch>();
		static readonly HashSet<string> keysDown = new HashSet<string>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static Vector3 mouse;
		static bool held, down, up;

		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static Vector3 mousePosition { get { return mouse; } }
		/// <summary>
		/// Only button 0 is ever pressed here, fed by touch 0, whereas Unity also reports the other
		/// buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetKeyDown(string name) { return keysDown.Contains(name); }

		public static float GetAxis(string axisName)
		{
			float value;
			// An unknown axis reads 0 here, where Unity throws.
			return axes.TryGetValue(axisName, out value) ? value : 0;
		}

		// As on a phone, touch 0 also moves the mouse and presses button 0 (down on Began, up on Ended).
		public static void SetTouch(TouchPhase phase, Vector2 position, Vector2 deltaPosition)
		{
			touches.Add(new Touch { phase = phase, position = position, deltaPosition = deltaPosition });
			if (touches.Count > 1)
				return;
			mouse = position;
			down = phase == TouchPhase.Began;
			up = phase == TouchPhase.Ended || phase == TouchPhase.Canceled;
			held = !up;
		}

		public static void SetKeyDown(string name) { keysDown.Add(name); }
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

		internal static void EndFrame()
		{
			touches.Clear();
			keysDown.Clear();
			axes.Clear();
			down = up = false;
		}

		internal static void Reset()
		{
			EndFrame();
			held = false;
			mouse = Vector3.zero;
		}
	}
}
