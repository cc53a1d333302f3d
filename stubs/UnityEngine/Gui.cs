// Stand-in for the Unity engine's immediate-mode GUI (namespace UnityEngine): GUI, GUIUtility,
// GUIStyle, GUISkin and GUITexture. Nothing is drawn: each texture, label, button, toggle, box and
// turn becomes a line of the frame's screen, with its rect as it lands on the screen, and buttons
// and toggles answer to the frame's click.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	public class GUIStyle
	{
		public string name = "";
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState active = new GUIStyleState();
		public GUIStyleState focused = new GUIStyleState();
		public int fontSize;

		public GUIStyle(string name) { this.name = name; }
	}

	public class GUISkin : Object
	{
		public GUIStyle button = new GUIStyle("button");
		public GUIStyle horizontalScrollbar = new GUIStyle("horizontalscrollbar");
		public GUIStyle[] customStyles = new GUIStyle[0];

		public GUIStyle GetStyle(string styleName)
		{
			foreach (GUIStyle s in customStyles)
				if (string.Equals(s.name, styleName, StringComparison.OrdinalIgnoreCase)) return s;
			if (string.Equals(styleName, button.name, StringComparison.OrdinalIgnoreCase)) return button;
			if (string.Equals(styleName, horizontalScrollbar.name, StringComparison.OrdinalIgnoreCase)) return horizontalScrollbar;
			Debug.LogError("Unable to find style '" + styleName + "' in skin '" + name + "'");
			return new GUIStyle("none");
		}
	}

	public static class GUI
	{
		static readonly GUISkin builtin = new GUISkin { name = "builtin" };
		static readonly Stack<KeyValuePair<Vector2, Rect>> views = new Stack<KeyValuePair<Vector2, Rect>>();
		static Vector2 origin;
		static Rect clip;
		internal static bool used;

		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static GUISkin skin;

		/// <summary>Each script's OnGUI starts with the identity matrix, the built-in skin and no scroll view.</summary>
		internal static void BeginScript()
		{
			matrix = Matrix4x4.identity;
			skin = builtin;
			origin = Vector2.zero;
			clip = new Rect(0, 0, Screen.width, Screen.height);
			views.Clear();
		}

		static Rect Place(Rect r)
		{
			Vector3 a = matrix.MultiplyPoint3x4(new Vector3(r.x + origin.x, r.y + origin.y, 0));
			Vector3 b = matrix.MultiplyPoint3x4(new Vector3(r.xMax + origin.x, r.yMax + origin.y, 0));
			return new Rect(Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Abs(b.x - a.x), Math.Abs(b.y - a.y));
		}

		static Rect Show(string what, Rect r)
		{
			Rect s = Place(r);
			if (s.xMax >= clip.xMin && s.xMin < clip.xMax && s.yMax >= clip.yMin && s.yMin < clip.yMax)
				Engine.screen.Add(what + " " + s);
			return s;
		}

		/// <summary>True for the first control that this frame's click lands in, inside the clip.</summary>
		static bool Hit(Rect s)
		{
			if (used || Engine.click == null || !clip.Contains(Engine.click.Value) || !s.Contains(Engine.click.Value))
				return false;
			used = true;
			return true;
		}

		static string Look(GUIStyle style)
		{
			return style.name + "[" + (style.normal.background == null ? "" : style.normal.background.name) + "]";
		}

		public static void DrawTexture(Rect position, Texture image) { Show("texture " + (image == null ? "(none)" : image.name), position); }

		public static void Label(Rect position, string text, GUIStyle style) { Show("label \"" + text + "\"", position); }

		public static void Box(Rect position, string text) { Show("box \"" + text + "\"", position); }

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			return Hit(Show("button " + Look(style) + (text.Length > 0 ? " \"" + text + "\"" : ""), position));
		}

		public static bool Toggle(Rect position, bool value, string text, GUIStyle style)
		{
			return Hit(Show("toggle " + Look(style) + " \"" + text + "\" " + (value ? "on" : "off"), position)) ? !value : value;
		}

		/// <summary>
		/// Shows the content through the view at position: content points are offset by the view's
		/// corner less the scroll, clicks are clipped to the view, and the scroll stays inside the content.
		/// </summary>
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			scrollPosition.x = Mathf.Clamp(scrollPosition.x, 0, Math.Max(0, viewRect.width - position.width));
			scrollPosition.y = Mathf.Clamp(scrollPosition.y, 0, Math.Max(0, viewRect.height - position.height));
			Rect s = Place(position);
			views.Push(new KeyValuePair<Vector2, Rect>(origin, clip));
			float x0 = Math.Max(clip.xMin, s.xMin), y0 = Math.Max(clip.yMin, s.yMin);
			clip = new Rect(x0, y0, Math.Max(0, Math.Min(clip.xMax, s.xMax) - x0), Math.Max(0, Math.Min(clip.yMax, s.yMax) - y0));
			origin = new Vector2(origin.x + position.x - scrollPosition.x, origin.y + position.y - scrollPosition.y);
			return scrollPosition;
		}

		public static void EndScrollView()
		{
			KeyValuePair<Vector2, Rect> outer = views.Pop();
			origin = outer.Key;
			clip = outer.Value;
		}
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			Engine.screen.Add("turn " + Num(angle) + " about " + Num(pivotPoint.x) + " " + Num(pivotPoint.y));
		}

		static string Num(float f)
		{
			return (Math.Round(f, 1) + 0.0).ToString("0.#", CultureInfo.InvariantCulture);
		}
	}

	/// <summary>A flat picture placed at transform.position, in fractions of the screen, plus pixelInset.</summary>
	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;

		Rect Area()
		{
			return new Rect(transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}

		/// <summary>Whether a screen point, in pixels from the bottom left, is inside.</summary>
		public bool HitTest(Vector3 screenPosition) { return Area().Contains(new Vector2(screenPosition.x, screenPosition.y)); }

		/// <summary>The area from the top left, as the screen's lines give rects.</summary>
		internal Rect ScreenRect()
		{
			Rect a = Area();
			return new Rect(a.x, Screen.height - a.yMax, a.width, a.height);
		}
	}
}
