/*
 * Drives the player through a shared ServiceFixture and a PlayerSession to check lifecycle
 * behaviour: the main menu, dispose at several points of setup and download, memory warnings,
 * orientation, re-enabling tracking, the back key and error reporting. Each test starts a session,
 * sends it commands and native messages as strings, and runs frames until an expected native line
 * appears. It then asserts on scene objects, on Vuforia tracker state, or on private fields of the
 * bundle manager and the event bus read by reflection. Counting native lines lets a test tell a
 * first Ready or DisposeIsComplete apart from a second.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// J23 main menu, J24 dispose, J25 memory warning, J26 orientation, J27 enable tracking, J28 back
/// key, J29 errors, and the rules they rest on: the dispose order, which bundles a memory warning
/// frees and the error numbers.
/// </summary>
[Collection("service")]
public class LifecycleTests
{
    /// <summary>
    /// Handed in by xunit for the "service" collection, so every test in that collection shares one
    /// fixture.
    /// </summary>
    readonly ServiceFixture service;

    public LifecycleTests(ServiceFixture service)
    {
        this.service = service;
    }

    /// <summary>
    /// Returns only once the native log has reported Started; offline is passed straight through to
    /// the session.
    /// </summary>
    static PlayerSession Started(bool offline = false)
    {
        PlayerSession player = new PlayerSession(offline: offline);
        player.WaitFor("Started");
        return player;
    }

    /// <summary>
    /// Defaults to Catalogue.ChannelGroup; some tests pass another group number to load different
    /// experiences.
    /// </summary>
    PlayerSession Ready(long group = Catalogue.ChannelGroup)
    {
        return PlayerSession.Ready(service, group);
    }

    /// <summary>
    /// The line text is used as a regular expression after "native: ". The \b keeps "Ready" from
    /// matching "ReadyX", but it still matches "Ready 2", since a space is a word boundary.
    /// </summary>
    static int Count(PlayerSession player, string line)
    {
        return Regex.Matches(player.Native.ToString(), "native: " + line + "\\b").Count;
    }

    /// <summary>
    /// GameObject.Find sees only active objects, so this polls for an active object. It makes up to
    /// 200 runs of 0.05 s, about 10 s of player time, before failing.
    /// </summary>
    static GameObject Shown(PlayerSession player, string name)
    {
        for (int i = 0; i < 200 && GameObject.Find(name) == null; i++)
            player.Run(0.05);
        return GameObject.Find(name) ?? throw new Xunit.Sdk.XunitException("no active " + name);
    }

    /// <summary>
    /// Throws if the object is inactive or absent, because GameObject.Find then returns null.
    /// </summary>
    static float Alpha(string name)
    {
        return GameObject.Find(name).GetComponent<UIWidget>().alpha;
    }

    /// <summary>
    /// Reads a private instance dictionary of the bundle manager singleton by field name. If the
    /// name does not match exactly, GetField returns null and the call throws.
    /// </summary>
    static Dictionary<string, NRBundle> Bundles(string field)
    {
        return (Dictionary<string, NRBundle>)typeof(LansatoAssetBundleManager)
            .GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(LansatoAssetBundleManager.Instance);
    }

    [Fact]
    public void J23_MainMenuShowsTheEnabledButtonsAndEachReachesItsHandler()
    {
        using (PlayerSession player = Started())
        {
            // The replace needs the exact text with one space after the colon; if that text is not
            // there, the setup is sent unchanged.
            player.Send(PlayerSession.Setup(service, json => json.Replace("\"ShowSync\": true", "\"ShowSync\": false")));
            player.Run(0.5);
            Assert.Equal(1f, Alpha("MainMenu"));
            Assert.Null(GameObject.Find("ButtonSync"));
            NGUIMainMenu menu = GameObject.Find("MainMenu").GetComponent<NGUIMainMenu>();
            // The tween target x is expected to be 132 (44 × 3) once the sync button is left out.
            Assert.Equal(44f * 3, menu.tween.to.x);

            player.Send("click ButtonTutorial");
            player.WaitFor("ShowTutorial");
            player.Send("click ButtonComplementaryView");
            player.WaitFor("ShowComplementaryView");
            // Exit is clicked last because it ends the runtime.
            player.Send("click ButtonExit");
            player.WaitFor("Ended");
        }
    }

    [Fact]
    public void J24_DisposeDuringAStepUnloadsReloadsMainAndASecondSetupRunsAgain()
    {
        using (PlayerSession player = Ready())
        {
            player.Send("track card_alpha");
            player.WaitFor("ExperienceActivated 101");
            // Dispose is sent while experience 101 is active, that is, in the middle of a step.
            player.Send("Dispose");
            player.WaitFor("DisposeIsComplete");
            player.Run(0.2);
            // After dispose, the main scene is loaded again and no managers or orchestrators
            // survive. The image tracker is stopped with no data sets active, and the menu is
            // gone.
            Assert.Equal(NRScenesManager.SCENE_MAIN, Application.loadedLevelName);
            Assert.Empty(UnityEngine.Object.FindObjectsOfType<ExperiencesManager>());
            Assert.Empty(UnityEngine.Object.FindObjectsOfType<ExperienceOrchestratorBase>());
            Assert.Empty(UnityEngine.Object.FindObjectsOfType<SharedContentManager>());
            Assert.Empty(UnityEngine.Object.FindObjectsOfType<LansatoOrchestrator>());
            Assert.False(VuforiaHelper.GetImageTracker().IsActive);
            Assert.Empty(VuforiaHelper.GetAllActiveDataSets());
            Assert.Null(GameObject.Find("ButtonTutorial"));

            // This second setup runs in the same session, so the log already holds one Ready; the
            // loop waits up to 600 × 0.05 s for a second one.
            player.Send(PlayerSession.Setup(service));
            for (int i = 0; i < 600 && Count(player, "Ready") < 2; i++)
                player.Run(0.05);
            Assert.Equal(2, Count(player, "Ready"));
            // Tracking a different card shows that the rebuilt pipeline actually works, not only
            // that it reported Ready.
            player.Send("track card_beta");
            player.WaitFor("ExperienceActivated 102");
        }
    }

    [Fact]
    public void J24_DisposeAsTheUserDefinedSceneLoadsCompletes()
    {
        using (PlayerSession player = Started())
        {
            // Replacing [201] with [203] in the setup JSON leads this setup to the user-defined
            // scene awaited below.
            player.Send(PlayerSession.Setup(service, json => json.Replace("[201]", "[203]")));
            player.WaitFor("GetNewContentAlertWithTotalSize");
            player.Send("ApproveNewContentsDownload");
            // Dispose comes before the scene's first frame, so Vuforia has not initialised yet.
            for (int i = 0; i < 5000 && Application.loadedLevelName != NRScenesManager.SCENE_VUFORIA_USERDEFINED; i++)
                EngineHost.RunFrame();
            // The loop stops on the first frame that reports the new scene name, allowing up to
            // 5000 frames. The only requirement is that DisposeIsComplete still arrives.
            player.Send("Dispose");
            player.WaitFor("DisposeIsComplete");
        }
    }

    [Fact]
    public void J24_DisposeDuringTheDownloadStopsItAndTheNextSetupAsksForTheRest()
    {
        using (PlayerSession player = Started())
        {
            player.Send(PlayerSession.Setup(service));
            player.WaitFor("GetNewContentAlertWithTotalSize");
            // Takes the first TotalSize figure in the native log, the size offered for the whole
            // download.
            int total = int.Parse(Regex.Match(player.Native.ToString(), @"TotalSize (\d+)").Groups[1].Value);
            player.Send("ApproveNewContentsDownload");
            string media = Path.Combine(player.Data, "media");
            // Runs single frames, at most 200, until any file exists anywhere under the media
            // folder, so dispose lands after the download has begun writing.
            for (int i = 0; i < 200 && !(Directory.Exists(media) && Directory.EnumerateFiles(media, "*", SearchOption.AllDirectories).Any()); i++)
                EngineHost.RunFrame();
            player.Send("Dispose");
            player.WaitFor("DisposeIsComplete");
            player.Run(0.5);
            // No Ready after dispose shows that the download was stopped rather than completed.
            Assert.False(player.Received("Ready"));
            Assert.Empty(UnityEngine.Object.FindObjectsOfType<LansatoDownloadContents>());

            player.Send(PlayerSession.Setup(service));
            for (int i = 0; i < 200 && Count(player, "GetNewContentAlertWithTotalSize") < 2; i++)
                player.Run(0.05);
            // The second TotalSize match must be strictly smaller than the first because part of
            // the media is already on disk; for example, a total of 5000 allows 1 to 4999.
            int rest = int.Parse(Regex.Matches(player.Native.ToString(), @"TotalSize (\d+)")[1].Groups[1].Value);
            Assert.InRange(rest, 1, total - 1);
            player.Send("ApproveNewContentsDownload");
            player.WaitFor("Ready");
        }
    }

    [Fact]
    public void J25_MemoryWarningKeepsTheBundleInUseAndFreesItOnceItsMarkerIsLost()
    {
        using (PlayerSession player = Ready(207))
        {
            player.Send("track card_beta");
            // The reference is kept so the test can later tell whether this exact instance
            // survived or was replaced.
            GameObject instance = Shown(player, "Cube-ContentInstance");
            // The same bundle on card_kappa too, which is lost again: card_beta still shows it.
            player.Send("track card_kappa");
            player.WaitFor("ExperienceActivated 115");
            player.Send("lose card_kappa");
            player.Send("MemoryWarningReceived");
            player.Run(0.2);
            // Unity's == treats a destroyed object as null, so this checks that the instance still
            // exists and is active after the warning.
            Assert.True(instance != null && instance.activeSelf);

            player.Send("lose card_beta");
            player.Send("MemoryWarningReceived");
            player.Run(0.2);
            // Once no marker shows it, the warning destroys the instance and empties
            // loadedBundles.
            Assert.True(instance == null);
            Assert.Empty(Bundles("loadedBundles"));

            player.Send("track card_beta");
            // Tracking again must build a new instance, distinct from the destroyed one.
            Assert.True(Shown(player, "Cube-ContentInstance") != instance);
        }
        // Loaded on demand for two markers at once: loaded once, one bundle for both.
        using (PlayerSession player = PlayerSession.Ready(service, 207, onDemand: true))
        {
            player.Send("track card_beta");
            player.Send("track card_kappa");
            player.WaitFor("ExperienceActivated 115");
            player.Run(0.3);
            // Single over the distinct values means every entry in instantiatedBundles refers to
            // one and the same NRBundle, and at least one entry exists.
            Assert.Single(Bundles("instantiatedBundles").Values.Distinct());
        }
    }

    [Fact]
    public void J26_OrientationSwapsTheContentMenuGridsAndTheUserDefinedButton()
    {
        using (PlayerSession player = Ready())
        {
            player.Send("track card_alpha");
            player.WaitFor("ExperienceActivated 101");
            player.Run(0.5);
            Assert.Equal(1f, Alpha("ContentGridPortrait"));
            Assert.Equal(0f, Alpha("ContentGridLandscape"));

            player.Send("orientation landscape");
            // The orientation command is followed by the native OrientationHasChanged message
            // before the grids are checked; alpha 1 or 0 tells which grid is visible.
            player.Send("OrientationHasChanged");
            player.Run(0.5);
            Assert.Equal(0f, Alpha("ContentGridPortrait"));
            Assert.Equal(1f, Alpha("ContentGridLandscape"));
        }
        // Group 203 shows the user-defined button. Here the orientation command alone, without
        // OrientationHasChanged, is enough to swap it.
        using (PlayerSession player = Ready(203))
        {
            player.Run(0.5);
            Assert.Equal(1f, Alpha("ButtonUDPortrait"));
            player.Send("orientation landscape");
            player.Run(0.2);
            Assert.Equal(0f, Alpha("ButtonUDPortrait"));
            Assert.Equal(1f, Alpha("ButtonUDLandscape"));
        }
    }

    [Fact]
    public void J27_EnableTrackingStartsTheStoppedImageTracker()
    {
        using (PlayerSession player = Ready())
        {
            // With the tracker stopped from outside, tracking card_alpha must activate nothing.
            VuforiaHelper.StopVuforiaTracker();
            player.Send("track card_alpha");
            player.Run(0.3);
            Assert.False(player.Received("ExperienceActivated"));

            player.Send("EnableTracking");
            // This is checked before any frame runs, so EnableTracking has to start the tracker
            // during the Send itself.
            Assert.True(VuforiaHelper.GetImageTracker().IsActive);
            player.WaitFor("ExperienceActivated 101");
        }
    }

    [Fact]
    public void J28_BackKeyEndsTheRuntimeOncePerCooldown()
    {
        using (PlayerSession player = Started())
        {
            // At 0.1 s per frame, the second escape comes 0.3 s after the first and is ignored,
            // while the third comes 0.9 s after the first and ends the runtime again.
            EngineHost.FixedDeltaTime = 0.1f;
            player.Send("key escape");
            EngineHost.RunFrames(3);
            player.Send("key escape");
            EngineHost.RunFrames(3);
            Assert.Equal(1, Count(player, "Ended"));

            EngineHost.RunFrames(3);
            player.Send("key escape");
            EngineHost.RunFrames(3);
            Assert.Equal(2, Count(player, "Ended"));
        }
    }

    [Fact]
    public void J29_AnErrorOfThePipelineReachesTheNativeAppWithItsNumber()
    {
        using (PlayerSession player = Started(offline: true))
        {
            // In an offline session the setup fails, and the native app receives error number 3.
            player.Send(PlayerSession.Setup(service));
            player.WaitFor("Error 3");
        }
    }

    [Fact]
    public void DisposeCompletesAfterEveryListenerAndUnloadedComponentsStopListening()
    {
        using (PlayerSession player = Ready())
        {
            List<string> order = new List<string>();
            NREventBus.OnNRDisposeIsCompleteEvent complete = () => order.Add("complete");
            NREventBus.OnNRDisposeEvent dispose = () => order.Add("dispose");
            // The handlers are removed right after Dispose, so the recorded order shows that both
            // events fire within the Send, dispose first.
            NREventBus.Instance.OnNRDisposeIsComplete += complete;
            NREventBus.Instance.OnNRDispose += dispose;
            GameObject camera = GameObject.FindGameObjectWithTag("MainCamera");
            player.Send("Dispose");
            NREventBus.Instance.OnNRDisposeIsComplete -= complete;
            NREventBus.Instance.OnNRDispose -= dispose;
            Assert.Equal(new[] { "dispose", "complete" }, order);

            player.WaitFor("DisposeIsComplete");
            player.Run(0.2);
            // Reads the private delegate behind OnNRDispose. Every remaining target must still be
            // a live Unity object, so components unloaded with the scene must have unsubscribed.
            Delegate listeners = (Delegate)typeof(NREventBus).GetField("OnNRDispose", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(NREventBus.Instance);
            Assert.All(listeners.GetInvocationList(), d => Assert.True((UnityEngine.Object)d.Target != null));
            // Reloading the main scene destroyed the old main camera.
            Assert.True(camera == null);

            // In main already: no reload, so the main camera stays.
            camera = GameObject.FindGameObjectWithTag("MainCamera");
            player.Send("Dispose");
            player.Run(0.2);
            // The second dispose still reports completion, giving two lines in the log.
            Assert.Equal(2, Count(player, "DisposeIsComplete"));
            Assert.True(camera != null);
        }
    }

    [Fact]
    public void MemoryWarningFreesAPreloadedBundleThatNoMarkerHasInstantiated()
    {
        using (PlayerSession player = Ready())
        {
            for (int i = 0; i < 100 && Bundles("loadedBundles").Count == 0; i++)
                player.Run(0.05);
            NRBundle bundle = Bundles("loadedBundles").Values.Single();
            player.Send("MemoryWarningReceived");
            Assert.Empty(Bundles("loadedBundles"));
            Assert.Null(bundle.bundleAsset);
            Assert.True(bundle.bundleObject == null);
        }
    }
}
