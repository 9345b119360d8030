using System;
using Cyrinor.FentaRen.FentaRen.LorvaLio;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
using Xunit;

/// <summary>The JSON and endpoint rules the service clients rest on.</summary>
[Collection("service")]
public class JsonRulesTests
{
    [Fact]
    public void AMissingOrNullFieldStaysUnset()
    {
        MediaContentSDKModel model = new MediaContentSDKModel(new JSONObject("{\"Id\":7,\"Size\":null,\"MediaContentType\":1}"));
        Assert.Equal(7, model.Id);
        Assert.Null(model.Size);
        Assert.Null(model.LastModified);
        Assert.Null(model.Path);
        Assert.DoesNotContain("Size", model.ToJson().Print());
    }
}
