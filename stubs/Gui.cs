// Stand-in for Unity's immediate-mode GUI, screen and input (UnityEngine), written from this
// project's callers; not Unity's code. Each Label, Button and DrawTexture adds an entry to this
// frame's screen list (Host.Drawn); the click is the point where this frame's touch ended.
using System;
using System.Collections.Generic;
using UnityStandIn;

namespace UnityEngine
{
	public static class GUI
	{
		public static GUISkin skin;
		/// <summary>Lower is on top: the host draws higher depths first.</summary>
		public static int depth;

		public static void Label(Rect position, string text) => Show("label", position, text);
		public static void Label(Rect position, Texture image) => Show("label", position, image?.name);
		public static void DrawTexture(Rect position, Texture image) => Show("texture", position, image?.name);
		public static bool Button(Rect position, string text) => Press(position, text);
		public static bool Button(Rect position, Texture image) => Press(position, image?.name);
		public static bool Button(Rect position, GUIContent content, GUIStyle style) => Press(position, content.text);

		static void Show(string kind, Rect position, string text) => Host.Drawn.Add((kind, position, text));

		/// <summary>True when the click lies in the rect and no earlier button this frame took it.</summary>
		static bool Press(Rect position, string text)
		{
			Show("button", position, text);
			if (!(Host.click is Vector2 point) || !position.Contains(point)) return false;
			Host.click = null;
			return true;
		}
	}

	public sealed class GUISkin : Object { }

	public class GUIContent
	{
		public string text;

		public GUIContent(string text) { this.text = text; }
		public GUIContent(GUIContent src) : this(src.text) { }
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), onHover = new GUIStyleState();
		public RectOffset padding = new RectOffset();
		public int fontSize;
	}

	public class GUIStyleState
	{
		public Color textColor;
		public Texture2D background;
	}

	public class RectOffset
	{
		public int left, right, top, bottom;
	}

	public class Texture : Object { }

	/// <summary>Nothing is drawn, so the pixels are not kept.</summary>
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }

		public void SetPixels(Color[] colors) { }
		public void Apply() { }
	}

	public static class Screen
	{
		public static int width { get; internal set; }
		public static int height { get; internal set; }
	}

	public static class Input
	{
		internal static List<KeyCode> keys = new List<KeyCode>();

		/// <summary>This frame's touches, positions in pixels from the bottom-left.</summary>
		public static Touch[] touches { get; internal set; } = Array.Empty<Touch>();
		public static int touchCount => touches.Length;

		public static Touch GetTouch(int index) => touches[index];
		public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { Escape }
}
