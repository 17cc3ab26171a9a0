// Stand-in for Unity's engine: immediate-mode GUI. Nothing is drawn; every call is recorded with
// its absolute rect, text and style name for the host, and a tap makes the first button drawn
// under it in that frame return true.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GUIStyleState
	{
		public Texture2D background;
		public Color textColor = Color.black;
	}

	public sealed class GUIStyle
	{
		public string name = "";
		public GUIStyleState normal = new GUIStyleState();

		internal GUIStyle Copy()
		{
			return new GUIStyle { name = name, normal = new GUIStyleState { background = normal.background, textColor = normal.textColor } };
		}
	}

	public static class GUI
	{
		static readonly Stack<Rect> groups = new Stack<Rect>();
		internal static List<GuiCall> calls = new List<GuiCall>();
		internal static Vector3? tap;

		internal static void BeginFrame(Vector3? tapPoint)
		{
			groups.Clear();
			calls = new List<GuiCall>();
			tap = tapPoint;
		}

		static Rect Record(string kind, Rect position, string text, GUIStyle style, string defaultStyle)
		{
			Rect group = groups.Count > 0 ? groups.Peek() : new Rect(0, 0, Screen.width, Screen.height);
			Rect absolute = new Rect(group.x + position.x, group.y + position.y, position.width, position.height);
			calls.Add(new GuiCall(kind, absolute, text ?? "", style == null ? defaultStyle : style.name, style == null ? Color.black : style.normal.textColor));
			return absolute;
		}

		public static void Box(Rect position, string text) { Record("Box", position, text, null, "box"); }

		public static void Box(Rect position, string text, GUIStyle style) { Record("Box", position, text, style, "box"); }

		public static void Label(Rect position, string text, GUIStyle style) { Record("Label", position, text, style, "label"); }

		public static bool Button(Rect position, string text) { return Button(position, text, null); }

		/// <summary>
		/// Unity returns true on the mouse release inside a button, in the OnGUI pass for that
		/// event. Here the frame's tap makes only the first button drawn under it, within every
		/// open group, return true.
		/// </summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Rect absolute = Record("Button", position, text, style, "button");
			foreach (Rect group in groups)
				if (tap.HasValue && !group.Contains(tap.Value))
					return false;
			if (!tap.HasValue || !absolute.Contains(tap.Value))
				return false;
			tap = null;
			return true;
		}

		public static void BeginGroup(Rect position)
		{
			Rect group = groups.Count > 0 ? groups.Peek() : new Rect(0, 0, 0, 0);
			groups.Push(new Rect(group.x + position.x, group.y + position.y, position.width, position.height));
		}

		public static void BeginGroup(Rect position, string text, GUIStyle style)
		{
			Record("Group", position, text, style, "group");
			BeginGroup(position);
		}

		public static void EndGroup() { groups.Pop(); }
	}
}
