/*
 * Holds app and device settings in static fields so that analytics hits can be sent from anywhere
 * without passing a setup object around. SetAPIsVariables copies these values from a SetupModel.
 * InitializeAnalyticsAPI then starts the shared AnalyticsAPI with them. GeoCountHit builds a hit
 * request from the same fields plus live values from ApplicationHelper. The calls must run in that
 * order: the initializer reads apiKey, appIdentifier and deviceId, and GeoCountHit uses the
 * analytics instance that only the initializer assigns.
 */
using System;
using Cyrinor.FentaRen.Analytics.AnalyticsAPI;
using Cyrinor.FentaRen.Analytics.AnalyticsAPI.Messages.Requests;
using Cyrinor.FentaRen.FentaRen.LorvaLio;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
using UnityEngine;

public class APIsHelper : MonoBehaviour
{
    /// <summary>
    /// Shared by all callers; it is created on the first initialization and reused afterwards.
    /// </summary>
    public static AnalyticsAPI analytics;

    public static string apiKey;
    public static string appVersion;
    public static string appIdentifier;
    public static Guid deviceId;
    public static string deviceMaker;
    public static string deviceModelVersion;
    public static string mobileOperator;
    public static string platformVersion;

    public static void SetAPIsVariables(SetupModel setup)
    {
        apiKey = setup.ApiKey;
        appVersion = setup.DeviceConfiguration.AppVersion;
        appIdentifier = setup.AppIdentifier;
        deviceId = setup.DeviceConfiguration.DeviceId;
        deviceMaker = setup.DeviceConfiguration.DeviceMaker;
        deviceModelVersion = setup.DeviceConfiguration.DeviceModelVersion;
        mobileOperator = setup.DeviceConfiguration.MobileOperator;
        platformVersion = setup.DeviceConfiguration.PlatformVersion;
    }

    public static void InitializeAnalyticsAPI()
    {
        // Running initialization again keeps the existing instance and only calls Initialize again
        // with the current field values.
        if (analytics == null)
            analytics = new AnalyticsAPI();

        analytics.Initialize(apiKey, appIdentifier, deviceId.ToString(),
                                         ApplicationHelper.GetLanguage(), ApplicationHelper.GetPlatform());
    }

    public static void GeoCountHit(long experienceId)
    {
        // Each call builds a fresh request with a new RequestId, so two hits for the same
        // experience are still distinct requests.
        HitServiceRequest request = new HitServiceRequest();
        request.ActionName = experienceId.ToString();
        request.AppVersion = appVersion;
        request.AppIdentifier = appIdentifier;
        request.Date = DateTimeOffset.Now;
        request.DeviceId = deviceId.ToString();
        request.DeviceMaker = deviceMaker;
        request.DeviceModel = ApplicationHelper.GetDeviceModel();
        request.DeviceModelVersion = deviceModelVersion;
        request.Language = ApplicationHelper.GetLanguage();
        request.MobileOperator = mobileOperator;
        request.Platform = ApplicationHelper.GetPlatform();
        request.PlatformVersion = platformVersion;
        request.RequestId = Guid.NewGuid();

        //Send request if connected to internet
        if (InternetHelper.IsInternetAvailable() && !DebugHelper.IsDebugBuild())
            analytics.HitThreaded(request);
    }
}
