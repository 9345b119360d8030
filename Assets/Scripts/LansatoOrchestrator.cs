/*
 * Drives content sync from descriptor to a running experience manager. Each stage adds a one-shot
 * component to this GameObject and continues in the handler of that component's completion event.
 * The stages run in this order: get the descriptor (remote or cached), find changed files,
 * download or ask the user, refresh delete dates, cache the descriptor and clean up, check
 * readiness, then start. State shared across stages lives in the fields, chiefly localFiles, which
 * every stage receives by reference and may change. The pipeline ends either in
 * LoadExperiencesManager or in an error raised on the event bus.
 */
using System.Collections.Generic;
using UnityEngine;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Messages.Responses;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;

public class LansatoOrchestrator : NRComponentBase
{
    /// <summary>
    /// Set in Initialize; DownloadNewContentsRejected rewrites its DownloadMode to Local.
    /// </summary>
    private SetupModel setup;
    private GetExperiencesServiceResponse descriptor;
    /// <summary>
    /// Key under which the descriptor is read from and written to the local cache, derived from
    /// setup.
    /// </summary>
    private string requestHash;

    /// <summary>
    /// Files whose size or last-modified time differ from the cache index, or that are missing from
    /// it.
    /// </summary>
    private List<LocalFile> filesToSync;
    /// <summary>
    /// Cache index loaded from player prefs in VerifyContents and shared with each stage.
    /// </summary>
    private Dictionary<string, LocalFile> localFiles;

    /// <summary>
    /// Handles the user's answer to the large-download alert raised in NewContentsAvailable.
    /// </summary>
    protected override void Start()
    {
        NREventBus.Instance.OnNewContentsDownloadApproved += DownloadNewContents;
        NREventBus.Instance.OnNewContentsDownloadRejected += DownloadNewContentsRejected;
        base.Start(); 
    }

    protected override void OnDisable()
    {
        NREventBus.Instance.OnNewContentsDownloadApproved -= DownloadNewContents;
        NREventBus.Instance.OnNewContentsDownloadRejected -= DownloadNewContentsRejected;
        base.OnDisable();
    }

    protected override void Unload()
    {
        // Saves the index only when it holds entries, so a null or empty dictionary never
        // overwrites the stored one.
        if (localFiles != null && localFiles.Count > 0)
        {
            PlayerPrefsHelper.SetLocalFiles(localFiles);
        }
        
        base.Unload();
    }
        
    public void Initialize(SetupModel setup)
    {
        DebugHelper.Log("Initialize");
        this.setup = setup;
        requestHash = DescriptorsHelper.GetRequestHashCode(setup);

        APIsHelper.SetAPIsVariables(setup);
        APIsHelper.InitializeAnalyticsAPI();
        
        switch (setup.DownloadMode)
        {
            // Default and Auto fetch online when possible and otherwise fall back to the cached
            // descriptor.
            case DownloadModeType.Default:
            case DownloadModeType.Auto:
                if (InternetHelper.IsInternetAvailable())
                {
                    DownloadDescriptor(setup);
                }
                else
                {
                    GetLocalDescriptor();
                }
                break;

            case DownloadModeType.Local:
                GetLocalDescriptor();
                break;

            // Preload mode never falls back to the cache, because its purpose is to fill the
            // cache.
            case DownloadModeType.Preload:
                if (InternetHelper.IsInternetAvailable())
                {
                    DownloadDescriptor(setup);
                }
                else
                {
                    NREventBus.Instance.RaiseThrowError(ErrorEnum.NoInternet);
                }
                break;
        }
    }

    private void GetLocalDescriptor()
    {
        DebugHelper.Log("GetLocalExperiencesDescriptor");
        // Without a cached descriptor for this request hash, the pipeline stops with NoContents.
        if (DescriptorsHelper.CheckForLocalDescriptor(requestHash))
        {
            GetExperiencesServiceResponse descriptor = DescriptorsHelper.GetLansatoLocalDescriptor(requestHash);
            VerifyContents(descriptor);
        }
        else
        {
            NREventBus.Instance.RaiseThrowError(ErrorEnum.NoContents);
        }
    }

    private void DownloadDescriptor(SetupModel setup)
    {
        DebugHelper.Log("DownloadDescriptor");
        // In debug builds the editor can supply a descriptor as JSON instead of calling the API.
        if (DebugHelper.IsDebugBuild())
        {
            if (!EditorComm.Instance.useTestsData)
            {
                LansatoDownloadExperiences downloadExperiences = (LansatoDownloadExperiences)ComponentsHelper.AddComponent<LansatoDownloadExperiences>(this.gameObject);
                downloadExperiences.OnDownloadComplete += VerifyContents;
                // A failed download falls back to the cached descriptor under the same request
                // hash.
                downloadExperiences.OnDownloadFailed += GetLocalDescriptor;
                downloadExperiences.Initialize(setup);
            }
            else
            {
                JSONObject jsonObj = new JSONObject(EditorComm.Instance.currentExperience);
                GetExperiencesServiceResponse descriptor = new GetExperiencesServiceResponse();
                descriptor.ParseJson(jsonObj);
                VerifyContents(descriptor);
            }
        }
        else
        {
            LansatoDownloadExperiences downloadExperiences = (LansatoDownloadExperiences)ComponentsHelper.AddComponent<LansatoDownloadExperiences>(this.gameObject);
            downloadExperiences.OnDownloadComplete += VerifyContents;
            downloadExperiences.OnDownloadFailed += GetLocalDescriptor;
            downloadExperiences.Initialize(setup);
        }
    }

