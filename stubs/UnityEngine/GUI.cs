/*
 * Stand-in for the Unity engine, not Unity itself: the immediate-mode GUI. Nothing is rendered;
 * each frame's buttons, labels and boxes are recorded for the host to show, and a click set by
 * the host goes to the first button drawn under it.
 */
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		public static GUISkin skin;
		public static Color color = new Color(1f, 1f, 1f, 1f);
		/// <summary>
		/// Set by the host: where the mouse is clicked in the next frame.
		/// </summary>
		public static Vector2? click;
		/// <summary>
		/// What the frame drew: "button", "label" or "box", its rect and its text.
		/// </summary>
		public static List<(string kind, Rect rect, string text)> drawn = new List<(string kind, Rect rect, string text)>();

		/// <summary>
		/// True in the frame of the click, for the first button whose rect holds it.
		/// </summary>
		public static bool Button(Rect position, string text, GUIStyle style = null)
		{
			drawn.Add(("button", position, text));
			if (click == null || !position.Contains(click.Value))
			{
				return false;
			}
			click = null;
			return true;
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			drawn.Add(("label", position, text));
		}

		public static void Box(Rect position, string text, GUIStyle style)
		{
			drawn.Add(("box", position, text));
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode = ScaleMode.StretchToFill)
		{
		}

		public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords)
		{
		}
	}

	public class GUIStyle
	{
		public int fontSize;
		public TextAnchor alignment;

		public GUIStyle(string styleName)
		{
		}
	}

	public class GUISkin : Object
	{
	}

	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public enum TextAnchor
	{
		UpperLeft,
		UpperCenter,
		UpperRight,
		MiddleLeft,
		MiddleCenter,
		MiddleRight,
		LowerLeft,
		LowerCenter,
		LowerRight
	}

	public enum ScaleMode
	{
		StretchToFill,
		ScaleAndCrop,
		ScaleToFit
	}
}
