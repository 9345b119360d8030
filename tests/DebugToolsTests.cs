using System;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>
/// J30-J34: the development-build tools (the Player's --debug), driven through the engine's text-mode
/// GUI as `gui`, `press TEXT` and `type N TEXT` drive them.
/// </summary>
[Collection("service")]
public class DebugToolsTests
{
    /// <summary>
    /// Label of the setup panel's button for the shipped test descriptor; its group number matches
    /// Catalogue.ChannelGroup.
    /// </summary>
    const string Showcase = "Showcase (group 201)";

    readonly ServiceFixture service;

    /// <summary>
    /// xUnit injects the shared fixture of the "service" collection and creates it before the
    /// collection's first test; the tests below reach the service only through the Player.
    /// </summary>
    public DebugToolsTests(ServiceFixture service)
    {
        this.service = service;
    }

    /// <summary>
    /// Only the controls of the most recent frame are searched, trimmed and compared by prefix, so
    /// "label: Update Available " matches whatever size text follows.
    /// </summary>
    static bool Shows(string line)
    {
        return EngineHost.GuiLines.Any(l => l.Trim().StartsWith(line));
    }

    /// <summary>Runs frames until the last frame drew a control starting with LINE, or fails.</summary>
    static void Until(string line, int seconds = 30)
    {
        // The limit is wall-clock time, not game time, so a slow machine gets fewer frames in the
        // same 30 seconds; on timeout the message lists every control of the last frame.
        DateTime limit = DateTime.Now.AddSeconds(seconds);
        while (!Shows(line))
        {
            if (DateTime.Now > limit)
                throw new Xunit.Sdk.XunitException("no '" + line + "' in:\n" + string.Join("\n", EngineHost.GuiLines));
            EngineHost.RunFrame();
            Thread.Sleep(2);
        }
    }

    /// <summary>Presses the control with TEXT in the next frame, then draws one more.</summary>
    static void Press(PlayerSession player, string text)
    {
        player.Send("press " + text);
        // Without the second frame, GuiLines would still hold the screen from before the press.
        EngineHost.RunFrame();
        EngineHost.RunFrame();
    }

    static PlayerSession Panel()
    {
        // With debug on, the panel counts as up once its Initialize button is drawn.
        PlayerSession player = new PlayerSession(debug: true);
        Until("button: Initialize");
        return player;
    }

    /// <summary>Setup from the panel with the shipped test descriptor, new contents approved.</summary>
    static PlayerSession Ready()
    {
        PlayerSession player = Panel();
        Press(player, Showcase);
        Press(player, "Initialize");
        Until("button: Yes");
        Press(player, "Yes");
        // Yes approves the download; the camera counts as running once the renderer reports video
        // background info.
        Until("label: QCARRenderer IsVideoBackgroundInfoAvailable: True");
        return player;
    }

    [Fact]
    public void J30_SetupPanelSendsTheChosenTestDescriptorAndItsWindowsAnswer()
    {
        using (PlayerSession player = Panel())
        {
            Press(player, Showcase);
            Assert.True(Shows("label: Current Experience: " + Showcase));
            Press(player, "Initialize");
            // Waiting on the prefix lets the size text arrive in any frame; the exact text is
            // checked only after that.
            Until("label: Update Available ");
            Assert.True(Shows("label: Update Available 1 MB."));
            // Declining leads to the empty-contents window, and Close returns to the panel, where
            // a second Initialize asks again.
            Press(player, "No");
            Until("label: No contents to display.");
            Press(player, "Close");
            Until("button: Initialize");
            Press(player, "Initialize");
            Until("button: Yes");
            Press(player, "Yes");
            Until("label: QCARManager Initialized: True");
            // After Yes, the showcase bundle is found under the session's data folder.
            Assert.True(File.Exists(Path.Combine(player.Data, "media/bundles/cube.bundle")));
        }
    }

    [Fact]
    public void J30_InitializeWithNoTestDescriptorChosenStillStartsTheRuntime()
    {
        using (PlayerSession player = Panel())
        {
            Press(player, "Initialize");
            Until("label: QCARManager Initialized: True");
        }
    }

    [Fact]
    public void J30_WithoutTestDataTheServiceIsAskedForTheTypedIds()
    {
        using (PlayerSession player = Panel())
        {
            // After the "Use Fake ContentData" press, the id typed into textfield 11 decides what
            // is fetched: experience 101 brings image_a.png but not the showcase group's bundle.
            Press(player, "Use Fake ContentData");
            player.Send("type 11 " + Catalogue.ImageExperience);
            Press(player, "Initialize");
            Until("button: Yes");
            Press(player, "Yes");
            Until("label: QCARManager Initialized: True");
            Assert.True(File.Exists(Path.Combine(player.Data, "media/images/image_a.png")));
            Assert.False(File.Exists(Path.Combine(player.Data, "media/bundles/cube.bundle")));
        }
    }

