/*
 * Checks each service client call in its blocking, coroutine and threaded forms against a server
 * started by the shared fixture. Drive steps a coroutine until its callback fires, Wait polls a
 * threaded call until it finishes, and AssertDescriptor holds the checks shared by every
 * experiences response. The hit test then reads the server's recorded hits back to confirm that
 * each form reached it with the client's settings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ApiBase.Helpers;
using Cyrinor.FentaRen.Analytics.AnalyticsAPI;
using Cyrinor.FentaRen.Analytics.AnalyticsAPI.Messages.Requests;
using Cyrinor.FentaRen.Analytics.AnalyticsAPI.Messages.Responses;
using Cyrinor.FentaRen.FentaRen.LorvaLio;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Messages.Requests;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Messages.Responses;
using Xunit;

/// <summary>J1-J3: the service clients against stubs/Server.</summary>
[Collection("service")]
public class ServiceClientTests
{
    readonly ServiceFixture service;

    public ServiceClientTests(ServiceFixture service)
    {
        this.service = service;
    }

    /// <summary>
    /// Builds the enumerator with a callback that captures the response, then calls MoveNext every
    /// 5 ms until the routine ends or 20 seconds pass; the assertion fails the test if the callback
    /// never ran, even when the captured value is null.
    /// </summary>
    static T Drive<T>(Func<Action<T>, IEnumerator> start) where T : class
    {
        T result = null;
        bool called = false;
        IEnumerator routine = start(r => { result = r; called = true; });
        DateTime limit = DateTime.Now.AddSeconds(20);
        while (routine.MoveNext() && DateTime.Now < limit)
            Thread.Sleep(5);
        Assert.True(called);
        return result;
    }

    /// <summary>
    /// Spins for at most 20000 ms on IsDone, then requires that no error was recorded before
    /// returning the response.
    /// </summary>
    static T Wait<T>(ApiBase.Base.ServiceApiBase.ThreadedHttpCall<T> call) where T : ApiBase.Base.ResponseBase
    {
        SpinWait.SpinUntil(() => call.IsDone, 20000);
        Assert.Null(call.Error);
        return call.Response;
    }

    /// <summary>
    /// Each client gets a new GUID string as its third initialization argument, so no two calls
    /// share that value.
    /// </summary>
    static LorvaLio Client()
    {
        LorvaLio api = new LorvaLio();
        api.Initialize("key", "app.id", Guid.NewGuid().ToString(), "en", ApiBase.Enums.PlatformType.UnityPlayer);
        return api;
    }

    static GetExperiencesServiceRequest ExperiencesRequest()
    {
        return new GetExperiencesServiceRequest { ExperienceIds = new List<long> { Catalogue.ImageExperience }, ScreenWidth = 720, ScreenHeight = 1280 };
    }

    /// <summary>
    /// The image path must contain "width=" exactly once, and Resized must be set; only the first
    /// image entry is checked.
    /// </summary>
    static void AssertDescriptor(GetExperiencesServiceResponse response)
    {
        Assert.Equal(new[] { Catalogue.ImageExperience }, response.Experiences.Select(e => e.Id));
        Assert.NotEmpty(response.MediaContents);
        string image = response.MediaContents.First(m => m.MediaContentType == MediaContentType.Image).Path;
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(image, "width="));
        Assert.True(response.Resized);
    }

    [Fact]
    public void GetExperiencesInAllThreeForms()
    {
        LorvaLio api = Client();
        AssertDescriptor(api.GetExperiences(ExperiencesRequest()));
        AssertDescriptor(Drive<GetExperiencesServiceResponse>(cb => api.GetExperiencesAsync(ExperiencesRequest(), cb)));
        GetExperiencesServiceResponse threaded = Wait(api.GetExperiencesThreaded(ExperiencesRequest()));
        AssertDescriptor(threaded);

        // A cached copy keeps its adjusted paths: parsing it again does not adjust them twice.
        GetExperiencesServiceResponse again = new GetExperiencesServiceResponse();
        again.ParseJson(new JSONObject(threaded.ToJson().Print()));
        AssertDescriptor(again);
        Assert.Equal(threaded.MediaContents.Select(m => m.Path), again.MediaContents.Select(m => m.Path));
    }

    [Fact]
    public void GetChannelGroupInAllThreeForms()
    {
        LorvaLio api = Client();
        // A factory rather than one shared object, so each of the three forms sends its own
        // request.
        Func<GetChannelGroupServiceRequest> request = () => new GetChannelGroupServiceRequest { ChannelId = Catalogue.Channel };
        Assert.Equal(Catalogue.ChannelGroup, api.GetChannelGroup(request()).Channel.Id);
        Assert.Equal(Catalogue.ChannelGroup, Drive<GetChannelGroupServiceResponse>(cb => api.GetChannelGroupAsync(request(), cb)).Channel.Id);
        Assert.Equal(Catalogue.ChannelGroup, Wait(api.GetChannelGroupThreaded(request())).Channel.Id);
    }

    [Fact]
    public void HitInAllThreeFormsIsRecorded()
    {
        AnalyticsAPI api = new AnalyticsAPI();
        api.Initialize("key", "app.id", "device-1", "en", ApiBase.Enums.PlatformType.UnityPlayer);
        Func<string, HitServiceRequest> hit = action => new HitServiceRequest { ActionName = action, RequestId = Guid.NewGuid(), Latitude = 0 };
        Assert.NotNull(api.Hit(hit("blocking")));
        Assert.NotNull(Drive<HitServiceResponse>(cb => api.HitAsync(hit("coroutine"), cb)));
        Assert.NotNull(Wait(api.HitThreaded(hit("threaded"))));

        // Fetches everything the server recorded; Single fails if an action name was recorded zero
        // times or more than once.
        JSONObject hits = new JSONObject(service.Get("/hits"));
        foreach (string action in new[] { "blocking", "coroutine", "threaded" })
        {
            JSONObject recorded = hits.list.Single(h => JsonHelper.GetString(h, "ActionName") == action);
            Assert.Equal("app.id", JsonHelper.GetString(recorded, "AppIdentifier"));
            Assert.Equal("device-1", JsonHelper.GetString(recorded, "DeviceId"));
            Assert.Equal(0d, JsonHelper.GetDouble(recorded, "Latitude"));
        }
    }
}
