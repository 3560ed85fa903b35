// Stand-in for the Unity engine's immediate GUI: nothing is drawn; each item is recorded for the host, and a
// click that the host gives for a frame is answered by the first button whose rect holds it.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Art is left out, so a content counts as blank.</summary>
    public class GUIContent { }

    public class Font { }

    public enum TextAnchor { UpperLeft, MiddleCenter }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public Font font;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
        public TextAnchor alignment;
        public GUIStyle() { }
        public GUIStyle(GUIStyle other)
        {
            font = other.font;
            fontSize = other.fontSize;
            normal.textColor = other.normal.textColor;
            alignment = other.alignment;
        }
    }

    public class GUISkin
    {
        public GUIStyle button = new GUIStyle();
    }

    public static class GUI
    {
        public static GUISkin skin = new GUISkin();
        /// <summary>What the last frame's OnGUI calls drew: kind, rect and text.</summary>
        public static readonly List<(string kind, Rect rect, string text)> items = new List<(string kind, Rect rect, string text)>();
        /// <summary>A click in GUI coordinates (origin top left) that the host gives for the next frame.</summary>
        public static Vector2? click;

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            items.Add(("Button", position, text));
            if (click == null || !position.Contains(click.Value))
                return false;
            click = null;
            return true;
        }
        public static bool Button(Rect position, GUIContent content) => Button(position, "", null);
        public static void Box(Rect position, GUIContent content) => items.Add(("Box", position, ""));
        public static void Box(Rect position, GUIContent content, GUIStyle style) => Box(position, content);
        public static void Label(Rect position, string text, GUIStyle style) => items.Add(("Label", position, text));
    }
}
