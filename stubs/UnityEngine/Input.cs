// A plain stand-in of the Unity engine: input the host feeds, as keys, axes, tilt and touches.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Stationary, Ended, Canceled }

	public enum KeyCode { W = 119 }

	// A touch; position in screen pixels from the bottom-left, as Unity's.
	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static Vector3 acceleration;
		static readonly List<Touch> held = new List<Touch>();

		public static Touch[] touches { get { return held.ToArray(); } }
		public static int touchCount { get { return held.Count; } }
		public static Touch GetTouch(int index) { return held[index]; }
		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float value) ? value : 0; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }

		// The host's touch: it begins on the next frame and is held until Release.
		public static void Press(Vector2 position) { held.Add(new Touch { position = position, phase = TouchPhase.Began }); }

		public static void Release()
		{
			for (int i = 0; i < held.Count; i++) held[i] = new Touch { position = held[i].position, phase = TouchPhase.Ended };
		}

		internal static void EndFrame()
		{
			held.RemoveAll(t => t.phase == TouchPhase.Ended);
			for (int i = 0; i < held.Count; i++) held[i] = new Touch { position = held[i].position, phase = TouchPhase.Stationary };
		}
	}
}
