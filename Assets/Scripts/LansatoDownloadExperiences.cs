/*
 * Fetches the experiences descriptor from the remote API and reports the result through two
 * events. Initialize announces the start on the event bus, builds an API client and a request from
 * the setup and the current screen size, and starts a coroutine. The callback announces the end,
 * then raises OnDownloadFailed for a null response, or raises OnDownloadComplete and unloads.
 */
using UnityEngine;
using System.Collections;
using Cyrinor.FentaRen.FentaRen.LorvaLio;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Messages.Requests;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Messages.Responses;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;

public class LansatoDownloadExperiences: NRComponentBase
{
    public delegate void OnDownloadCompleteEvent(GetExperiencesServiceResponse response);
    public event OnDownloadCompleteEvent OnDownloadComplete;
    public void RaiseDownloadComplete(GetExperiencesServiceResponse response)
    {
        if(OnDownloadComplete!=null)
            OnDownloadComplete(response);
    }
    
    public delegate void OnDownloadFailedEvent();
    public event OnDownloadFailedEvent OnDownloadFailed;
    public void RaiseDownloadFailed()
    {
        if(OnDownloadFailed!=null) OnDownloadFailed();
    }
    
    public void Initialize(SetupModel setup)
    {
        NREventBus.Instance.RaiseDownloadExperiencesStarted();

        LorvaLio api = new LorvaLio();
        // Device id, language and platform are sent along with the key and app identifier on every
        // request made through this client.
        api.Initialize(setup.ApiKey,setup.AppIdentifier,setup.DeviceConfiguration.DeviceId.ToString(),ApplicationHelper.GetLanguage(),ApplicationHelper.GetPlatform());

        GetExperiencesServiceRequest req = new GetExperiencesServiceRequest();

        req.ExperienceIds = setup.Experiences;
        req.ExperienceGroups = setup.ExperienceGroups;
        req.ScreenWidth = Screen.width;
        req.ScreenHeight = Screen.height;

        StartCoroutine(GetExperiencesAsync(api, req));
    }

    /// <summary>
    /// Returns the API's enumerator directly so StartCoroutine drives it; the lambda runs once the
    /// request finishes.
    /// </summary>
    IEnumerator GetExperiencesAsync(LorvaLio api,GetExperiencesServiceRequest req)
    {
        return api.GetExperiencesAsync(req, (GetExperiencesServiceResponse resp) =>
        {
            NREventBus.Instance.RaiseDownloadExperiencesEnded();

            if (resp == null)
            {
                // This component is not unloaded on failure, unlike on success.
                RaiseDownloadFailed();
            }
            else
            {
                RaiseDownloadComplete(resp);
                Unload();
            }
        });
    }
    
}
