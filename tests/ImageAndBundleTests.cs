using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>J14 image step, J15 asset bundle step, and the rules the bundle step rests on.</summary>
[Collection("service")]
public class ImageAndBundleTests
{
    readonly ServiceFixture service;

    public ImageAndBundleTests(ServiceFixture service)
    {
        this.service = service;
    }

    PlayerSession Ready(bool onDemand = false)
    {
        PlayerSession player = PlayerSession.Ready(service, onDemand: onDemand);
        // The frame step is fixed only after this 0.3 s run; from then on Seconds counts 20 frames
        // per game second.
        player.Run(0.3);
        EngineHost.FixedDeltaTime = 0.05f;
        return player;
    }

    PlayerSession TrackCube()
    {
        PlayerSession player = Ready();
        player.Send("track card_beta");
        player.WaitFor("ExperienceActivated 102");
        return player;
    }

    /// <summary>Tracks card_beta with the bundle file changed before it is loaded (on demand).</summary>
    PlayerSession TrackChangedCube(Func<string, string> change)
    {
        PlayerSession player = Ready(onDemand: true);
        string file = Path.Combine(player.Data, "media", "bundles", "cube.bundle");
        File.WriteAllText(file, change(File.ReadAllText(file)));
        player.Send("track card_beta");
        player.WaitFor("ExperienceActivated 102");
        Seconds(0.2f);
        return player;
    }

    /// <summary>Single quotes as the escaped double quotes of the configuration text.</summary>
    static string Q(string s)
    {
        // For example, 'Name':'Lid' becomes \"Name\":\"Lid\", the form the configuration has in
        // the bundle file, so Replace can find and insert JSON fragments.
        return s.Replace("'", "\\\"");
    }

    /// <summary>Frames of about the given seconds of game time (FixedDeltaTime 0.05).</summary>
    static void Seconds(float seconds)
    {
        // With a step of 0.05, Seconds(0.5f) compares i against 0.5 / 0.05, about 10, so it runs
        // about ten frames.
        for (int i = 0; i < seconds / EngineHost.FixedDeltaTime; i++)
            EngineHost.RunFrame();
    }

    /// <summary>"X Y" on the screen of a point of the named object (local coordinates).</summary>
    static string ScreenPoint(string name, Vector3 local)
    {
        Vector3 p = Camera.main.WorldToScreenPoint(GameObject.Find(name).transform.TransformPoint(local));
        // Invariant culture keeps the decimal point a dot, so the text can go straight into touch
        // and drag commands.
        return p.x.ToString(CultureInfo.InvariantCulture) + " " + p.y.ToString(CultureInfo.InvariantCulture);
    }

    static Material Material(string name)
    {
        return GameObject.Find(name).GetComponent<MeshRenderer>().material;
    }

    [Fact]
    public void J14_ImageStepPlacesTheImageWithTheDescriptorTransformation()
    {
        using (PlayerSession player = Ready())
        {
            player.Send("track card_alpha");
            player.WaitFor("ExperienceActivated 101");
            player.Run(0.2);

            // Marker transformation (TranslationY 0.1, along the flat image's own Y), then the item's
            // scale 1.5 on the prefab scaled to the 2:1 image.
            Transform image = GameObject.Find("Card front-ContentInstance").transform;
            Assert.Equal(new Vector3(0, 0, 0.1f), image.position);
            // The 2:1 prefab scale times 1.5 gives 3 on X and 1.5 on Y and Z.
            Assert.Equal(new Vector3(3, 1.5f, 1.5f), image.localScale);
            Assert.Equal(Quaternion.Euler(90, 0, 0), image.rotation);
        }
    }

