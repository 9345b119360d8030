using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
using Xunit;

/// <summary>The JSON rules the service clients rest on.</summary>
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
