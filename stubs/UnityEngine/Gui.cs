// A plain stand-in of the Unity engine: an immediate-mode GUI that records what it draws and answers the host's clicks.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor { MiddleCenter }

	public enum FontStyle { Normal, Italic }

	[Serializable]
	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	[Serializable]
	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState hover = new GUIStyleState();
		public GUIStyleState active = new GUIStyleState();
		public int fontSize;
		public FontStyle fontStyle;
		public TextAnchor alignment;
	}

	public class GUISkin : Object
	{
	}

	// One draw of the last GUI pass: its rect on the screen, the angle GUI.matrix turns it by, and its texture or text.
	public class Draw
	{
		public string kind, texture, text;
		public Rect rect;
		public float angle;
	}

	public static class GUI
	{
		public static Color color = Color.white;
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static readonly List<Draw> draws = new List<Draw>();
		internal static Vector2? click;
		internal static Vector2 offset;
		static readonly Stack<Vector2> groups = new Stack<Vector2>();

		// The host's click at a screen point, answered by the first button or toggle under it on the next frame.
		public static void Click(Vector2 point) { click = point; }

		public static void DrawTexture(Rect position, Texture image) { Add("texture", position, image == null ? null : image.name, null); }
		public static void Label(Rect position, string text, GUIStyle style) { Add("label", position, null, text); }
		public static bool Button(Rect position, string text, GUIStyle style) { return Add("button", position, Name(style), text); }
		public static bool Toggle(Rect position, bool value, string text, GUIStyle style) { return Add("toggle", position, Name(style), text) ? !value : value; }

		public static void BeginGroup(Rect position)
		{
			groups.Push(offset);
			offset = new Vector2(offset.x + position.x, offset.y + position.y);
		}

		public static void EndGroup() { offset = groups.Pop(); }

		static string Name(GUIStyle style) { return style.normal.background == null ? null : style.normal.background.name; }

		static bool Add(string kind, Rect position, string texture, string text)
		{
			var screen = new Rect(position.x + offset.x, position.y + offset.y, position.width, position.height);
			draws.Add(new Draw { kind = kind, rect = screen, angle = matrix.angle, texture = texture, text = text });
			bool control = kind == "button" || kind == "toggle";
			if (!control || click == null || !screen.Contains(click.Value)) return false;
			click = null;
			return true;
		}
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			double a = angle * Math.PI / 180;
			float c = (float)Math.Cos(a), s = (float)Math.Sin(a), x = pivotPoint.x + GUI.offset.x, y = pivotPoint.y + GUI.offset.y;
			GUI.matrix = new Matrix4x4 { m00 = c, m01 = -s, m03 = x - c * x + s * y, m10 = s, m11 = c, m13 = y - s * x - c * y } * GUI.matrix;
		}
	}

	// A screen texture; its rect is its transform's position and scale times the screen, plus pixelInset.
	public class GUITexture : Behaviour
	{
		public Rect pixelInset;

		public bool HitTest(Vector2 screenPosition)
		{
			Vector3 p = transform.position, s = transform.localScale;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, s.x * Screen.width + pixelInset.width, s.y * Screen.height + pixelInset.height).Contains(screenPosition);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = string.Empty;
	}
}