    [Fact]
    public void J15_BundleStepMovesTurnsPinchesPlaysAndFinishesOnTheLid()
    {
        using (PlayerSession player = TrackCube())
        {
            GameObject instance = GameObject.Find("Cube-ContentInstance");
            Transform root = GameObject.Find("CubeRoot").transform;
            Assert.True(GameObject.Find("CubeBody").GetComponent<Animation>().isPlaying);

            player.Send("drag 700 1100 900 1300");
            Seconds(0.5f);
            // The drag moves the root across the ground plane: X and Z grow, while Y stays exactly
            // 0.
            Assert.True(root.position.x > 0.2f && root.position.z > 0.2f && root.position.y == 0);

            // The fingers start 200 px apart and end 220 by 40 apart. The scale becomes
            // sqrt(50000) / 200 ≈ 1.118, and the finger line's 10.3° turn gives a yaw of 360 −
            // 10.3 = 349.7.
            player.Send("pinch 440 960 640 960 430 940 650 980");
            Seconds(0.5f);
            Assert.Equal(1.118f, root.localScale.x, 3);
            Assert.Equal(349.7f, root.eulerAngles.y, 1);

            player.Send("pinch 440 960 640 960 430 940 650 980");
            Seconds(0.5f);
            // The same pinch multiplies again: 1.118 × 1.118 = 50000 / 40000 = 1.25.
            Assert.Equal(1.25f, root.localScale.x, 3);

            player.Send("touch " + ScreenPoint("CubeLid", Vector3.zero));
            Seconds(0.5f);
            // A tap at the lid's centre ends the step: the instance is deactivated and CubeRoot is
            // gone.
            Assert.False(instance.activeSelf);
            Assert.Null(GameObject.Find("CubeRoot"));
        }
    }

    [Fact]
    public void TimelinePlaysTheSpinThenTheChimeOnATapOnTheBodyAndLoops()
    {
        using (PlayerSession player = TrackCube())
        {
            Animation spin = GameObject.Find("CubeBody").GetComponent<Animation>();
            AudioSource chime = GameObject.Find("CubeLid").GetComponent<AudioSource>();
            string body = ScreenPoint("CubeBody", new Vector3(0.4f, 0.5f, 0));

            // A tap during the 2 s spin does not start the chime.
            player.Send("touch " + body);
            Seconds(0.5f);
            Assert.False(chime.isPlaying);

            // After 2.5 s in all, the spin has stopped, so the same tap now plays the chime.
            Seconds(2f);
            Assert.False(spin.isPlaying);
            player.Send("touch " + body);
            Seconds(0.5f);
            Assert.True(chime.isPlaying);

            // Paused half-way, the 1 s chime finishes after its other half and the timeline loops.
            player.Send("lose card_beta");
            player.Send("track card_beta");
            // 0.7 s covers the chime's remaining 0.5 s.
            Seconds(0.7f);
            Assert.False(chime.isPlaying);
            Assert.True(spin.isPlaying);
        }
    }

    [Fact]
    public void EveryTimelinePlaysPastAMissingObjectAndTheNavigatorMovesABundleWithoutConfiguration()
    {
        // Intro starts with an item on a missing object; a second timeline plays the chime after
        // (no) previous item.
        using (PlayerSession player = TrackChangedCube(json => json
            .Replace(Q("'TimelineItems':["), Q("'TimelineItems':[{'ItemType':1,'ItemName':'Gone','ObjectName':'Gone','TimelineItemTransition':2},"))
            .Replace(Q("}]}],'Navigator'"), Q("}]},{'Name':'Lid','PlayMode':2,'TimelineItems':[{'ItemType':2,'ItemName':'CubeChime','ObjectName':'CubeLid','TimelineItemTransition':3}]}],'Navigator'"))))
        {
            // Gone does not hold up the intro, since the spin behind it is already playing; after
            // 2.5 s the finished spin has armed the tap on the body.
            GameObject body = GameObject.Find("CubeBody");
            Assert.True(body.GetComponent<Animation>().isPlaying);
            Assert.True(GameObject.Find("CubeLid").GetComponent<AudioSource>().isPlaying);
            Seconds(2.5f);
            Assert.NotNull(body.GetComponent<BundleTouchReceiver>());
        }
        // Renaming the bundleConfigFile key leaves the bundle without a configuration; the moved
        // object is then read from Cube-ContentInstance rather than CubeRoot.
        using (PlayerSession player = TrackChangedCube(json => json.Replace("bundleConfigFile", "none")))
        {
            player.Send("drag 700 1100 900 1300");
            Seconds(0.5f);
            Assert.True(GameObject.Find("Cube-ContentInstance").transform.position.x > 0.2f);
        }
    }

