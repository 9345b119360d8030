using System;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// One line of the start's input: a native-to-Unity message (sent by SendMessage to the object
/// tagged "fentaren", as the native app does) or a device event.
/// </summary>
public static class Commands
{
    static readonly string[] nativeMessages =
    {
        "Setup", "ApproveNewContentsDownload", "RejectNewContentsDownload", "Dispose",
        "EnableTracking", "MemoryWarningReceived", "OrientationHasChanged",
    };

    /// <summary>
    /// Carries out a line; false when it asks to quit. An exception that the runtime throws is
    /// logged and the start goes on, as in Unity.
    /// </summary>
    public static bool Execute(string line)
    {
        try
        {
            return Run(line);
        }
        catch (Exception e)
        {
            Debug.LogException(e);
            return true;
        }
    }

    static bool Run(string line)
    {
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return true;
        string rest = words.Length > 1 ? words[1] : "";
        string[] args = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words[0])
        {
            case "quit":
                return false;
            case "Setup":
                Native("Setup", rest.StartsWith("@") ? File.ReadAllText(rest.Substring(1)) : rest);
                break;
            case "track":
                if (!Vuforia.DeviceStandIn.Track(rest))
                    Console.Error.WriteLine("no loaded image target " + rest);
                break;
            case "lose":
                Vuforia.DeviceStandIn.Lose(rest);
                break;
            case "touch":
                EngineHost.QueueTouch(Number(args[0]), Number(args[1]));
                break;
            case "drag":
                float[] d = Array.ConvertAll(args, Number);
                UICamera.SimulateDrag(new Vector2(d[0], d[1]), new Vector2(d[2], d[3]));
                EngineHost.QueueDrag(d[0], d[1], d[2], d[3]);
                break;
            case "pinch":
                Pinch(Array.ConvertAll(args, Number));
                break;
            case "key":
                if (rest != "escape")
                    Console.Error.WriteLine("unknown key " + rest);
                else if (!UniWebView.PressBack())
                    EngineHost.QueueKey(KeyCode.Escape);
                break;
            case "webclose":
                if (!UniWebView.PressClose())
                    Console.Error.WriteLine("no web view shown");
                break;
            case "orientation":
                EngineHost.Orientation = rest == "landscape" ? ScreenOrientation.LandscapeLeft : ScreenOrientation.Portrait;
                break;
            case "click":
                GameObject target = GameObject.Find(rest);
                if (target == null)
                    Console.Error.WriteLine("no active object " + rest);
                else
                    UICamera.SimulateClick(target);
                break;
            case "gui":
                foreach (string drawn in EngineHost.GuiLines)
                    Console.WriteLine("gui: " + drawn);
                break;
            case "press":
                EngineHost.QueuePress(rest);
                break;
            case "type":
                EngineHost.TypeText(int.Parse(args[0], CultureInfo.InvariantCulture), rest.Substring(args[0].Length).Trim());
                break;
            default:
                if (Array.IndexOf(nativeMessages, words[0]) < 0)
                    Console.Error.WriteLine("unknown command " + words[0]);
                else
                    Native(words[0], null);
                break;
        }
        return true;
    }

    static void Native(string message, string argument)
    {
        GameObject gateway = GameObject.FindGameObjectWithTag("fentaren");
        if (argument == null)
            gateway.SendMessage(message);
        else
            gateway.SendMessage(message, argument);
    }

    /// <summary>
    /// Two fingers put down at A and B (p[0..3]), held for a frame, moved in steps to A2 and B2
    /// (p[4..7]) and lifted: a pinch, or a rotation when they turn around their centre.
    /// </summary>
    static void Pinch(float[] p)
    {
        const int steps = 5;
        Fingers(p, 0f, TouchPhase.Began);
        Fingers(p, 0f, TouchPhase.Stationary);
        for (int i = 1; i <= steps; i++)
            Fingers(p, (float)i / steps, TouchPhase.Moved);
        Fingers(p, 1f, TouchPhase.Ended);
        EngineHost.QueueTouches();
    }

    /// <summary>One frame of the two fingers, the fraction f of the way from A, B to A2, B2.</summary>
    static void Fingers(float[] p, float f, TouchPhase phase)
    {
        EngineHost.QueueTouches(
            new Touch { fingerId = 0, position = new Vector2(p[0] + (p[4] - p[0]) * f, p[1] + (p[5] - p[1]) * f), phase = phase },
            new Touch { fingerId = 1, position = new Vector2(p[2] + (p[6] - p[2]) * f, p[3] + (p[7] - p[3]) * f), phase = phase });
    }

    static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }
}
