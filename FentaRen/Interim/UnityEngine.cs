// Interim stand-in for the Unity engine: just what 001/002 and ApiBase name, until stubs/UnityEngine holds it.
namespace UnityEngine
{
    public class Object { public string name; }
    public class GameObject : Object { }
    public class Material : Object { }
    public class Texture2D : Object { }
    public static class Screen { public static int width = 1080; public static int height = 1920; }
    public static class Debug { public static void LogWarning(object message) { System.Console.Error.WriteLine(message); } }
}
