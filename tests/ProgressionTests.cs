/*
 * Checks what happens after Ready: tracked targets show a step's content, the content menu moves
 * between steps, user-defined targets and sharing work, and content groups are handed to the
 * native side. The first half drives full sessions through PlayerSession.Ready and text commands,
 * waiting with Shown for objects to become active and reading the service's hit list. The second
 * half builds orchestrators straight from descriptor JSON with Orchestrate, Content and Marker,
 * and calls their marker and step methods directly to test rules without a network. Those rule
 * tests open an offline session first, so there is a freshly reset engine for the new GameObjects.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
using UnityEngine;
using Xunit;

/// <summary>
/// J13 tracking, J19 step progression, J20 user-defined targets, J21 share, J22 show content on
/// native, and the rules they rest on: marker matching per orchestrator kind, step order, finish
/// events and share paths.
/// </summary>
[Collection("service")]
public class ProgressionTests
{
    /// <summary>
    /// Shared through the "service" collection, so hit counts can already include activations from
    /// earlier tests.
    /// </summary>
    readonly ServiceFixture service;

    public ProgressionTests(ServiceFixture service)
    {
        this.service = service;
    }

    /// <summary>
    /// Reaches Ready with new contents approved, on the default channel group or the group given.
    /// </summary>
    PlayerSession Ready(long group = Catalogue.ChannelGroup)
    {
        return PlayerSession.Ready(service, group);
    }

    /// <summary>Runs frames until the named object is active, and returns it.</summary>
    static GameObject Shown(PlayerSession player, string name)
    {
        // GameObject.Find returns only active objects, so this polls for up to 200 × 0.05 s, about
        // 10 s, until the named object is both present and active.
        for (int i = 0; i < 200 && GameObject.Find(name) == null; i++)
            player.Run(0.05);
        return GameObject.Find(name) ?? throw new Xunit.Sdk.XunitException("no active " + name);
    }

    int Hits(long experienceId)
    {
        // Counts the service's hit records whose ActionName is the experience id written as a
        // string.
        return Regex.Matches(service.Get("/hits"), "\"ActionName\":\"" + experienceId + "\"").Count;
    }

    [Fact]
    public void J13_TrackingShowsTheCurrentStepOnTheTargetAndCountsOneActivation()
    {
        // The count before the session is kept, because the shared service may already hold hits
        // for this experience.
        int hits = Hits(Catalogue.ImageExperience);
        using (PlayerSession player = Ready())
        {
            StringWriter log = new StringWriter();
            EngineHost.LogOut = log;
            // Seen again while its image is still loading: the one load serves both.
            player.Send("track card_alpha");
            // Losing and tracking again while the image is still loading; the single activation
            // asserted below shows that one load served both.
            player.Send("lose card_alpha");
            player.Send("track card_alpha");
            GameObject content = Shown(player, "Card front-ContentInstance");
            // The content sits within 0.2 units of the tracked target, at a y scale of 1.5.
            Assert.True(Vector3.Distance(GameObject.Find("IMG-card_alpha").transform.position, content.transform.position) < 0.2f);
            Assert.Equal(1.5f, content.transform.localScale.y, 3);

            player.Send("lose card_alpha");
            player.Run(0.2);
            // Losing the target hides the content and tracking it again shows it, without a second
            // activation.
            Assert.False(content.activeSelf);
            player.Send("track card_alpha");
            player.Run(0.2);
            Assert.True(content.activeSelf);
            Assert.Single(Regex.Matches(player.Native.ToString(), "ExperienceActivated 101"));
            // Hits are posted asynchronously, so this waits up to about 5 s for the count to rise.
            for (int i = 0; i < 100 && Hits(Catalogue.ImageExperience) == hits; i++)
                player.Run(0.05);
            Assert.True(Hits(Catalogue.ImageExperience) > hits);
            Assert.DoesNotContain("Exception", log.ToString());
        }
    }

    [Fact]
    public void J19_TheContentMenuGoesToTheNextStepResetsAndShowsTheDescription()
    {
        using (PlayerSession player = Ready())
        {
            player.Send("track card_alpha");
            GameObject front = Shown(player, "Card front-ContentInstance");
            Assert.Equal("contentmenu-button-next-image", GameObject.Find("NextIconPortrait").GetComponent<UISprite>().spriteName);
            Assert.NotNull(GameObject.Find("ButtonResetPortrait"));

            // The description panel is found by its label text, so exactly one content info may
            // carry that text.
            UIWidget description = UnityEngine.Object.FindObjectsOfType<NGUIContentInfo>()
                .Single(i => i.label.text == "The front of the card.").GetComponent<UIWidget>();
            // Each click toggles the description, fully visible and then fully hidden after half a
            // second.
            player.Send("click ButtonInfoPortrait");
            player.Run(0.5);
            Assert.Equal(1f, description.alpha);
            player.Send("click ButtonInfoPortrait");
            player.Run(0.5);
            Assert.Equal(0f, description.alpha);

            // The expired third content is no step, so the second is the last: no Next on it.
            player.Send("click ButtonNextPortrait");
            // Next replaces the front with the back, and the Next button disappears on the last
            // step.
            GameObject back = Shown(player, "Card back-ContentInstance");
            Assert.False(front.activeSelf);
            Assert.Null(GameObject.Find("ButtonNextPortrait"));

            // Reset returns to the first step and hides the back.
            player.Send("click ButtonResetPortrait");
            Shown(player, "Card front-ContentInstance");
            Assert.False(back.activeSelf);

            // After Reset, Next goes to the second step again, not past it.
            player.Send("click ButtonNextPortrait");
            // After Reset, Next again goes only as far as the second step.
            Shown(player, "Card back-ContentInstance");
            Assert.False(front.activeSelf);

            // The cube's description on a second card does not keep the first card's Next shown.
            player.Send("click ButtonResetPortrait");
            // Reset shows Next again, so its later absence comes from losing card_alpha while
            // card_beta's cube is shown.
            Shown(player, "ButtonNextPortrait");
            player.Send("track card_beta");
            Shown(player, "Cube-ContentInstance");
            player.Send("lose card_alpha");
            player.Run(0.2);
            Assert.Null(GameObject.Find("ButtonNextPortrait"));

            // Reset pressed in the frame of a Dispose reaches no disposed experience.
            StringWriter log = new StringWriter();
            // A Reset clicked in the same frame as Dispose must log no exception before
            // DisposeIsComplete.
            EngineHost.LogOut = log;
            player.Send("Dispose");
            player.Send("click ButtonResetPortrait");
            player.WaitFor("DisposeIsComplete");
            Assert.DoesNotContain("Exception", log.ToString());
        }
    }

    [Fact]
    public void J20_TheUserDefinedButtonBuildsATargetAndPlacesTheContentOnIt()
    {
        // Group 203 carries user-defined experience 110; its button and mask texture are visible
        // at Ready.
        using (PlayerSession player = Ready(203))
        {
            UIWidget button = Shown(player, "ButtonUDPortrait").GetComponent<UIWidget>();
            Assert.Equal(1f, button.alpha);
            Assert.NotNull(GameObject.Find("UDMask").GetComponent<UITexture>().mainTexture);

            // The click builds the user-defined target, activates 110, and places its content at a
            // y scale of 2 under UserDefinedMarker-501.
            player.Send("click ButtonUDPortrait");
            player.WaitFor("ExperienceActivated 110");
            GameObject content = Shown(player, "User defined image-ContentInstance");
            Assert.NotNull(GameObject.Find("UserDefinedMarker-501"));
            Assert.Equal(2f, content.transform.localScale.y, 3);
            // The button is hidden once the content is placed.
            Assert.Equal(0f, button.alpha);
        }
    }

    [Fact]
    public void AUserDefinedExperienceTakesItsTargetFromAContentThatHasOne()
    {
        using (PlayerSession player = Ready(203))
        {
            // Only the first content names a mask for marker 501, and the second has no
            // user-defined markers at all.
            ExperienceOrchestratorUD orchestrator = Orchestrate<ExperienceOrchestratorUD>(
                Content("own", 1, "{}").Replace("{'Id':501}", "{'Id':501,'MaskMCId':171}"),
                Content("plain", 1, "{}").Replace("'UserDefinedMarkers':[{'Id':501}],", ""));
            int done = 0;
            orchestrator.OnInitializationIsDone += () => done++;
            player.Run(0.5);
            // Initialization finishes exactly once, and a UserDefinedComponent exists among
            // children, inactive ones included.
            Assert.Equal(1, done);
            Assert.NotNull(orchestrator.GetComponentInChildren<UserDefinedComponent>(true));

            // The content without a target of its own matches none.
            orchestrator.currentStep = 1;
            // Sending marker 501 while on the second step does not activate it, because that
            // content lists no user-defined marker.
            orchestrator.MarkerDetected(Marker("501", 501));
            Assert.False(orchestrator.steps[1].orchestrator.isActive);
        }
    }

    [Fact]
    public void J21_ShareSavesAScreenshotUnderShareAndHandsOnItsPath()
    {
        using (PlayerSession player = Ready())
        {
            player.Send("track card_alpha");
            Shown(player, "Card front-ContentInstance");
            player.Send("click ButtonShare");
            // The native Share line carries the title followed by the saved path, read back just
            // below.
            player.WaitFor("Share Seen on card alpha ");
            string path = Regex.Match(player.Native.ToString(), "Share Seen on card alpha (\\S+)").Groups[1].Value;
            // The screenshot goes in the Share folder inside the data folder.
            Assert.Equal(Path.Combine(player.Data, "Share"), Path.GetDirectoryName(path));
            // Compares the file's first four bytes against the expected image header.
            Assert.Equal(new byte[] { 0x89, 0x50, 0x4E, 0x47 }, File.ReadAllBytes(path).Take(4));
            // The watermark keeps the logos; the menus hidden for the capture come back.
            Assert.Equal(1f, GameObject.Find("LogoFentaRen").GetComponent<UIWidget>().alpha);
            // Both the logo and the content menu are back at alpha 1 after the capture.
            Assert.Equal(1f, GameObject.Find("ContentMenu").GetComponent<UIWidget>().alpha);
        }
    }

    [Fact]
    public void J22_AContentGroupForTheNativeAppIsHandedOnAsShowContentGroup()
    {
        using (PlayerSession player = Ready())
        {
            player.Send("track card_theta");
            player.WaitFor("ExperienceActivated 108");
            player.WaitFor("ShowContentGroup {");
            // The ShowContentGroup line carries a JSON object whose Group is native-cards,
            // followed by the marker key and the group name.
            Assert.Matches("native: ShowContentGroup \\{.*\"Group\":\"native-cards\".*\\} card_theta native-cards", player.Native.ToString());
        }
    }

    [Fact]
    public void TextOnlySharingPassesNoImage()
    {
        using (PlayerSession player = Ready(203))
        {
            player.Send("click ButtonUDPortrait");
            Shown(player, "User defined image-ContentInstance");
            player.Send("click ButtonShare");
            // A share with no image passes "null" as its path and never creates the Share folder.
            player.WaitFor("Share Seen on my own target null");
            Assert.False(Directory.Exists(Path.Combine(player.Data, "Share")));
        }
    }

    // ---- rules, on orchestrators built from descriptor JSON (single quotes stand for double) ----

    static T Orchestrate<T>(params string[] contents) where T : ExperienceOrchestratorBase
    {
        // Builds descriptor JSON with single quotes, which are turned into double quotes on the
        // next lines before parsing.
        string json = "{'Id':1,'Name':'Rules','ExperienceActivationType':2,'Contents':[" + string.Join(",", contents) + "]}";
        T orchestrator = new GameObject("Rules").AddComponent<T>();
        orchestrator.Initialize(new ExperienceSDKModel(new JSONObject(json.Replace('\'', '"'))), true);
        return orchestrator;
    }

    static string Content(string name, int type, string configuration, string rules = "")
    {
        // Every content gets marker key card_alpha and user-defined marker 501, so tests change
        // these with Replace; a non-empty rules string must end with a comma, because it is
        // spliced in right before Configurations.
        return "{'Id':1,'ContentType':" + type + ",'Name':'" + name + "','Items':{'Id':1,'MCId':1},"
            + "'Markers':[{'MarkerKey':'card_alpha'}],'UserDefinedMarkers':[{'Id':501}]," + rules + "'Configurations':[" + configuration + "]}";
    }

    static GameObject Marker(string key, long id)
    {
        // Identifier joins key and id, so Marker("501", 501) gets "501501".
        MarkerComponent marker = new GameObject(key).AddComponent<MarkerComponent>();
        marker.Key = key;
        marker.Id = id;
        marker.Identifier = key + id;
        return marker.gameObject;
    }

    [Fact]
    public void EachOrchestratorKindMatchesMarkersItsOwnWay()
    {
        using (new PlayerSession(offline: true))
        {
            ExperienceStep step = Orchestrate<ExperienceOrchestratorBase>(Content("a", 1, "{}")).steps[0];
            GameObject alpha = Marker("card_alpha", 0), beta = Marker("card_beta", 0), own = Marker("501", 501);
            ExperienceOrchestratorImage image = new GameObject().AddComponent<ExperienceOrchestratorImage>();
            // The image kind accepts only the step's marker key; the user-defined kind accepts
            // only id 501; the auto kind accepts any marker.
            Assert.True(image.IsMarkerValidForStep(alpha, step));
            Assert.False(image.IsMarkerValidForStep(beta, step));
            ExperienceOrchestratorUD userDefined = new GameObject().AddComponent<ExperienceOrchestratorUD>();
            Assert.True(userDefined.IsMarkerValidForStep(own, step));
            Assert.False(userDefined.IsMarkerValidForStep(Marker("502", 502), step));
            Assert.True(new GameObject().AddComponent<ExperienceOrchestratorAuto>().IsMarkerValidForStep(beta, step));
        }
    }

    [Fact]
    public void PairedContentsOfTheFirstGalleryGroupMakeTheFirstStepAndTheRestKeepTheirOrderWithoutExpiredOnes()
    {
        using (new PlayerSession(offline: true))
        {
            const string paired = "{'GalleryMode':2,'GalleryGroup':'g'}";
            // A rule whose date range ended long ago, which drops its content from the steps.
            const string expired = "'Rules':[{'RuleType':1,'StartDate':'2010-01-01T00:00:00+00:00','EndDate':'2010-12-31T00:00:00+00:00'}],";
            ExperienceOrchestratorBase orchestrator = Orchestrate<ExperienceOrchestratorImage>(
                Content("A", 1, "{}"), Content("X", 1, paired), Content("Old", 1, "{}", expired), Content("H", 1, "{'GalleryMode':2,'GalleryGroup':'h'}"),
                Content("B", 5, "{}"), Content("Y", 1, paired), Content("Group", 16, "{}"));
            Assert.Equal(new[] { "X", "Y" }, orchestrator.steps[0].contentsList.Select(c => c.Name));
            Assert.IsType<StepOrchestratorGallery>(orchestrator.steps[0].orchestrator);
            Assert.Equal(new[] { null, "A", "H", "B", "Group" }, orchestrator.steps.Select(s => s.name));
            // stepIndex is renumbered after the merge and removal, running 0 to 4 with no gaps.
            Assert.Equal(new[] { 0, 1, 2, 3, 4 }, orchestrator.steps.Select(s => s.orchestrator.stepIndex));
        }
    }

    [Fact]
    public void StepHandlersFollowTheStepKind()
    {
        using (new PlayerSession(offline: true))
        {
            ExperienceOrchestratorBase orchestrator = Orchestrate<ExperienceOrchestratorImage>(
                Content("Image", 1, "{}"), Content("Web", 5, "{}"), Content("Video", 2, "{}"), Content("Group", 16, "{}"));
            // Each step kind gets its own handler type, in order: image, web, local video and
            // native.
            Assert.Equal(new[] { typeof(StepOrchestratorImage), typeof(StepOrchestratorWeb), typeof(StepOrchestratorLocalVideo), typeof(StepOrchestratorNative) },
                orchestrator.steps.Select(s => s.orchestrator.GetType()));
        }
    }

    [Fact]
    public void AnIncompleteFinishEventFallsBackToTheNextButton()
    {
        using (new PlayerSession(offline: true))
        {
            ExperienceOrchestratorBase orchestrator = Orchestrate<ExperienceOrchestratorImage>(
                Content("next", 16, "{'FinishEvent':5}"), Content("click", 16, "{'FinishEvent':3}"),
                Content("lid", 16, "{'FinishEvent':3,'FinishEventObjectId':'Lid'}"),
                Content("timed", 16, "{'FinishEvent':2,'TimeToLiveMillis':2500,'FinishMode':2}"), Content("untimed", 16, "{'FinishEvent':2}"));
            StepOrchestratorBase[] handlers = orchestrator.steps.Select(s => s.orchestrator).ToArray();
            // Per the expected array, "click" has no object id and "untimed" has no time, so both
            // fall back to OnMenuNextAction, while "lid" keeps OnObjectClick.
            Assert.Equal(new[] { FinishEventType.OnMenuNextAction, FinishEventType.OnMenuNextAction, FinishEventType.OnObjectClick,
                FinishEventType.OnTimeToLiveExpired, FinishEventType.OnMenuNextAction }, handlers.Select(h => h.finishEvent));
            Assert.Equal("Lid", handlers[2].finishObjectId);
            // TimeToLiveMillis is turned into seconds: 2500 ms becomes 2.5.
            Assert.Equal(2.5f, handlers[3].finishTimeToLive);
            Assert.Equal(new[] { FinishModeType.Continue, FinishModeType.FinishExperience }, new[] { handlers[0].finishMode, handlers[3].finishMode });
        }
    }

    [Fact]
    public void AFinishedStepContinuesWrapsRestartsOrEndsTheRuntime()
    {
        using (PlayerSession player = new PlayerSession(offline: true))
        {
            player.WaitFor("Started");
            ExperienceOrchestratorBase orchestrator = Orchestrate<ExperienceOrchestratorImage>(
                Content("lost", 16, "{'FinishEvent':4}"), Content("second", 16, "{}"));
            GameObject marker = Marker("card_alpha", 0);
            // The first content's finish event ends its step when the marker is lost, moving
            // currentStep from 0 to 1.
            orchestrator.MarkerDetected(marker);
            Assert.True(orchestrator.steps[0].orchestrator.isActive);
            orchestrator.MarkerLost(marker);
            Assert.Equal(1, orchestrator.currentStep);

            // Continue from the last step wraps back to step 0.
            orchestrator.StepFinished(FinishModeType.Continue);
            Assert.Equal(0, orchestrator.currentStep);
            orchestrator.currentStep = 1;
            // FinishExperience from step 1 also returns to step 0, while FinishFentaRen ends the
            // session, which shows as Ended on the native side.
            orchestrator.StepFinished(FinishModeType.FinishExperience);
            Assert.Equal(0, orchestrator.currentStep);
            orchestrator.StepFinished(FinishModeType.FinishFentaRen);
            player.WaitFor("Ended");
        }
    }
}
