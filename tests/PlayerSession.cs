using System;
using System.IO;
using System.Threading;
using UnityEngine;

/// <summary>
/// The start's scenes and commands run in the test process: a fresh engine, the Player's scene
/// builders, a data folder of its own, and the native side's output collected.
/// </summary>
public sealed class PlayerSession : IDisposable
{
    public readonly StringWriter Native = new StringWriter();
    public readonly string Data;

    public PlayerSession(bool debug = false, bool offline = false, string data = null)
    {
        EngineHost.Reset();
        Vuforia.DeviceStandIn.Reset();
        Data = data ?? Directory.CreateTempSubdirectory("player-").FullName;
        EngineHost.PersistentDataPath = Data;
        EngineHost.IsDebugBuild = debug;
        EngineHost.Offline = offline;
        EngineHost.NativeOut = Native;
        EngineHost.LogOut = TextWriter.Null;
        Scenes.Register();
        EngineHost.Boot(NRScenesManager.SCENE_INTRO);
    }

    public void Send(string line)
    {
        Commands.Execute(line);
    }

    /// <summary>Runs frames until the native side has received LINE (a prefix), or fails.</summary>
    public void WaitFor(string line, int seconds = 30)
    {
        DateTime limit = DateTime.Now.AddSeconds(seconds);
        while (!Received(line))
        {
            if (DateTime.Now > limit)
                throw new Xunit.Sdk.XunitException("no '" + line + "' in:\n" + Native);
            EngineHost.RunFrame();
            Thread.Sleep(2);
        }
    }

    public bool Received(string line)
    {
        return Native.ToString().Contains("native: " + line);
    }

    /// <summary>Runs the frames of about the given seconds.</summary>
    public void Run(double seconds)
    {
        DateTime limit = DateTime.Now.AddSeconds(seconds);
        while (DateTime.Now < limit)
        {
            EngineHost.RunFrame();
            Thread.Sleep(2);
        }
    }

    /// <summary>The Player's setup with its logo pointed at the running stand-in service.</summary>
    public static string Setup(ServiceFixture service, Func<string, string> change = null)
    {
        string json = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "setup.json"))
            .Replace("http://127.0.0.1:5080", service.Host);
        return "Setup " + (change == null ? json : change(json)).Replace("\n", " ");
    }

    /// <summary>
    /// A session brought to Ready on the Player's setup for the given group (bundles preloaded or
    /// loaded on demand), new contents approved.
    /// </summary>
    public static PlayerSession Ready(ServiceFixture service, long group = Catalogue.ChannelGroup, bool onDemand = false)
    {
        PlayerSession player = new PlayerSession();
        player.WaitFor("Started");
        player.Send(Setup(service, json => json.Replace("[201]", "[" + group + "]")
            .Replace("\"LoadBundlesOnDemand\": false", "\"LoadBundlesOnDemand\": " + (onDemand ? "true" : "false"))));
        player.WaitFor("GetNewContentAlertWithTotalSize");
        player.Send("ApproveNewContentsDownload");
        player.WaitFor("Ready");
        return player;
    }

    public void Dispose()
    {
        EngineHost.Reset();
    }
}