    private void VerifyContents(GetExperiencesServiceResponse descriptor)
    {
        DebugHelper.Log("VerifyContents");
        this.descriptor = descriptor;
        localFiles = PlayerPrefsHelper.GetLocalFiles();
        // Supported features are replaced only when the descriptor carries them.
        if (descriptor.SupportedFeatures != null)
        {
            SupportedFeaturesHelper.SetSupportedFeatures(descriptor.SupportedFeatures);
        }

        LansatoVerifyNewContents verifyNewContents = (LansatoVerifyNewContents)ComponentsHelper.AddComponent<LansatoVerifyNewContents>(this.gameObject);
        // Files to sync lead to the download decision; none leads straight to refreshing delete
        // dates.
        verifyNewContents.OnVerifyCompletedWithContentsToSync += NewContentsAvailable;
        verifyNewContents.OnVerifyCompleteWithoutContents += UpdateLocalDeleteDates;
        verifyNewContents.Initialize(descriptor, localFiles);
    }

    private void NewContentsAvailable(List<LocalFile> filesToSync)
    {
        DebugHelper.Log("NewContentsAvailable");
        this.filesToSync = filesToSync;
        int totalContentsSize = InternetHelper.GetTotalDownloadSize(filesToSync);
        DebugHelper.Log("Total Download Size: " + totalContentsSize);
        DebugHelper.Log("Download Mode: " + setup.DownloadMode);
        DebugHelper.Log("Minimum Download Size: " + setup.MinimumDownloadSize);
        switch (setup.DownloadMode)
        {
            case DownloadModeType.Default:
                if (InternetHelper.IsInternetAvailable())
                {
                    // Example: a total of 1500 against a minimum of 1000 raises the alert and
                    // waits for the user; a total of 1000 or less downloads at once.
                    if (totalContentsSize > setup.MinimumDownloadSize)
                    {
                        NREventBus.Instance.RaiseNewContentsDownloadAlertWithTotalSize(totalContentsSize);
                    }
                    else
                    {
                        DownloadNewContents();
                    }
                }
                else
                {
                    NREventBus.Instance.RaiseThrowError(ErrorEnum.NoInternet);
                }
                break;

            case DownloadModeType.Local:
                // Local mode never downloads, so files that differ end the pipeline with
                // CommunicationError.
                NREventBus.Instance.RaiseThrowError(ErrorEnum.CommunicationError);
                break;

            case DownloadModeType.Auto:
            case DownloadModeType.Preload:
                if (InternetHelper.IsInternetAvailable())
                {
                    DownloadNewContents();
                }
                else
                {
                    NREventBus.Instance.RaiseThrowError(ErrorEnum.NoInternet);
                }
                break;
        }
    }
    
    private void DownloadNewContentsRejected()
    {
        DebugHelper.Log("DownloadNewContentsRejected");
        // Reruns verification on the cached descriptor; if files still differ,
        // NewContentsAvailable now raises CommunicationError instead of downloading.
        setup.DownloadMode = DownloadModeType.Local;
        GetLocalDescriptor();
    }
    private void DownloadNewContents()
    {
        DebugHelper.Log("DownloadNewContents");
        LansatoDownloadContents downloadContents = (LansatoDownloadContents)ComponentsHelper.AddComponent<LansatoDownloadContents>(this.gameObject);
        // After downloading, the pipeline rejoins the path taken when nothing needed syncing.
        downloadContents.OnDownloadComplete += UpdateLocalDeleteDates;
        downloadContents.Initialize(this.filesToSync, localFiles);
    }

    private void UpdateLocalDeleteDates()
    {
        DebugHelper.Log("Updating Local Delete Dates");
        LansatoVerifyLocalDeleteDates verifyLocalDeleteDates = (LansatoVerifyLocalDeleteDates)ComponentsHelper.AddComponent<LansatoVerifyLocalDeleteDates>(this.gameObject);
        verifyLocalDeleteDates.OnVerifyLocalDeleteDateComplete += CleanLocalFiles;
        verifyLocalDeleteDates.Initialize(descriptor, setup.DaysToKeep, localFiles);
    }

    private void CleanLocalFiles()
    {        
        DebugHelper.Log("CleanupFiles");
        // The descriptor is cached only after verification and any download have finished, so
        // later offline runs find it under this hash.
        DescriptorsHelper.SetLansatoLocalDescriptor(requestHash, descriptor);
        DescriptorsHelper.SetLansatoLocalDescriptorsBySets(setup, descriptor);
        LansatoLocalCleanup cleanup = (LansatoLocalCleanup)ComponentsHelper.AddComponent<LansatoLocalCleanup>(this.gameObject);
        cleanup.OnCleanupComplete += ContentsReady;
        cleanup.Initialize(descriptor, localFiles);
    }
    
    private void ContentsReady()
    {
        DebugHelper.Log("ContentsReady");
        LansatoContentsReady contentsReady = (LansatoContentsReady)ComponentsHelper.AddComponent<LansatoContentsReady>(this.gameObject);
        contentsReady.OnContentsAreReady += LoadExperiencesManager;
        contentsReady.Initialize(localFiles);
    }

    private void LoadExperiencesManager()
    {
        DebugHelper.Log("LoadExperiencesManager");
        // Preload only fills the cache and reports completion; other modes create an
        // ExperiencesManager with the descriptor and setup.
        if (setup.DownloadMode == DownloadModeType.Preload)
        {
            NREventBus.Instance.RaisePreloadIsDone();
        }
        else
        {
            ExperiencesManager expMgr = new GameObject("ExperiencesManager", typeof(ExperiencesManager)).GetComponent<ExperiencesManager>();
            expMgr.Initialize(descriptor, setup);
        }
        // Unload saves localFiles before the base unload runs.
        Unload();
    }
}
