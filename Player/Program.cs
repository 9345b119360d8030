/*
 * Parses the command-line flags into EngineHost settings, then runs the player's frame loop. A
 * background thread reads standard input line by line into a blocking queue. The main thread
 * drains that queue before every frame, so commands run on the engine's thread, between frames. An
 * unknown flag prints the usage and returns exit code 2.
 */
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using System.Threading;
using UnityEngine;

/// <summary>
/// The start: reads the flags, builds the scenes, starts at intro and runs frames while standard
/// input feeds it native messages and device events (see README).
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        for (int i = 0; i < args.Length; i++)
        {
            switch (args[i])
            {
                case "--debug": EngineHost.IsDebugBuild = true; break;
                case "--offline": EngineHost.Offline = true; break;
                case "--data": EngineHost.PersistentDataPath = Path.GetFullPath(args[++i]); break;
                case "--screen":
                    // "--screen 1080x1920" splits on 'x' into width 1080 and height 1920.
                    string[] size = args[++i].Split('x');
                    EngineHost.ScreenWidth = int.Parse(size[0], CultureInfo.InvariantCulture);
                    EngineHost.ScreenHeight = int.Parse(size[1], CultureInfo.InvariantCulture);
                    break;
                default:
                    Console.Error.WriteLine("usage: Player [--debug] [--offline] [--data DIR] [--screen WxH]");
                    return 2;
            }
        }

        BlockingCollection<string> lines = new BlockingCollection<string>();
        new Thread(() =>
        {
            string line;
            while ((line = Console.In.ReadLine()) != null)
                lines.Add(line);
            // End of input queues quit, so piped input ends the run with exit code 0.
            lines.Add("quit");
        }) { IsBackground = true }.Start();

        Scenes.Register();
        EngineHost.Boot(NRScenesManager.SCENE_INTRO);
        while (!EngineHost.QuitRequested)
        {
            string line;
            while (lines.TryTake(out line))
                if (!Commands.Execute(line))
                    return 0;
            EngineHost.RunFrame();
            Thread.Sleep(15);
        }
        return 0;
    }
}
