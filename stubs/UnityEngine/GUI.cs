// Stand-in for Unity's immediate-mode GUI (UnityEngine.GUI): nothing is drawn; each frame's
// labels and buttons are kept for the host to list, and a host click presses the button under it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [Serializable]
    public class GUIStyleState
    {
        public Color textColor = Color.black;
    }

    [Serializable]
    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public class GUISkin
    {
        public GUIStyle label = new GUIStyle();
        public GUIStyle button = new GUIStyle { alignment = TextAnchor.MiddleCenter };
    }

    public static class GUI
    {
        public delegate void WindowFunction(int id);

        public struct Drawn
        {
            public string kind, text;
            public Rect rect;

            public override string ToString() { return kind + " \"" + text + "\" " + rect; }
        }

        static readonly GUISkin defaultSkin = new GUISkin();
        static GUISkin current = defaultSkin;
        static List<Drawn> drawing = new List<Drawn>();
        static Vector2 origin;
        internal static Vector2? click;

        public static Color contentColor = Color.white;

        // A null skin means the default one, as in Unity.
        public static GUISkin skin
        {
            get { return current; }
            set { current = value ?? defaultSkin; }
        }

        // What the last frame drew, in screen coordinates.
        public static IReadOnlyList<Drawn> LastFrame { get; private set; } = new List<Drawn>();

        // Called by the host: the first button drawn under the point in the next frame is pressed.
        public static void Click(float x, float y) { click = new Vector2(x, y); }

        public static void Label(Rect position, string text) { Label(position, text, skin.label); }

        public static void Label(Rect position, string text, GUIStyle style) { Record("label", position, text); }

        public static bool Button(Rect position, string text) { return Button(position, text, skin.button); }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Rect onScreen = Record("button", position, text);
            if (click == null || !onScreen.Contains(click.Value)) return false;
            click = null;
            return true;
        }

        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
        {
            Record("window", clientRect, text);
            Vector2 outer = origin;
            origin = new Vector2(clientRect.x, clientRect.y);
            try { func(id); }
            finally { origin = outer; }
            return clientRect;
        }

        static Rect Record(string kind, Rect position, string text)
        {
            Rect onScreen = new Rect(position.x + origin.x, position.y + origin.y, position.width, position.height);
            drawing.Add(new Drawn { kind = kind, text = text, rect = onScreen });
            return onScreen;
        }

        internal static void BeginFrame()
        {
            drawing = new List<Drawn>();
            origin = Vector2.zero;
        }

        internal static void EndFrame() { LastFrame = drawing; }

        internal static void Reset()
        {
            current = defaultSkin;
            LastFrame = drawing = new List<Drawn>();
        }
    }
}
