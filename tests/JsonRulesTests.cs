/*
 * Checks how the JSON model classes read and write data. A field that is absent or null stays null
 * and is not written back. Empty lists and large long ids come back unchanged after a ToJson round
 * trip. A colour absent from a UI configuration keeps its default.
 */
using System.Collections.Generic;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
using Xunit;

/// <summary>The JSON rules the service clients rest on.</summary>
public class JsonRulesTests
{
    [Fact]
    public void AMissingOrNullFieldStaysUnset()
    {
        // Size is present but null, while LastModified and Path are absent altogether; both cases
        // must leave the property null.
        MediaContentSDKModel model = new MediaContentSDKModel(new JSONObject("{\"Id\":7,\"Size\":null,\"MediaContentType\":1}"));
        Assert.Equal(7, model.Id);
        Assert.Null(model.Size);
        Assert.Null(model.LastModified);
        Assert.Null(model.Path);
        // The printed JSON must leave Size out entirely rather than write it as null.
        Assert.DoesNotContain("Size", model.ToJson().Print());
    }

    [Fact]
    public void EmptyListsAndLargeIdsSurviveARoundTrip()
    {
        BundleAnimationModel animation = new BundleAnimationModel { AnimationItems = new List<BundleAnimationItemModel>() };
        Assert.Empty(new BundleAnimationModel(new JSONObject(animation.ToJson().Print())).AnimationItems);
        // 16777217 is 2^24 + 1 and 9007199254740993 is 2^53 + 1, the first integers a float and a
        // double cannot hold exactly, so any pass through floating point would change them.
        List<long> ids = new List<long> { 16777217, 9007199254740993 };
        // Each model is rebuilt straight from its own ToJson output, with no printing to text in
        // between.
        SetupModel setup = new SetupModel(new SetupModel { ExperienceGroups = ids, Experiences = ids }.ToJson());
        Assert.Equal(ids, setup.ExperienceGroups);
        Assert.Equal(ids, setup.Experiences);
        Assert.Equal(ids, new ExperienceGroupSDKModel(new ExperienceGroupSDKModel { MCIds = ids }.ToJson()).MCIds);
        Assert.Equal(ids, new ExperienceGroupSetModel(new ExperienceGroupSetModel { ExperienceGroupIds = ids }.ToJson()).ExperienceGroupIds);
    }

    [Fact]
    public void AColourMissingFromTheConfigurationKeepsItsDefault()
    {
        UIConfigurationModel configuration = new UIConfigurationModel(new JSONObject("{\"PrimaryColor\":\"1E88E5\"}"));
        Assert.Equal("1E88E5", configuration.PrimaryColor);
        // FontSelectedColor is not in the input, so this is the value the model starts with.
        Assert.Equal("BBBBBBFF", configuration.FontSelectedColor);
    }
}
