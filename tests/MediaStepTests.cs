/*
 * Checks the web, local video and gallery steps in a running player, then the rules beneath them
 * using single components set up by hand. The end-to-end tests track a card, wait for its
 * experience to activate and find the step's objects by name. They then assert on the web view's
 * URL, the video's path and state, the gallery's items and textures, and whether the image tracker
 * is running. The rule tests drive StepOrchestratorWeb and VideoControllerBase directly, recording
 * finish modes, errors and end events.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
using UnityEngine;
using Vuforia;
using Xunit;

/// <summary>J16 web, J17 local video and J18 gallery steps, and the rules they rest on.</summary>
[Collection("service")]
public class MediaStepTests
{
    /// <summary>
    /// Shared by every test in the "service" collection.
    /// </summary>
    readonly ServiceFixture service;

    public MediaStepTests(ServiceFixture service)
    {
        this.service = service;
    }

    PlayerSession Ready()
    {
        return PlayerSession.Ready(service);
    }

    /// <summary>Runs frames until condition holds (loads finish on worker threads), or fails.</summary>
    static void Until(Func<bool> condition)
    {
        // The limit is ten seconds of wall-clock time, not a frame count; each pass sleeps 2 ms so
        // worker threads get time to finish.
        DateTime limit = DateTime.Now.AddSeconds(10);
        while (!condition())
        {
            Assert.True(DateTime.Now < limit, "timed out");
            EngineHost.RunFrame();
            System.Threading.Thread.Sleep(2);
        }
    }

    static bool TrackerRunning
    {
        // Reads Vuforia's image tracker directly; the web steps stop it while their view is shown.
        get { return TrackerManager.Instance.GetTracker<ImageTracker>().IsActive; }
    }

    static UniWebView WebView(string stepObject)
    {
        return GameObject.Find(stepObject).GetComponent<StepOrchestratorWeb>().webView.mUniWebView;
    }

    static GalleryTextureComponent ItemTexture(string item)
    {
        // Find with a slash-separated path looks up the Texture child under the named item.
        return GameObject.Find(item + "/Texture").GetComponent<GalleryTextureComponent>();
    }

    /// <summary>Tracks the gallery's target and runs until the gallery has built and centred its items.</summary>
    static void OpenGallery(PlayerSession player)
    {
        player.Send("track card_eta");
        player.WaitFor("ExperienceActivated 107");
        // Ready means the third item exists and the grid's centring has settled on a child.
        Until(() => GameObject.Find("Item2") != null && GameObject.Find("Grid").GetComponent<UICenterOnChild>().centeredObject != null);
    }

    [Fact]
    public void J16_WebStepsOpenInTheWebViewAndBackOrCloseFinishesThemAndRestartsTracking()
    {
        using (PlayerSession player = Ready())
        {
            player.Send("track card_gamma");
            player.WaitFor("ExperienceActivated 103");
            UniWebView view = WebView("Web page-Web page");
            Assert.Equal(service.Host + "/media/web/remote.html", view.url);
            Assert.True(view.IsShown);
            // While the remote page is shown, the tracker stays stopped.
            Assert.False(TrackerRunning);
            player.Send("lose card_gamma");
            // No frames run between these sends and the asserts, so escape must hide the view and
            // restart tracking at once.
            player.Send("key escape");
            Assert.False(view.IsShown);
            Assert.True(TrackerRunning);

            player.Send("track card_delta");
            player.WaitFor("ExperienceActivated 104");
            view = WebView("Local web page-Local web page");
            // A local page resolves to a file URL under the session's data folder.
            Assert.Equal("file://" + player.Data + "/media/web/page_local/index.html", view.url);
            // LoadedPage fills in later, which is why Until is used.
            Until(() => view.LoadedPage != null);
            Assert.Contains("Local web step", view.LoadedPage);
            player.Send("lose card_delta");
            // Closing the view, instead of going back, also ends the step with tracking running
            // again.
            player.Send("webclose");
            Assert.False(view.IsShown);
            Assert.True(TrackerRunning);

            player.Send("track card_epsilon");
            player.WaitFor("ExperienceActivated 105");
            view = WebView("Video link-Video link");
            Assert.Equal("https://www.youtube.com/embed/AbCdEfGhIj0", view.url);
            player.Send("lose card_epsilon");
            player.Send("key escape");
            Assert.False(view.IsShown);
            Assert.True(TrackerRunning);
        }
    }

    [Fact]
    public void J17_LocalVideoPlaysAndItsEndFinishesTheStep()
    {
        using (PlayerSession player = Ready())
        {
            // Frames last 0.1 s; three are run so the video has started before it is read.
            EngineHost.FixedDeltaTime = 0.1f;
            player.Send("track card_zeta");
            player.WaitFor("ExperienceActivated 106");
            for (int i = 0; i < 3; i++)
                EngineHost.RunFrame();
            VideoPlaybackBehaviour video = GameObject.Find("local_video(Clone)").GetComponent<VideoPlaybackBehaviour>();
            Assert.Equal("file://" + player.Data + "/media/video/clip.mp4", video.m_path);
            Assert.Equal(VideoPlayerHelper.MediaState.PLAYING_FULLSCREEN, video.VideoPlayer.GetStatus());
            // Completion must not have been reported yet; it is then awaited as a sign that the
            // video's end finished the step.
            Assert.False(player.Received("DisposeIsComplete"));
            player.WaitFor("DisposeIsComplete");
        }
    }

    [Fact]
    public void J18_GalleryBuildsItsItemsCentresTheStartItemGoesFullScreenSharesAndComesBack()
    {
        using (PlayerSession player = Ready())
        {
            OpenGallery(player);
            // The timeline fades in once, not again every frame.
            Until(() => !GameObject.Find("Sprite-Timeline").GetComponent<TweenAlpha>().enabled);
            // The items are listed in the order they were built, and the third, Item2, is the
            // centred start item.
            GalleryOrchestrator gallery = GameObject.Find("-ContentInstance").GetComponent<GalleryOrchestrator>();
            Assert.Equal(new[] { "Gallery orange", "Gallery blue", "Gallery purple" },
                gallery.items.Select(i => i.Instance.GetComponent<GalleryItemComponent>().labelTitleThumbnail.text));
            Assert.NotNull(gallery.textureBackground.mainTexture);
            Assert.Equal("Item2", gallery.grid.GetComponent<UICenterOnChild>().centeredObject.name);
            // The centred item sits at world x 0, compared to three decimal places.
            Assert.Equal(0f, gallery.items[2].Instance.transform.position.x, 3);

            GalleryTextureComponent texture = ItemTexture("Item2");
            player.Send("click Item2/Texture");
            // The share button's alpha reaching 1 marks the end of the move to full screen.
            Until(() => GameObject.Find("ButtonShareGallery").GetComponent<UIWidget>().alpha == 1f);
            Assert.True(texture.inFullScreen);
            // The full-screen texture is 1080 × 720, and the thumbnail below is 400 × 400.
            Assert.Equal(new[] { 1080, 720 }, new[] { texture.texture.width, texture.texture.height });

            player.Send("click ButtonShareGallery");
            player.WaitFor("Share Purple card " + player.Data + "/Share/share-");
            // Sharing writes exactly one png under the Share folder of the data directory.
            Assert.Single(Directory.GetFiles(Path.Combine(player.Data, "Share"), "*.png"));

            player.Send("click Item2/ButtonThumbnail");
            Until(() => GameObject.Find("ButtonShareGallery").GetComponent<UIWidget>().alpha == 0f);
            Assert.False(texture.inFullScreen);
            Assert.Equal(new[] { 400, 400 }, new[] { texture.texture.width, texture.texture.height });

            // Next closes the gallery, restarts tracking and shows the content menu and both logos
            // again.
            player.Send("click ButtonNextPortrait");
            Assert.False(gallery.gameObject.activeSelf);
            Assert.True(TrackerRunning);
            // What the gallery and its screenshot hid shows again.
            Assert.Equal(1f, NGUIOrchestrator.Instance.contentMenuController.GetComponent<UIWidget>().alpha);
            Assert.True(NGUIOrchestrator.Instance.leftLogo.activeSelf && NGUIOrchestrator.Instance.rightLogo.activeSelf);
        }
    }

    // ---- the rules these steps rest on ----

    class RecordingOrchestrator : ExperienceOrchestratorBase
    {
        /// <summary>
        /// Every mode passed to StepFinished is recorded in order and not acted on.
        /// </summary>
        public readonly List<FinishModeType> finished = new List<FinishModeType>();

        public override void StepFinished(FinishModeType finishMode)
        {
            finished.Add(finishMode);
        }
    }

    static ContentSDKModel Content(string json)
    {
        return new ContentSDKModel(new JSONObject(json));
    }

    [Fact]
    public void WebBackSkipsTheStepWhileCloseFinishesItInItsFinishModeAndOfflineSkipsWithAnError()
    {
        using (PlayerSession player = new PlayerSession())
        {
            // Registers the one media item, 131, which the step's content points at through MCId.
            SharedContentManager.Instance.Initialize(new List<MediaContentSDKModel>
            {
                new MediaContentSDKModel(new JSONObject("{\"Id\": 131, \"MediaContentType\": 5, \"Path\": \"file:///nowhere/page.html\"}")),
            }, true, null);
            var errors = new List<ErrorEnum>();
            NREventBus.Instance.OnThrowError += errors.Add;
            RecordingOrchestrator orchestrator = new GameObject("Experience", typeof(RecordingOrchestrator)).GetComponent<RecordingOrchestrator>();
            StepOrchestratorWeb web = new GameObject("Page", typeof(StepOrchestratorWeb)).GetComponent<StepOrchestratorWeb>();
            // The content's configuration carries FinishMode 2 and FinishEvent 6, which the close
            // case below turns into FinishExperience.
            web.Initialize(new ExperienceStep
            {
                name = "Page",
                stepType = ExperienceStepType.Url,
                contentsList = new List<ContentSDKModel> { Content("{\"Id\": 1, \"ContentType\": 5, \"Items\": {\"Id\": 2, \"MCId\": 131}, \"Configurations\": [{\"FinishMode\": 2, \"FinishEvent\": 6}]}") },
            }, orchestrator, 0, true);

            web.Activate(null);
            Assert.Equal("file:///nowhere/page.html", web.webView.mUniWebView.url);
            // PressBack is true while a view takes the press; back skips the step with Continue,
            // and after close no view remains for PressBack to act on.
            Assert.True(UniWebView.PressBack());
            web.Activate(null);
            Assert.True(UniWebView.PressClose());
            Assert.False(UniWebView.PressBack());
            Assert.Equal(new[] { FinishModeType.Continue, FinishModeType.FinishExperience }, orchestrator.finished);

            // Offline, activation raises NoInternetContent exactly once and ends the step with
            // Continue again.
            EngineHost.Offline = true;
            web.Activate(null);
            Assert.Equal(new[] { ErrorEnum.NoInternetContent }, errors);
            Assert.Equal(FinishModeType.Continue, orchestrator.finished.Last());
        }
    }

    [Fact]
    public void VideoEndsOnceWhenPlayedThroughAndAtOnceWhenItsFileIsMissing()
    {
        using (PlayerSession player = new PlayerSession())
        {
            // At 0.25 s per frame, 6 frames are 1.5 s and 16 are 4 s, so the clip must end after
            // more than 6 frames and within 16.
            EngineHost.FixedDeltaTime = 0.25f;
            string clip = Path.Combine(player.Data, "clip.mp4");
            File.WriteAllBytes(clip, new byte[16]);
            GameObject prefab = (GameObject)Resources.Load("Prefabs/local_video");

            // Instantiates a fresh prefab on each call. The handler is attached after Initialize
            // and before Activate, so an end raised during Activate is still counted.
            int Ends(string path, int frames)
            {
                int ends = 0;
                VideoControllerBase video = ((GameObject)UnityEngine.Object.Instantiate(prefab)).GetComponent<VideoControllerBase>();
                video.Initialize(path);
                video.OnVideoHasEnded += () => ends++;
                video.Activate();
                for (int i = 0; i < frames; i++)
                    EngineHost.RunFrame();
                return ends;
            }

            Assert.Equal(0, Ends("file://" + clip, 6));
            Assert.Equal(1, Ends("file://" + clip, 16));
            // A missing file ends the video once, within four frames.
            Assert.Equal(1, Ends("file://" + player.Data + "/missing.mp4", 4));
        }
    }

    [Fact]
    public void GalleryScalesOnlyTheCentredItemOffersShareOnlyWhereItsContentDoesAndRefitsOnRotation()
    {
        using (PlayerSession player = Ready())
        {
            OpenGallery(player);
            // Dragging 500 px to the right along y 960 recentres the grid on Item1.
            player.Send("drag 540 960 1040 960");
            Assert.Equal("Item1", GameObject.Find("Grid").GetComponent<UICenterOnChild>().centeredObject.name);
            Until(() => ItemTexture("Item1").transform.localRotation == Quaternion.identity);
            // Clicking Item2 and then Item1 must leave only the centred Item1 in full screen.
            player.Send("click Item2/Texture");
            player.Send("click Item1/Texture");
            GalleryTextureComponent texture = ItemTexture("Item1");
            Until(() => texture.texture.width == 1080);
            Assert.True(texture.inFullScreen);
            Assert.False(ItemTexture("Item2").inFullScreen);
            // For this item the share button's fade is never started.
            Assert.False(GameObject.Find("ButtonShareGallery").GetComponent<TweenAlpha>().enabled);

            player.Send("orientation landscape");
            // In landscape the full-screen texture refits from 1080 wide to 2880 × 1920.
            Until(() => texture.texture.width == 2880);
            Assert.Equal(1920, texture.texture.height);
        }
    }
}
