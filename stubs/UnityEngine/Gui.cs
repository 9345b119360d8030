// Stand-in for the Unity engine: the immediate-mode GUI (GUI, GUILayout, GUIStyle, GUISkin, GUILayoutOption)
// as a text GUI. Each frame's controls are recorded as lines in EngineHost.GuiLines; a button, toggle,
// toolbar or selection grid reacts to a press queued on its text (EngineHost.QueuePress), a text field
// returns the text typed for it (EngineHost.TypeText) by its number in the frame (1 = first drawn).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

    public class GUIStyle
    {
        public GUIStyle() { }
        /// <summary>
        /// Copies only name and fontSize, while Unity's copy constructor copies every setting of
        /// the other style, such as its font, colours and padding.
        /// </summary>
        public GUIStyle(GUIStyle other) { name = other.name; fontSize = other.fontSize; }

        public string name { get; set; } = "";
        public int fontSize { get; set; }

        public static GUIStyle none => new GUIStyle();

        public static implicit operator GUIStyle(string str) => GUI.skin.GetStyle(str);

        public override string ToString() => name;
    }

    public class GUISkin : Object
    {
        public GUIStyle[] customStyles { get; set; } = new GUIStyle[0];

        // As in Unity, an unknown style is reported and GUIStyle.none is used.
        public GUIStyle GetStyle(string styleName)
        {
            // Only customStyles are searched here, so built-in names such as "button" or "label"
            // also give the warning and GUIStyle.none, whereas Unity's GetStyle also finds the
            // skin's built-in styles.
            GUIStyle style = customStyles?.FirstOrDefault(s => s != null && string.Equals(s.name, styleName, StringComparison.OrdinalIgnoreCase));
            if (style != null)
                return style;
            Debug.LogWarning("Unable to find style '" + styleName + "' in skin '" + name + "'");
            return GUIStyle.none;
        }
    }

    // Layout sizes do not matter to the text GUI.
    public sealed class GUILayoutOption
    {
        internal GUILayoutOption() { }
    }

    // Per-frame state of the text GUI: the lines drawn, the pending presses and typed texts.
    internal static class GuiFrame
    {
        static List<string> presses = new List<string>();
        static Dictionary<int, string> typed = new Dictionary<int, string>();
        static List<string> nextPresses = new List<string>();
        static Dictionary<int, string> nextTyped = new Dictionary<int, string>();
        static readonly object Gate = new object();
        internal static int depth;
        internal static int fieldCount;
        internal static string lastLabel = "";

        internal static void QueuePress(string text) { lock (Gate) nextPresses.Add(text ?? ""); }
        internal static void TypeText(int n, string text) { lock (Gate) nextTyped[n] = text ?? ""; }

        // Called by the frame loop before the first OnGUI of a frame: what was queued becomes current
        // and the GUI state (skin, colour, enabled) starts afresh.
        internal static void Begin()
        {
            lock (Gate)
            {
                presses = nextPresses;
                typed = nextTyped;
                nextPresses = new List<string>();
                nextTyped = new Dictionary<int, string>();
            }
            EngineHost.GuiLines.Clear();
            depth = 0;
            fieldCount = 0;
            lastLabel = "";
            GUI.skin = null;
            GUI.color = Color.white;
            GUI.enabled = true;
            GUI.depth = 0;
        }

        // Called after the last OnGUI of a frame: presses that matched no control are dropped.
        internal static void End()
        {
            presses.Clear();
            typed.Clear();
        }

        internal static void Line(string kind, string text)
        {
            string line = new string(' ', depth * 2) + kind + (text == null ? "" : ": " + text);
            EngineHost.GuiLines.Add(GUI.enabled ? line : line + " (disabled)");
        }

        static string Norm(string s) => (s ?? "").Trim().TrimEnd(':').Trim();

        // Consumes a pending press on one of the given names; returns its position in names or -1.
        internal static int TakePress(params string[] names)
        {
            if (!GUI.enabled)
                return -1;
            for (int p = 0; p < presses.Count; p++)
                for (int i = 0; i < names.Length; i++)
                    if (Norm(presses[p]) == Norm(names[i]))
                    {
                        presses.RemoveAt(p);
                        return i;
                    }
            return -1;
        }

        internal static string Field(string text)
        {
            int n = ++fieldCount;
            if (GUI.enabled && typed.TryGetValue(n, out string t))
            {
                typed.Remove(n);
                text = t;
            }
            Line("textfield " + n + Context(), text ?? "");
            lastLabel = "";
            return text;
        }

        internal static string Context() => lastLabel.Length > 0 ? " (" + Norm(lastLabel) + ")" : "";

        internal static string Name(Texture image) => image == null ? "" : image.name;

        internal static bool Button(string kind, string text)
        {
            Line(kind, text);
            return TakePress(text) >= 0;
        }

        internal static bool Toggle(bool value, string text)
        {
            string name = string.IsNullOrEmpty(text) ? lastLabel : text;
            if (TakePress(name) >= 0)
                value = !value;
            Line("toggle [" + (value ? "x" : " ") + "]", Norm(name));
            lastLabel = "";
            return value;
        }

        internal static int Choice(string kind, int selected, string[] texts)
        {
            int pressed = TakePress(texts);
            if (pressed >= 0)
                selected = pressed;
            Line(kind + Context(), string.Join(" ", texts.Select((t, i) => i == selected ? "[" + t + "]" : t)));
            lastLabel = "";
            return selected;
        }

        internal static void Label(string text)
        {
            Line("label", text);
            lastLabel = text ?? "";
        }
    }

    public class GUI
    {
        static GUISkin current;
        static GUISkin builtin;

        public static GUISkin skin
        {
            get => current ?? (builtin ?? (builtin = new GUISkin { name = "GameSkin" }));
            set => current = value;
        }

        public static Color color { get; set; } = Color.white;
        public static int depth { get; set; }
        public static bool enabled { get; set; } = true;

        public static void Label(Rect position, string text) => GuiFrame.Label(text);
        public static void Label(Rect position, string text, GUIStyle style) => GuiFrame.Label(text);
        public static void Box(Rect position, string text) => GuiFrame.Line("box", text);
        public static void Box(Rect position, string text, GUIStyle style) => GuiFrame.Line("box", text);
        public static void Box(Rect position, Texture image) => GuiFrame.Line("box", GuiFrame.Name(image));
        public static void Box(Rect position, Texture image, GUIStyle style) => GuiFrame.Line("box", GuiFrame.Name(image));
        public static bool Button(Rect position, string text) => GuiFrame.Button("button", text);
        public static bool Button(Rect position, string text, GUIStyle style) => GuiFrame.Button("button", text);
        public static bool Button(Rect position, Texture image) => GuiFrame.Button("button", GuiFrame.Name(image));
        /// <summary>
        /// Reacts once per queued press, as Button does, whereas Unity's RepeatButton returns true
        /// on every frame while the button is held down.
        /// </summary>
        public static bool RepeatButton(Rect position, string text) => GuiFrame.Button("repeatbutton", text);

        public static void DrawTexture(Rect position, Texture image) => GuiFrame.Line("texture", GuiFrame.Name(image));
        /// <summary>
        /// scaleMode is ignored here, while in Unity it decides how the texture is fitted into
        /// position.
        /// </summary>
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) => DrawTexture(position, image);

        public static int SelectionGrid(Rect position, int selected, string[] texts, int xCount) =>
            GuiFrame.Choice("selectiongrid", selected, texts);

        public static void BeginGroup(Rect position) => GuiFrame.depth++;
        public static void EndGroup() => GuiFrame.depth--;

        /// <summary>
        /// Returns scrollPosition unchanged, since nothing scrolls here, whereas Unity returns the
        /// position as moved by the user's scrolling.
        /// </summary>
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical)
        {
            GuiFrame.depth++;
            return scrollPosition;
        }

        public static void EndScrollView() => GuiFrame.depth--;
    }

    public class GUILayout
    {
        public static GUILayoutOption Width(float width) => new GUILayoutOption();
        public static GUILayoutOption Height(float height) => new GUILayoutOption();
        public static GUILayoutOption MinWidth(float minWidth) => new GUILayoutOption();
        public static GUILayoutOption MaxWidth(float maxWidth) => new GUILayoutOption();
        public static GUILayoutOption MinHeight(float minHeight) => new GUILayoutOption();
        public static GUILayoutOption MaxHeight(float maxHeight) => new GUILayoutOption();
        public static GUILayoutOption ExpandWidth(bool expand) => new GUILayoutOption();

        public static void BeginArea(Rect screenRect) => GuiFrame.depth++;
        public static void BeginArea(Rect screenRect, GUIStyle style) => GuiFrame.depth++;
        // A label names the controls after it only within its area.
        public static void EndArea() { GuiFrame.depth--; GuiFrame.lastLabel = ""; }
        /// <summary>
        /// These layout groups do nothing here and leave depth unchanged, unlike BeginArea, while
        /// in Unity they arrange the controls inside them in a row or a column.
        /// </summary>
        public static void BeginHorizontal(params GUILayoutOption[] options) { }
        public static void EndHorizontal() { }
        public static void BeginVertical(params GUILayoutOption[] options) { }
        public static void EndVertical() { }
        public static void FlexibleSpace() { }
        public static void Space(float pixels) { }

        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options)
        {
            GuiFrame.depth++;
            return scrollPosition;
        }

        public static void EndScrollView() => GuiFrame.depth--;

        public static void Label(string text, params GUILayoutOption[] options) => GuiFrame.Label(text);
        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) => GuiFrame.Label(text);
        public static void Box(Texture image, GUIStyle style, params GUILayoutOption[] options) => GuiFrame.Line("box", GuiFrame.Name(image));
        public static bool Button(string text, params GUILayoutOption[] options) => GuiFrame.Button("button", text);
        public static bool Button(Texture image, GUIStyle style, params GUILayoutOption[] options) => GuiFrame.Button("button", GuiFrame.Name(image));
        public static bool RepeatButton(Texture image, GUIStyle style, params GUILayoutOption[] options) => GuiFrame.Button("repeatbutton", GuiFrame.Name(image));
        public static string TextField(string text, params GUILayoutOption[] options) => GuiFrame.Field(text);
        public static bool Toggle(bool value, string text, params GUILayoutOption[] options) => GuiFrame.Toggle(value, text);
        public static int Toolbar(int selected, string[] texts, params GUILayoutOption[] options) => GuiFrame.Choice("toolbar", selected, texts);

        public static int SelectionGrid(int selected, string[] texts, int xCount, params GUILayoutOption[] options) =>
            GuiFrame.Choice("selectiongrid", selected, texts);
    }
}
