/*
 * Drives the Player through its content pipeline, one real session at a time, and checks the
 * native output, the data folder and the stored local-file map at each stage. Setup edits the
 * shared setup JSON and Run starts a session, sends that setup and waits for an expected native
 * line. Filled and WithServiceDown supply the two conditions the branches depend on: a folder
 * already holding a cached descriptor and media, and a service host nobody answers. Several tests
 * run two or three sessions in a row on one data folder, so each later run sees the cache and file
 * map the earlier one left behind.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
using UnityEngine;
using Xunit;

/// <summary>
/// J4-J12, the content pipeline from the start to Ready, and the branches it rests on: descriptor
/// online, cached or missing; new contents approved, rejected or under the minimum; download
/// modes; a failed download; delete dates of files no longer listed.
/// </summary>
[Collection("service")]
public class PipelineTests
{
    /// <summary>
    /// Each constant is matched like any other line: WaitFor looks for "native: " followed by it
    /// anywhere in the collected native output.
    /// </summary>
    const string ErrorCommunication = "Error 1", ErrorNoInternet = "Error 2", ErrorNoContents = "Error 3";

    /// <summary>
    /// Shared through the "service" collection, so the same running service, its Host and its hit
    /// counts serve every test in the collection.
    /// </summary>
    readonly ServiceFixture service;

    public PipelineTests(ServiceFixture service)
    {
        this.service = service;
    }

    /// <summary>The Player's setup with another download mode, minimum size, days to keep or experiences.</summary>
    string Setup(DownloadModeType mode = DownloadModeType.Default, long minimum = 0, int days = 30, string experiences = null)
    {
        return PlayerSession.Setup(service, json =>
        {
            // The fields are rewritten in place by Set, so setup.json must already contain numeric
            // values for all three; with the defaults, "DaysToKeep" becomes 30 and
            // "MinimumDownloadSize" becomes 0.
            json = Set(Set(Set(json, "DownloadMode", (int)mode), "MinimumDownloadSize", minimum), "DaysToKeep", days);
            // Adds an "Experiences" array just before the "ExperienceGroups" key, so experiences
            // "101, 111" yields "Experiences": [101, 111], "ExperienceGroups"; a null list leaves
            // the JSON untouched.
            return experiences == null ? json : json.Replace("\"ExperienceGroups\"", "\"Experiences\": [" + experiences + "], \"ExperienceGroups\"");
        });
    }

    static string Set(string json, string field, long value)
    {
        // Matches the quoted field name, a colon, any spaces, then an optionally negative integer,
        // so a -1 set earlier is still replaced; "DaysToKeep": 30 with value -1 becomes
        // "DaysToKeep": -1. A field that is absent leaves the JSON unchanged without any error.
        return Regex.Replace(json, "\"" + field + "\": *-?\\d+", "\"" + field + "\": " + value);
    }

    /// <summary>A started session on DATA that has been sent SETUP and has answered LINE.</summary>
    static PlayerSession Run(string setup, string line, string data = null, bool offline = false)
    {
        // A given data folder is reused as it is, which is how later runs see the cache an earlier
        // run wrote; with null, the session creates a new temporary folder.
        PlayerSession player = new PlayerSession(offline: offline, data: data);
        player.WaitFor("Started");
        // The setup is sent only after Started, the same order every test in this file follows.
        player.Send(setup);
        player.WaitFor(line);
        return player;
    }

    /// <summary>A data folder that one Auto-mode run has filled for SETUP.</summary>
    string Filled(string setup = null)
    {
        // Dispose only resets the engine and leaves the folder on disk, so the returned path still
        // holds the descriptor and media for the next session.
        using (PlayerSession player = Run(setup ?? Setup(DownloadModeType.Auto), "Ready"))
            return player.Data;
    }

    /// <summary>The size that the new-contents alert carried.</summary>
    static int AlertSize(PlayerSession player)
    {
        // Reads the first alert in the output; if there is none, Groups[1].Value is empty and
        // int.Parse throws.
        return int.Parse(Regex.Match(player.Native.ToString(), "native: GetNewContentAlertWithTotalSize (\\d+)").Groups[1].Value);
    }

    static string Media(PlayerSession player, string file)
    {
        // Builds the path with forward slashes, the same form as the keys the tests look up in the
        // local-file map.
        return player.Data + "/media/" + file;
    }

    /// <summary>Runs with the service host pointed at a closed port.</summary>
    static void WithServiceDown(Action action)
    {
        // The original value is saved and restored in finally, so a failing action still leaves
        // the host setting as it was; if it was unset, setting null removes it again.
        string host = Environment.GetEnvironmentVariable(ApiBase.Base.ServiceApiBase.SERVICE_HOST_SETTING);
        Environment.SetEnvironmentVariable(ApiBase.Base.ServiceApiBase.SERVICE_HOST_SETTING, "http://127.0.0.1:9");
        try
        {
            action();
        }
        finally
        {
            Environment.SetEnvironmentVariable(ApiBase.Base.ServiceApiBase.SERVICE_HOST_SETTING, host);
        }
    }

    [Fact]
    public void J4_StartReportsStartedOnceTheMainSceneIsLoaded()
    {
        using (PlayerSession player = new PlayerSession())
        {
            player.WaitFor("Started");
            // Started is expected only once the main scene is the loaded level and the camera and
            // the tagged component exist.
            Assert.Equal(NRScenesManager.SCENE_MAIN, Application.loadedLevelName);
            Assert.NotNull(Camera.main);
            Assert.NotNull(GameObject.FindGameObjectWithTag("fentaren").GetComponent<FentaRenComponent>());
        }
    }

    [Fact]
    public void J5_SetupRunsTheVersionCheckSetsColoursLogoAndMenusAndStartsTheOrchestrator()
    {
        string data = Directory.CreateTempSubdirectory("player-").FullName;
        File.WriteAllText(Path.Combine(data, "left-over.txt"), "from an older version");
        using (PlayerSession player = new PlayerSession(data: data))
        {
            player.WaitFor("Started");
            // ShowExit is turned off so the test can check that the exit button is absent while
            // the sync button is present.
            player.Send(PlayerSession.Setup(service, json => json.Replace("\"ShowExit\": true", "\"ShowExit\": false")));
            player.WaitFor("GetNewContentAlertWithTotalSize");

            Assert.False(File.Exists(Path.Combine(data, "left-over.txt")));
            Assert.Equal(1, PlayerPrefs.GetInt("version"));
            NGUIOrchestrator ui = NGUIOrchestrator.Instance;
            Assert.Equal(ColorsHelper.HexToColor("1E88E5"), ui.colorPrimary);
            Assert.Equal(ColorsHelper.HexToColor("FFFFFF"), Camera.main.backgroundColor);
            Assert.Equal("New contents are available", ui.updateMessage);
            Assert.NotNull(GameObject.Find("ButtonSync"));
            Assert.Null(GameObject.Find("ButtonExit"));
            Assert.NotNull(GameObject.FindGameObjectWithTag("fentaren").GetComponent<LansatoOrchestrator>());
            // The logo loads over frames, so this polls for up to 100 × 0.05 s, about 5 s, before
            // asserting.
            for (int i = 0; i < 100 && ui.logoClientTexture.mainTexture == null; i++)
                player.Run(0.05);
            Assert.NotNull(ui.logoClientTexture.mainTexture);
        }
    }

    [Fact]
    public void J6_TheDescriptorIsDownloadedAndCachedUnderTheRequestHashThatAFailedOrOfflineRunUses()
    {
        string setup = Setup(DownloadModeType.Auto);
        // With the service down and no cache, the run ends in the no-contents error.
        WithServiceDown(() => Run(setup, ErrorNoContents).Dispose());
        // An online run writes the descriptor; run offline again on that folder and the cached
        // copy alone reaches Ready.
        string data = Filled(setup);
        WithServiceDown(() => Run(setup, "Ready", data).Dispose());
        // Another setup has another request hash, so it finds no cache.
        Run(Setup(DownloadModeType.Auto, experiences: "110"), ErrorNoContents, data, offline: true).Dispose();
        using (PlayerSession player = Run(setup, "Ready", data, offline: true))
        {
            // The leading "Setup " that PlayerSession.Setup adds is stripped to get back the JSON
            // the hash is computed from.
            string hash = DescriptorsHelper.GetRequestHashCode(new SetupModel(new JSONObject(setup.Substring("Setup ".Length))));
            // Exactly one descriptor file, named after this setup's hash: the offline run under
            // the other hash wrote nothing.
            Assert.Equal(new[] { hash + ".nrd" }, Directory.GetFiles(Path.Combine(data, "descriptors")).Select(Path.GetFileName));
            Assert.Contains("\"Id\":201", File.ReadAllText(Path.Combine(data, "descriptors", hash + ".nrd")));
            Assert.NotNull(GameObject.Find("Web page"));
        }
    }

    [Fact]
    public void J7_NewContentsAboveTheMinimumAreDownloadedOnceApproved()
    {
        using (PlayerSession player = Run(Setup(), "GetNewContentAlertWithTotalSize"))
        {
            // Nothing is downloaded before the alert is approved.
            Assert.False(Directory.Exists(Path.Combine(player.Data, "media")));
            player.Send("ApproveNewContentsDownload");
            player.WaitFor("Ready");
            // The alert's total must equal the summed sizes in the saved map, so the alert counts
            // exactly the bytes later downloaded.
            Assert.Equal(AlertSize(player), PlayerPrefsHelper.GetLocalFiles().Values.Sum(f => f.Size));
        }
    }

    [Fact]
    public void J8_TheDownloadSavesEachFileWithStartedProgressAndEndedAndTheWidgetFollows()
    {
        // total is set by DownloadStarted and is the denominator of every progress percentage the
        // handler records.
        int total = 0, ended = 0;
        List<(string Label, int Percent)> shown = new List<(string, int)>();
        NREventBus.OnDownloadStartedEvent started = size => total = size;
        // Each progress event records the label's text together with the rounded-up percentage;
        // with total 1000 and done 250 that is 25, and the label must then read "25%".
        NREventBus.OnDownloadProgressUpdateEvent progress = done => shown.Add(
            (GameObject.Find("DownloadLabel").GetComponent<UILabel>().text, Mathf.CeilToInt(done * 100f / total)));
        NREventBus.OnDownloadEndedEvent end = () => ended++;
        using (PlayerSession player = new PlayerSession())
        {
            // Lengthens each fixed step so game time advances faster, while the widget and
            // indicator fade-ins below are stretched to 60 s.
            EngineHost.FixedDeltaTime = 0.25f;
            NREventBus.Instance.OnDownloadStarted += started;
            NREventBus.Instance.OnDownloadProgressUpdate += progress;
            NREventBus.Instance.OnDownloadEnded += end;
            // The handlers are removed in finally, whether or not the wait throws.
            try
            {
                player.WaitFor("Started");
                // Fade-ins longer than the request and the download, as with every stand-in download.
                GameObject.Find("DownloadWidget").GetComponent<TweenAlpha>().duration = 60f;
                GameObject.Find("RequestIndicator").GetComponent<TweenAlpha>().duration = 60f;
                player.Send(Setup(DownloadModeType.Auto));
                player.WaitFor("Ready");
            }
            finally
            {
                NREventBus.Instance.OnDownloadStarted -= started;
                NREventBus.Instance.OnDownloadProgressUpdate -= progress;
                NREventBus.Instance.OnDownloadEnded -= end;
            }

            Dictionary<string, LocalFile> files = PlayerPrefsHelper.GetLocalFiles();
            // The saved sizes sum to the started total, and each file on disk has the length its
            // entry records.
            Assert.Equal(total, files.Values.Sum(f => f.Size));
            Assert.All(files.Values, f => Assert.Equal(f.Size, new FileInfo(f.LocalPath).Length));
            Assert.Contains(Media(player, "images/image_a.png"), files.Keys);
            // DownloadEnded is raised exactly once for the whole batch, not once per file.
            Assert.Equal(1, ended);
            Assert.All(shown, s => Assert.Equal(s.Percent + "%", s.Label));
            // At least one event fell strictly between 0 and 100, so the widget showed
            // intermediate progress.
            Assert.Contains(shown, s => s.Percent > 0 && s.Percent < 100);
            // Both widgets are back at alpha 0 by Ready, even though their fade-ins were made far
            // longer than the download.
            Assert.Equal(0f, GameObject.Find("DownloadWidget").GetComponent<UIWidget>().alpha);
            Assert.Equal(0f, GameObject.Find("RequestIndicator").GetComponent<UIWidget>().alpha);
        }
    }

    [Fact]
    public void J9_AnExpiredFileTheDescriptorNoLongerListsIsDeletedAndTheMapIsReadBack()
    {
        // With days -1, every delete date the first run records is already past; that run also
        // downloads ud_mask for experience 110.
        string data = Filled(Setup(DownloadModeType.Auto, days: -1, experiences: "110"));
        // The default setup lists no 110, so ud_mask is unlisted and expired, and the run reaches
        // Ready with no alert.
        using (PlayerSession player = Run(Setup(), "Ready", data))
        {
            Assert.False(player.Received("GetNewContentAlertWithTotalSize"));
            Assert.False(File.Exists(Media(player, "images/ud_mask.png")));
            Assert.DoesNotContain(Media(player, "images/ud_mask.png"), PlayerPrefsHelper.GetLocalFiles().Keys);
            // Every file still listed has had its delete date pushed past 29 days from now, so the
            // 30 days of this setup were applied and the map was read back.
            Assert.All(PlayerPrefsHelper.GetLocalFiles().Values, f => Assert.True(f.DeleteDate > DateTime.Now.AddDays(29).Ticks));
        }
    }

    [Fact]
    public void J9_ASetupWithoutFilesStoresAnEmptyListThatTheNextSetupReads()
    {
        // With [999] as the group list, the setup has no files; Preload mode ends the run at
        // PreloadIsDone.
        string setup = Setup(DownloadModeType.Preload).Replace("[201]", "[999]"), data;
        using (PlayerSession player = Run(setup, "PreloadIsDone"))
            data = player.Data;
        // The second run on the same folder must find the map stored as the empty JSON array "[]".
        using (Run(setup, "PreloadIsDone", data))
            Assert.Equal("[]", PlayerPrefs.GetString("localfiles"));
    }

    [Fact]
    public void J10_ZippedContentsAreUnpackedNextToThemBeforeTheContentsLoad()
    {
        bool loading = false;
        NREventBus.OnLoadContentsStartedEvent load = () => loading = true;
        using (PlayerSession player = new PlayerSession())
        {
            NREventBus.Instance.OnLoadContentsStarted += load;
            try
            {
                player.WaitFor("Started");
                player.Send(Setup(DownloadModeType.Auto));
                player.WaitFor("Ready");
            }
            finally
            {
                NREventBus.Instance.OnLoadContentsStarted -= load;
            }
            Assert.True(loading);
            // The archive stays, and its contents are extracted into a folder of the same name
            // without ".zip".
            Assert.True(File.Exists(Media(player, "web/page_local.zip")));
            Assert.Contains("<html", File.ReadAllText(Media(player, "web/page_local/index.html")));
        }
    }

    [Fact]
    public void J11_PreloadModeFillsTheCacheReportsPreloadIsDoneAndStartsNoRuntime()
    {
        string data;
        using (PlayerSession player = Run(Setup(DownloadModeType.Preload), "PreloadIsDone"))
        {
            // Runs half a second past PreloadIsDone to confirm that no Ready and no
            // ExperiencesManager follow it and the main scene stays loaded.
            player.Run(0.5);
            Assert.False(player.Received("Ready"));
            Assert.Null(GameObject.Find("ExperiencesManager"));
            Assert.Equal(NRScenesManager.SCENE_MAIN, Application.loadedLevelName);
            Assert.True(File.Exists(Media(player, "bundles/cube.bundle")));
            data = player.Data;
        }
        // An offline default-mode run on the preloaded folder reaches Ready without any alert, so
        // the preload stored everything the descriptor lists.
        using (PlayerSession player = Run(Setup(), "Ready", data, offline: true))
            Assert.False(player.Received("GetNewContentAlertWithTotalSize"));
    }

    [Fact]
    public void J12_ReadyComesOnceTheRuntimeAndItsDataSetsAndBundlesAreLoaded()
    {
        bool preloaded = false, preloadedAtReady = false;
        // Captures whether the bundle preload had finished at the moment Ready was raised, not
        // afterwards.
        NREventBus.OnRuntimeIsReadyEvent ready = () => preloadedAtReady = preloaded;
        using (PlayerSession player = new PlayerSession())
        {
            LansatoAssetBundleManager.Instance.OnBundlesPreloadIsDone += () => preloaded = true;
            NREventBus.Instance.OnRuntimeIsReady += ready;
            try
            {
                player.WaitFor("Started");
                player.Send(Setup(DownloadModeType.Auto));
                player.WaitFor("Ready");
            }
            finally
            {
                NREventBus.Instance.OnRuntimeIsReady -= ready;
            }
            // Ready arrives only after the image scene, the managers and the tracked target object
            // all exist.
            Assert.Equal(NRScenesManager.SCENE_VUFORIA_IMAGE, Application.loadedLevelName);
            Assert.NotNull(GameObject.Find("ExperiencesManager"));
            Assert.NotNull(GameObject.Find("SharedContentManager"));
            Assert.NotNull(GameObject.Find("IMG-card_alpha"));
            Assert.True(preloadedAtReady);
        }
    }

    [Fact]
    public void J12_AGeoExperienceOrASecondDataSetStillGivesOneReadyOnceAllIsLoaded()
    {
        // Experience 111 is a Geo experience, which gets no orchestrator; with no experiences only the
        // tracker's init is pending.
        Run(Setup(DownloadModeType.Auto, experiences: "101, 111").Replace("[201]", "[]"), "Ready").Dispose();
        // With [999], a setup that has no experience files still produces a Ready.
        Run(Setup(DownloadModeType.Auto).Replace("[201]", "[999]"), "Ready").Dispose();

        // Group 205: experience 101 on a target in cards.xml, 113 on the one in tiles.xml.
        bool tilesAtReady = false;
        // True only if the second data set's target already existed when Ready was raised.
        NREventBus.OnRuntimeIsReadyEvent ready = () => tilesAtReady = GameObject.Find("IMG-tile_one") != null;
        using (PlayerSession player = new PlayerSession())
        {
            StringWriter log = new StringWriter();
            // Collects the engine's log output, which must contain no exception by the end.
            EngineHost.LogOut = log;
            NREventBus.Instance.OnRuntimeIsReady += ready;
            try
            {
                player.WaitFor("Started");
                player.Send(Setup(DownloadModeType.Auto).Replace("[201]", "[205]"));
                player.WaitFor("Ready");
            }
            finally
            {
                NREventBus.Instance.OnRuntimeIsReady -= ready;
            }
            // Tracking a target from the first data set after Ready activates 101 and shows its
            // content.
            player.Send("track card_alpha");
            player.WaitFor("ExperienceActivated 101");
            player.Run(0.5);
            Assert.True(tilesAtReady);
            Assert.True(GameObject.Find("Card front-ContentInstance").activeSelf);
            Assert.DoesNotContain("Exception", log.ToString());
        }
    }

    [Fact]
    public void PreloadModeOfflineReportsNoInternetEvenWithACache()
    {
        // Preload offline reports no internet both with no cache and with a full one; the argument
        // Filled() runs online before the offline run starts.
        Run(Setup(DownloadModeType.Preload), ErrorNoInternet, offline: true).Dispose();
        Run(Setup(DownloadModeType.Preload), ErrorNoInternet, Filled(), offline: true).Dispose();
    }

    [Fact]
    public void RejectingNewContentsFallsBackToTheCachedDescriptor()
    {
        // No cache: nothing to fall back to.
        using (PlayerSession player = Run(Setup(), "GetNewContentAlertWithTotalSize"))
        {
            // Rejecting with no cached descriptor leaves nothing to load.
            player.Send("RejectNewContentsDownload");
            player.WaitFor(ErrorNoContents);
        }

        // The service now lists experience 110 too; the cache (the filled run's descriptor) does not.
        string data = Filled();
        // The copy below stores the cached descriptor under this setup's hash, so the setup with
        // 110 finds a cache that does not list 110.
        string setup = Setup(experiences: "110");
        string hash = DescriptorsHelper.GetRequestHashCode(new SetupModel(new JSONObject(setup.Substring("Setup ".Length))));
        string cached = Directory.GetFiles(Path.Combine(data, "descriptors")).Single();
        File.Copy(cached, Path.Combine(data, "descriptors", hash + ".nrd"));
        using (PlayerSession player = Run(setup, "GetNewContentAlertWithTotalSize", data))
        {
            // Rejecting falls back to that cache and reaches Ready, and 110's ud_mask is never
            // downloaded.
            player.Send("RejectNewContentsDownload");
            player.WaitFor("Ready");
            Assert.False(File.Exists(Media(player, "images/ud_mask.png")));
        }
    }

    [Fact]
    public void FilesMissingFromTheMapAreAskedForInDefaultModeAndAreACommunicationErrorInLocalMode()
    {
        // The map is edited in a session on that folder, so later runs on it see the map without
        // image_b while the file stays on disk.
        string data = Filled();
        using (PlayerSession player = new PlayerSession(data: data))
        {
            Dictionary<string, LocalFile> files = PlayerPrefsHelper.GetLocalFiles();
            files.Remove(Media(player, "images/image_b.png"));
            PlayerPrefsHelper.SetLocalFiles(files);
        }
        // Local mode never asks the service, so the unmapped file gives the communication error.
        Run(Setup(DownloadModeType.Local), ErrorCommunication, data).Dispose();
        using (PlayerSession player = Run(Setup(), "GetNewContentAlertWithTotalSize", data))
        {
            // Default mode counts the unmapped file as new: the alert's size is exactly that
            // file's length.
            Assert.Equal((int)new FileInfo(Media(player, "images/image_b.png")).Length, AlertSize(player));
            // Rejected, the cached descriptor still lists the missing file.
            player.Send("RejectNewContentsDownload");
            player.WaitFor(ErrorCommunication);
        }
        // A freshly filled folder reaches Ready in Local mode, while a new empty folder gives the
        // no-contents error.
        Run(Setup(DownloadModeType.Local), "Ready", Filled()).Dispose();
        Run(Setup(DownloadModeType.Local), ErrorNoContents).Dispose();
    }

    [Fact]
    public void OnlyATotalAboveTheMinimumIsAskedForAndAutoModeNeverAsks()
    {
        // The first run only measures the alert's total, which the two thresholds below are
        // derived from.
        int total;
        using (PlayerSession player = Run(Setup(), "GetNewContentAlertWithTotalSize"))
            total = AlertSize(player);
        // With a total of 5000, minimum 4999 still asks but minimum 5000 does not, so only a total
        // strictly above the minimum is asked for.
        Run(Setup(minimum: total - 1), "GetNewContentAlertWithTotalSize").Dispose();
        using (PlayerSession player = Run(Setup(minimum: total), "Ready"))
            Assert.False(player.Received("GetNewContentAlertWithTotalSize"));
        // Auto mode downloads without asking, whatever the size.
        using (PlayerSession player = Run(Setup(DownloadModeType.Auto), "Ready"))
            Assert.False(player.Received("GetNewContentAlertWithTotalSize"));
    }

    [Fact]
    public void AFileTheServiceCannotServeRaisesTheDownloadErrorAndKeepsWhatWasSaved()
    {
        bool failed = false;
        NREventBus.OnDownloadErrorEvent error = () => failed = true;
        using (PlayerSession player = new PlayerSession())
        {
            // Game time runs ahead of the download, so the widget's fade-in is over when it fails.
            EngineHost.FixedDeltaTime = 0.25f;
            // The handler is removed in finally, whether or not the polling throws.
            NREventBus.Instance.OnDownloadError += error;
            try
            {
                player.WaitFor("Started");
                player.Send(Setup(DownloadModeType.Auto, experiences: "112"));
                // Polls for up to 400 × 0.05 s, about 20 s, for the error event; experience 112 is
                // added to the setup for this run.
                for (int i = 0; i < 400 && !failed; i++)
                    player.Run(0.05);
            }
            finally
            {
                NREventBus.Instance.OnDownloadError -= error;
            }
            Assert.True(failed);
            player.Run(0.5);
            // After the error, no Ready follows and the widget has faded back out.
            Assert.False(player.Received("Ready"));
            Assert.Equal(0f, GameObject.Find("DownloadWidget").GetComponent<UIWidget>().alpha);
            Assert.False(File.Exists(Media(player, "images/missing.png")));
            // Every entry left in the map points at a file that exists, so files saved before the
            // failure are kept.
            Assert.All(PlayerPrefsHelper.GetLocalFiles().Values, f => Assert.True(File.Exists(f.LocalPath)));
        }
    }

    [Fact]
    public void AFileNoLongerListedIsKeptUntilItsDeleteDate()
    {
        // Days 30 gives the unlisted ud_mask a future delete date, so the default setup's run
        // keeps both the file and its map entry.
        string data = Filled(Setup(DownloadModeType.Auto, days: 30, experiences: "110"));
        using (PlayerSession player = Run(Setup(), "Ready", data))
        {
            Assert.True(File.Exists(Media(player, "images/ud_mask.png")));
            Assert.Contains(Media(player, "images/ud_mask.png"), PlayerPrefsHelper.GetLocalFiles().Keys);
        }
    }
}