    [Fact]
    public void BundleIsCachedByPathAndInstantiatedPerMarkerIdentifier()
    {
        using (PlayerSession player = TrackCube())
        {
            GameObject first = GameObject.Find("Cube-ContentInstance");

            // The experience's reset destroys the marker's instance; the loaded bundle stays, so a
            // new instance is made without the file.
            player.Send("click ButtonResetPortrait");
            Seconds(0.5f);
            // Unity's == reports a destroyed object as null while the C# reference remains, which
            // Assert.Null would not see.
            Assert.True(first == null);
            // With the file gone, a second instance can only come from the bundle already loaded.
            System.IO.File.Delete(System.IO.Path.Combine(player.Data, "media", "bundles", "cube.bundle"));
            player.Send("lose card_beta");
            player.Send("track card_beta");
            GameObject second = GameObject.Find("Cube-ContentInstance");
            Assert.True(second != null && second != first);
            Assert.True(GameObject.Find("CubeBody").GetComponent<Animation>().isPlaying);
        }
    }

    [Fact]
    public void NeitherADragFromTheLidNorATapElsewhereFinishesTheStep()
    {
        using (PlayerSession player = TrackCube())
        {
            GameObject instance = GameObject.Find("Cube-ContentInstance");
            // The drag starts at the same point that finishes the step when tapped in the J15
            // test.
            player.Send("drag " + ScreenPoint("CubeLid", Vector3.zero) + " 900 1300");
            Seconds(0.5f);
            Assert.True(instance.activeSelf);
            player.Send("touch 100 100");
            Seconds(0.5f);
            Assert.True(instance.activeSelf);
        }
    }

    [Fact]
    public void LosingTheMarkerPausesTheTimelineAndTrackingAgainResumesIt()
    {
        using (PlayerSession player = TrackCube())
        {
            GameObject body = GameObject.Find("CubeBody");
            AnimationState spin = body.GetComponent<Animation>()["CubeSpin"];
            Seconds(1f);
            float paused = spin.time;
            player.Send("lose card_beta");
            Seconds(3f);
            // 3 s is longer than the whole spin, yet no tap is armed, because the spin does not
            // advance while the marker is lost.
            Assert.Null(body.GetComponent<BundleTouchReceiver>());

            // The 2 s spin goes on from where it stopped, and its finish arms the tap on the body.
            player.Send("track card_beta");
            // Tracking again restores the stored time, to two decimals, before any frame runs.
            Assert.Equal(paused, spin.time, 2);
            // From about 1 s, another 0.8 s is still short of the 2 s end, and 0.4 s more passes
            // it.
            Seconds(0.8f);
            Assert.Null(body.GetComponent<BundleTouchReceiver>());
            Seconds(0.4f);
            Assert.NotNull(body.GetComponent<BundleTouchReceiver>());
        }
    }

    [Fact]
    public void TheChooserSelectsTheFirstSkinAndAppliesEachChosenSkinToItsObjectsOnly()
    {
        using (PlayerSession player = TrackCube())
        {
            // Skins are the materials of the skin container (CubeSkins): Red, Blue.
            Material[] skins = GameObject.Find("CubeSkins").GetComponent<MeshRenderer>().materials;
            // The first skin is on the body from the start; materials are compared by reference.
            Assert.Same(skins[0], Material("CubeBody"));
            player.Send("click Blue");
            Seconds(0.5f);
            Assert.Same(skins[1], Material("CubeBody"));
            player.Send("click Red");
            Seconds(0.5f);
            Assert.Same(skins[0], Material("CubeBody"));
            // The lid carries none of the skin materials, so the chosen skins never reached it.
            Assert.DoesNotContain(Material("CubeLid"), skins);
        }
    }
}
