// Stand-in for the Unity engine's immediate-mode GUI and renderer, not the engine: each control
// writes one line to the console (its kind, its rect in screen coordinates, its text or texture),
// and a Button returns true when the current event is a click inside it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		public static GUISkin skin;
		public static Color color;
		static readonly Stack<Vector2> groups = new Stack<Vector2>();
		static Vector2 origin;

		public static bool Button(Rect position, string text)
		{
			Draw("Button", position, text);
			return Event.current.type == EventType.MouseUp && position.Contains(Event.current.mousePosition);
		}

		public static bool Button(Rect position, Texture image) => Button(position, image.name);
		public static void Label(Rect position, string text) => Draw("Label", position, text);
		public static void Label(Rect position, Texture image) => Draw("Label", position, image.name);

		/// <summary>Until EndGroup, rects and the mouse position are relative to the group.</summary>
		public static void BeginGroup(Rect position, string text, string style)
		{
			Draw("Group", position, text);
			var corner = new Vector2(position.x, position.y);
			Move(corner, 1);
			groups.Push(corner);
		}

		public static void EndGroup() => Move(groups.Pop(), -1);

		static void Move(Vector2 by, int sign)
		{
			origin.x += sign * by.x;
			origin.y += sign * by.y;
			Event.current.mousePosition.x -= sign * by.x;
			Event.current.mousePosition.y -= sign * by.y;
		}

		static void Draw(string kind, Rect r, string text) =>
			Console.WriteLine(FormattableString.Invariant($"{kind} ({origin.x + r.x}, {origin.y + r.y}, {r.width}, {r.height}) {text}"));
	}

	public enum EventType { Repaint, MouseUp, MouseMove }

	public class Event
	{
		public static Event current = new Event();
		public EventType type;
		public Vector2 mousePosition;
	}
}
