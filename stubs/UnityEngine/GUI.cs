// Stand-in for the engine's input and immediate-mode GUI (UnityEngine), with no renderer: input is set
// by the host, and each OnGUI pass keeps a record of what it drew for the host to print.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Input state is set by the host each frame, and EndFrame copies it aside, so GetKeyDown and
    /// the release test in GUI.Button compare this frame with the last. BeginFrame clears the draw
    /// record and the group offsets, and it notes where a new press began.
    /// </summary>
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum KeyCode { None, A, B, D, F, S, V, W, Escape, Space, Return, UpArrow, DownArrow, LeftArrow, RightArrow }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        static Touch[] current = new Touch[0];
        static readonly HashSet<KeyCode> heldBefore = new HashSet<KeyCode>();
        internal static bool mouseBefore;

        /// <summary>The keys held this frame, set by the host.</summary>
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static Touch[] touches { get { return current; } }
        public static Vector3 mousePosition { get; private set; }

        /// <summary>Sets this frame's touches; the first one drives the mouse, as on a phone.</summary>
        public static void SetTouches(params Touch[] value)
        {
            current = value;
            if (value.Length > 0) mousePosition = new Vector3(value[0].position.x, value[0].position.y, 0);
        }
        internal static bool MouseHeld { get { return current.Length > 0 && current[0].phase != TouchPhase.Ended && current[0].phase != TouchPhase.Canceled; } }
        internal static void EndFrame()
        {
            heldBefore.Clear();
            heldBefore.UnionWith(keys);
            mouseBefore = MouseHeld;
        }

        public static bool GetMouseButton(int button) { return button == 0 && MouseHeld; }
        public static bool GetKey(KeyCode key) { return keys.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key) && !heldBefore.Contains(key); }
        public static float GetAxis(string axis)
        {
            // Any axis but Vertical gives 0 here. Vertical is a raw -1, 0 or 1 from the arrow or W
            // and S keys, unlike Unity, which smooths the axis over time.
            if (axis != "Vertical") return 0;
            return (GetKey(KeyCode.UpArrow) || GetKey(KeyCode.W) ? 1 : 0) - (GetKey(KeyCode.DownArrow) || GetKey(KeyCode.S) ? 1 : 0);
        }
    }

    public enum FontStyle { Normal, Bold }
    public class GUIStyleState { public Texture2D background; public Color textColor; }
    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
        public Font font;
        public int fontSize;
        public FontStyle fontStyle;
    }

    public static class GUI
    {
        /// <summary>One thing an OnGUI pass drew, with its rect in screen pixels (y down).</summary>
        public class Item
        {
            public string Kind, Text, Texture;
            public Rect Rect;
            public override string ToString() { return Kind + (Text != null ? " \"" + Text + "\"" : "") + (Texture != null ? " " + Texture : "") + " " + Rect; }
        }
        /// <summary>What the last frame's OnGUI drew.</summary>
        public static readonly List<Item> Drawn = new List<Item>();
        static readonly Stack<Vector2> groups = new Stack<Vector2>();
        static Vector2 offset;
        internal static Vector2 pressPosition;

        static Vector2 Mouse { get { return new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y); } }
        internal static void BeginFrame()
        {
            Drawn.Clear();
            groups.Clear();
            offset = new Vector2(0, 0);
            if (Input.MouseHeld && !Input.mouseBefore) pressPosition = Mouse;
        }
        static Rect ToScreen(Rect r) { return new Rect(r.x + offset.x, r.y + offset.y, r.width, r.height); }
        static Rect Draw(string kind, Rect r, string text, Texture2D texture)
        {
            Rect s = ToScreen(r);
            Drawn.Add(new Item { Kind = kind, Text = text, Texture = texture ? texture.name : null, Rect = s });
            return s;
        }

        public static void Label(Rect position, string text) { Draw("label", position, text, null); }
        /// <summary>
        /// The style is ignored here, unlike Unity, which draws the label with it.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style) { Draw("label", position, text, null); }
        public static void DrawTexture(Rect position, Texture2D image) { Draw("texture", position, null, image); }
        // True once, for a press that began and was released inside it.
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Rect s = Draw("button", position, text == "" ? null : text, style.normal.background);
            return !Input.MouseHeld && Input.mouseBefore && s.Contains(Mouse) && s.Contains(pressPosition);
        }
        // True while a press is held inside it.
        public static bool RepeatButton(Rect position, string text, GUIStyle style)
        {
            Rect s = Draw("button", position, text == "" ? null : text, style.normal.background);
            return Input.MouseHeld && s.Contains(Mouse);
        }
        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
        {
            Rect s = ToScreen(position);
            return Input.MouseHeld && s.Contains(Mouse) ? leftValue + (Mouse.x - s.x) / s.width * (rightValue - leftValue) : value;
        }
        public static float VerticalSlider(Rect position, float value, float topValue, float bottomValue)
        {
            Rect s = ToScreen(position);
            return Input.MouseHeld && s.Contains(Mouse) ? topValue + (Mouse.y - s.y) / s.height * (bottomValue - topValue) : value;
        }
        public static void BeginGroup(Rect position)
        {
            groups.Push(offset);
            offset = new Vector2(offset.x + position.x, offset.y + position.y);
        }
        public static void EndGroup() { offset = groups.Pop(); }
    }
}
