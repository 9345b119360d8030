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

    [Fact]
    public void TheHostSettingReplacesSchemeAndHostOnly()
    {
        LorvaLio api = new LorvaLio();
        string host = Environment.GetEnvironmentVariable(ApiBase.Base.ServiceApiBase.SERVICE_HOST_SETTING);
        try
        {
            Environment.SetEnvironmentVariable(ApiBase.Base.ServiceApiBase.SERVICE_HOST_SETTING, null);
            Assert.Equal(api.Endpoint + "GetExperiences", api.OperationUrl("GetExperiences"));
            Environment.SetEnvironmentVariable(ApiBase.Base.ServiceApiBase.SERVICE_HOST_SETTING, "http://127.0.0.1:5080/");
            Assert.Equal("http://127.0.0.1:5080" + new Uri(api.Endpoint).AbsolutePath + "GetExperiences", api.OperationUrl("GetExperiences"));
        }
        finally
        {
            Environment.SetEnvironmentVariable(ApiBase.Base.ServiceApiBase.SERVICE_HOST_SETTING, host);
        }
    }
}
