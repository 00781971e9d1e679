// Stand-in for Unity 4.x's immediate-mode GUI: it renders nothing. Each frame it keeps what was
// drawn (kind, screen rect, text or texture name) in Host.Drawn, and a tap that the host placed
// lands on the first button, in drawing order, whose visible screen rect holds the point.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class RectOffset {
		public int top;
	}

	public class GUIStyleState {
		public Texture2D background;
		public Color textColor = Color.black;
	}

	[Serializable]
	public class GUIStyle {
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState active = new GUIStyleState();
		public RectOffset padding = new RectOffset();
		public Font font;
		public int fontSize;
		public TextAnchor alignment;
		public bool wordWrap;
		public float fixedWidth;

		public GUIStyle() { }

		public GUIStyle(GUIStyle other) {
			normal = new GUIStyleState { background = other.normal.background, textColor = other.normal.textColor };
			active = new GUIStyleState { background = other.active.background, textColor = other.active.textColor };
			padding = new RectOffset { top = other.padding.top };
			font = other.font;
			fontSize = other.fontSize;
			alignment = other.alignment;
			wordWrap = other.wordWrap;
			fixedWidth = other.fixedWidth;
		}

		public static GUIStyle none { get { return new GUIStyle(); } }
	}

	public class GUISkin : Object {
		public Font font;
		public GUIStyle button = new GUIStyle();
		public GUIStyle label = new GUIStyle();
		public GUIStyle verticalScrollbar = new GUIStyle { fixedWidth = 16 };
	}

	/// <summary>One control of a frame: kind (button or label), screen rect, visible area, text or texture name.</summary>
	public class DrawnControl {
		public string Kind;
		public Rect Rect;
		public Rect Visible;
		public string Text;
	}

	public static class GUI {
		static GUISkin currentSkin;
		static readonly GUISkin defaultSkin = new GUISkin { name = "default" };
		static readonly Stack<Rect> areas = new Stack<Rect>();
		static readonly Stack<Vector2> offsets = new Stack<Vector2>();

		/// <summary>
		/// Stored but never read in this stub, unlike Unity, where a lower depth draws on top and
		/// takes input first.
		/// </summary>
		public static int depth;
		public static Color color = Color.white;
		public static Color backgroundColor = Color.white;

		/// <summary>Null gives the default skin.</summary>
		public static GUISkin skin {
			get { return currentSkin ?? defaultSkin; }
			set { currentSkin = value; }
		}

		internal static void BeginFrame() {
			areas.Clear();
			offsets.Clear();
			areas.Push(new Rect(0, 0, Screen.width, Screen.height));
			offsets.Push(Vector2.zero);
		}

		public static void Label(Rect position, string text) { Draw("label", position, text, null); }
		public static void Label(Rect position, string text, GUIStyle style) { Draw("label", position, text, style); }
		public static void Label(Rect position, Texture image, GUIStyle style) { Draw("label", position, Name(image), style); }
		public static void DrawTexture(Rect position, Texture image) { Draw("label", position, Name(image), null); }

		public static bool Button(Rect position, string text) { return Draw("button", position, text, null); }
		public static bool Button(Rect position, string text, GUIStyle style) { return Draw("button", position, text, style); }
		public static bool Button(Rect position, Texture image) { return Draw("button", position, Name(image), null); }
		public static bool Button(Rect position, Texture image, GUIStyle style) { return Draw("button", position, Name(image), style); }

		public static void BeginGroup(Rect position) { Enter(position, Vector2.zero); }

		public static void EndGroup() { Leave(); }

		/// <summary>The scroll position comes back held within the content, as Unity's does.</summary>
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical) {
			scrollPosition.x = Math.Max(0, Math.Min(scrollPosition.x, viewRect.width - position.width));
			scrollPosition.y = Math.Max(0, Math.Min(scrollPosition.y, viewRect.height - position.height));
			Enter(position, scrollPosition);
			return scrollPosition;
		}

		public static void EndScrollView() { Leave(); }

		static void Enter(Rect position, Vector2 scroll) {
			Vector2 offset = offsets.Peek();
			Rect screen = new Rect(position.x + offset.x, position.y + offset.y, position.width, position.height);
			areas.Push(Intersect(areas.Peek(), screen));
			offsets.Push(new Vector2(screen.x - scroll.x, screen.y - scroll.y));
		}

		static void Leave() {
			areas.Pop();
			offsets.Pop();
		}

		static Rect Intersect(Rect a, Rect b) {
			float x = Math.Max(a.x, b.x), y = Math.Max(a.y, b.y);
			return new Rect(x, y, Math.Max(0, Math.Min(a.x + a.width, b.x + b.width) - x), Math.Max(0, Math.Min(a.y + a.height, b.y + b.height) - y));
		}

		static string Name(Texture image) { return image == null ? "" : image.name; }

		static bool Draw(string kind, Rect position, string text, GUIStyle style) {
			if (string.IsNullOrEmpty(text) && style != null && style.normal.background != null) {
				text = style.normal.background.name;
			}
			Vector2 offset = offsets.Peek();
			DrawnControl control = new DrawnControl {
				Kind = kind,
				Rect = new Rect(position.x + offset.x, position.y + offset.y, position.width, position.height),
				Visible = areas.Peek(),
				Text = text ?? ""
			};
			Host.Drawn.Add(control);
			return kind == "button" && Host.TakeTap(control);
		}
	}
}