    [Fact]
    public void J30_NativeContentsWindowShowsMarkerAndGroupUntilClosed()
    {
        using (PlayerSession player = Ready())
        {
            for (int i = 0; i < 200 && !Vuforia.DeviceStandIn.Track("card_theta"); i++)
                player.Run(0.05);
            Until("label: Marker: card_theta");
            Assert.True(Shows("label: Content Group: native-cards"));
            Press(player, "Close");
            // Press has already drawn the frame after Close, so the marker label must be gone at
            // once.
            Assert.False(Shows("label: Marker:"));
        }
    }

    [Fact]
    public void J30_NonNumericDaysToKeepLeavesThePanelUp()
    {
        using (PlayerSession player = Panel())
        {
            // Textfield 1 holds the days to keep inactive contents; a value that is not a number
            // keeps the panel up and creates no orchestrator.
            player.Send("type 1 thirty");
            Press(player, "Initialize");
            Assert.True(Shows("textfield 1 (Days to Keep Inactive Contents): thirty"));
            Assert.True(Shows("button: Initialize"));
            Assert.Null(GameObject.FindObjectOfType<LansatoOrchestrator>());
            // With a number in the field, the same panel goes on to the update prompt.
            player.Send("type 1 30");
            Press(player, Showcase);
            Press(player, "Initialize");
            Until("button: Yes");
        }
    }

    [Fact]
    public void J31_ProjectChooserShowsIdListsThatKeepTypedIds()
    {
        using (PlayerSession player = Panel())
        {
            // The setup panel is drawn first and would take the + and - presses: send it away.
            Press(player, Showcase);
            Press(player, "Initialize");
            Until("button: Yes");
            Assert.True(Shows("label: Lansato Projects"));
            Press(player, "Integration Testing");
            Assert.True(Shows("label: Experience Groups Ids:"));
            Assert.True(Shows("label: Experiences Groups Sets Ids:"));
            // Two + presses give two id fields. After 201 is typed into the first, one - leaves
            // only that field, still holding 201.
            Press(player, "+");
            Press(player, "+");
            player.Send("type 1 201");
            // This frame applies the typed text before the next press.
            EngineHost.RunFrame();
            Press(player, "-");
            Assert.True(Shows("textfield 1 (Experience Groups Ids): 201"));
            Assert.False(Shows("textfield 2"));
        }
    }

    [Fact]
    public void J32_OverlayShowsTheDeviceAndToggleFlipsTheCamera()
    {
        using (PlayerSession player = Ready())
        {
            Assert.True(Shows("label: Time: "));
            Assert.True(Shows("label: System Memory: "));
            Assert.True(Shows("label: My Orientation: Portrait"));
            // Toggle disables the QCARBehaviour, which ends video background info; a second Toggle
            // restores both.
            Press(player, "Toggle");
            Until("label: QCARRenderer IsVideoBackgroundInfoAvailable: False");
            Assert.False(GameObject.FindObjectOfType<QCARBehaviour>().enabled);
            Press(player, "Toggle");
            Until("label: QCARRenderer IsVideoBackgroundInfoAvailable: True");
        }
    }

    [Fact]
    public void J33_DebugButtonsRaiseBackDisposeAndMemoryWarning()
    {
        // The counters are attached to the bus's shared instance, which outlives the session, so
        // the finally block detaches them even when an assertion fails.
        int backs = 0, warnings = 0;
        NREventBus.OnAndroidBackButtonPressedEvent back = () => backs++;
        NREventBus.OnMemoryWarningEvent warning = () => warnings++;
        NREventBus.Instance.OnAndroidBackButtonPressed += back;
        NREventBus.Instance.OnMemoryWarning += warning;
        try
        {
            using (PlayerSession player = Panel())
            {
                Press(player, Showcase);
                Press(player, "Initialize");
                Until("button: Yes");
                Press(player, "Back");
                Press(player, "Memory Warning");
                Assert.Equal((1, 1), (backs, warnings));
                // Back To Main leaves the started runtime and shows the setup panel again.
                Press(player, "Back To Main");
                Until("button: Initialize");
            }
        }
        finally
        {
            NREventBus.Instance.OnAndroidBackButtonPressed -= back;
            NREventBus.Instance.OnMemoryWarning -= warning;
        }
    }

    [Fact]
    public void J34_ImageStepControlsNudgeTheImageAndShowItsValues()
    {
        using (PlayerSession player = Ready())
        {
            player.Send("track card_alpha");
            Until("button: Values");
            Press(player, "Values");
            // The 1.5 is the item's scale from the descriptor, the same value the image step test
            // checks.
            Assert.True(Shows("label: Scale X: 1.5"));
            // The first + nudges translation, whose X then reads 0.5.
            Press(player, "+");
            Assert.True(Shows("label: Translation X: 0.5"));
            Press(player, "Scale");
            // Scale and XYZ move the nudge onto the scale, where - takes 0.015 off 1.5 to give
            // 1.485.
            Press(player, "XYZ");
            Press(player, "-");
            Assert.True(Shows("label: Scale X: 1.485"));
        }
    }
}
