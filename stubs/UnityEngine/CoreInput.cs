// Stand-in for the Unity engine: Input, Touch, TouchPhase and KeyCode. The state of each frame comes
// from EngineHost's queues (touch frames, key presses); the mouse follows the first touch, as on a
// phone.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        Menu = 319
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        /// <summary>
        /// Nothing in this stub sets deltaTime, so it stays zero, unlike Unity, where it holds the
        /// time since the touch last changed.
        /// </summary>
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        private static readonly Queue<Touch[]> frames = new Queue<Touch[]>();
        private static readonly Queue<KeyCode> keys = new Queue<KeyCode>();
        private static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        private static Touch[] current = new Touch[0];
        private static Vector3 mouse;
        private static bool mouseDown, mouseHeld, mouseUp;

        public static Touch[] touches { get { return (Touch[])current.Clone(); } }
        public static int touchCount { get { return current.Length; } }

        public static Vector3 mousePosition { get { return mouse; } }
        /// <summary>
        /// Only button 0 can be down here, as the mouse mirrors the first touch; Unity also reports
        /// the right (1) and middle (2) buttons.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }

        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }

        internal static void QueueFrame(Touch[] touches)
        {
            lock (frames)
                frames.Enqueue((Touch[])touches.Clone());
        }

        internal static void QueueTouch(float x, float y)
        {
            var p = new Vector2(x, y);
            lock (frames)
            {
                frames.Enqueue(new[] { new Touch { position = p, phase = TouchPhase.Began, tapCount = 1 } });
                frames.Enqueue(new[] { new Touch { position = p, phase = TouchPhase.Ended, tapCount = 1 } });
                frames.Enqueue(new Touch[0]);
            }
        }

        internal static void QueueDrag(float x1, float y1, float x2, float y2, int steps)
        {
            steps = steps < 1 ? 1 : steps;
            lock (frames)
            {
                frames.Enqueue(new[] { new Touch { position = new Vector2(x1, y1), phase = TouchPhase.Began } });
                float px = x1, py = y1;
                for (int i = 1; i <= steps; i++)
                {
                    float x = x1 + (x2 - x1) * i / steps, y = y1 + (y2 - y1) * i / steps;
                    frames.Enqueue(new[] { new Touch { position = new Vector2(x, y), deltaPosition = new Vector2(x - px, y - py), phase = TouchPhase.Moved } });
                    px = x;
                    py = y;
                }
                frames.Enqueue(new[] { new Touch { position = new Vector2(x2, y2), phase = TouchPhase.Ended } });
                frames.Enqueue(new Touch[0]);
            }
        }

        internal static void QueueKey(KeyCode key)
        {
            lock (frames)
                keys.Enqueue(key);
        }

        /// <summary>Moves to the next frame's input: one queued touch frame, and key presses lasting one frame each.</summary>
        internal static void Advance()
        {
            lock (frames)
            {
                current = frames.Count > 0 ? frames.Dequeue() : new Touch[0];
                if (current.Length > 0)
                {
                    Touch t = current[0];
                    mouse = new Vector3(t.position.x, t.position.y, 0);
                    mouseDown = t.phase == TouchPhase.Began;
                    mouseUp = t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled;
                    mouseHeld = !mouseUp;
                }
                else
                    mouseDown = mouseHeld = mouseUp = false;

                up.Clear();
                up.UnionWith(held);
                held.Clear();
                if (keys.Count > 0 && !up.Contains(keys.Peek()))
                {
                    KeyCode k = keys.Dequeue();
                    held.Add(k);
                }
            }
        }

        internal static void Clear()
        {
            lock (frames)
            {
                frames.Clear();
                keys.Clear();
                held.Clear();
                up.Clear();
                current = new Touch[0];
                mouse = new Vector3(0, 0, 0);
                mouseDown = mouseHeld = mouseUp = false;
            }
        }
    }
}
