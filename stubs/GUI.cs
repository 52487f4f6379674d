// Stand-in for Unity 4's immediate-mode GUI: groups offset what is inside them, labels are
// recorded for the host, and a button is pressed when mouse button 0 goes down inside it
// (GUI coordinates, y from the top of the screen).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		static readonly Stack<Vector2> groups = new Stack<Vector2>();

		/// <summary>
		/// Host side: the label texts drawn this frame.
		/// </summary>
		public static readonly List<string> labels = new List<string>();

		static Vector2 origin => groups.Count == 0 ? new Vector2(0, 0) : groups.Peek();

		public static void BeginGroup(Rect position, string text, GUIStyle style)
		{
			groups.Push(new Vector2(origin.x + position.x, origin.y + position.y));
		}

		public static void EndGroup()
		{
			groups.Pop();
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			labels.Add(text);
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			float x = Input.mousePosition.x - origin.x;
			float y = Screen.height - Input.mousePosition.y - origin.y;
			return Input.GetMouseButtonDown(0) && x >= position.x && x < position.x + position.width &&
			       y >= position.y && y < position.y + position.height;
		}
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle();
		public GUIStyle[] customStyles = new GUIStyle[0];

		public GUIStyle GetStyle(string styleName)
		{
			return styleName == "label" ? label : Array.Find(customStyles, style => style.name == styleName);
		}
	}

	public class GUIStyle
	{
		public string name;
		public GUIStyleState normal = new GUIStyleState();
		public int fontSize;
	}

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}
}
