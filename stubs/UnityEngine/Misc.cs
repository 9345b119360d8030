// Stand-in for the Unity engine: the Android bridge (calls on Java objects are printed as
// "native: METHOD ARGS" on EngineHost.NativeOut), the legacy GUIText / GUITexture elements and
// Gizmos (editor drawing: nothing is drawn).
using System;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJNIHelper
    {
        public static bool debug { get; set; }
    }

    public class AndroidJavaObject : IDisposable
    {
        static readonly object OutLock = new object();

        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        internal string className { get; }

        public void Call(string methodName, params object[] args)
        {
            string line = "native: " + methodName;
            if (args != null && args.Length > 0)
                line += " " + string.Join(" ", args.Select(Format));
            lock (OutLock)
            {
                EngineHost.NativeOut.WriteLine(line);
                EngineHost.NativeOut.Flush();
            }
        }

        // A Java object answers a call for an object with itself (e.g. a singleton's static instance()).
        public T CallStatic<T>(string methodName, params object[] args)
        {
            if (typeof(T) == typeof(AndroidJavaObject))
                return (T)(object)new AndroidJavaObject(className);
            return default(T);
        }

        static string Format(object a)
        {
            if (a == null)
                return "null";
            if (a is bool b)
                return b ? "true" : "false";
            return a is IFormattable f ? f.ToString(null, CultureInfo.InvariantCulture) : a.ToString();
        }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    public class GUIText : Behaviour
    {
        public string text { get; set; }
    }

    public class GUITexture : Behaviour
    {
        public Texture texture { get; set; }
        public Color color { get; set; } = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect pixelInset { get; set; }
    }

    public static class Gizmos
    {
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }
}
