/*
 * Drives one step of an experience: it reads the first content's first configuration into finish
 * and start settings, shows or hides that content per tracked marker, and tells the orchestrator
 * when the step ends. Initialize must run first, since later calls read step, orchestrator and
 * stepGuid. Activate and Deactivate are the entry points for a marker being found and lost.
 * Content is cached in contentInstances by marker identifier, and the base LoadContentInstance and
 * ContentInstanceIsReady only track the loading flag and store the result. A step finishes through
 * the Next button, a time-to-live checked in Update, or marker loss, and each of these ends in
 * orchestrator.StepFinished.
 */
using System;
using System.Collections.Generic;
using Cyrinor.FentaRen.FentaRen.LorvaLio;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
using UnityEngine;

public class StepOrchestratorBase : MonoBehaviour
{
    /// <summary>
    /// Content objects keyed by MarkerComponent.Identifier. A null entry, which includes a
    /// destroyed GameObject because Unity compares it equal to null, is removed and reloaded by
    /// ActivateContentInstance.
    /// </summary>
    public Dictionary<string, GameObject> contentInstances = new Dictionary<string, GameObject>();
    public ExperienceOrchestratorBase orchestrator;
    public ExperienceStep step;
    public int stepIndex;
    /// <summary>
    /// Created fresh on each Initialize and passed with this step's event-bus requests for the
    /// Next, info and share buttons.
    /// </summary>
    public Guid stepGuid;
    public long contentItemMCId;
    public bool autoStart;
    public FinishModeType finishMode;
    public FinishEventType finishEvent;
    public string finishObjectId;
    public float finishTimeToLive;
    /// <summary>
    /// Time.time when content was last enabled under OnTimeToLiveExpired. A value of 0 means the
    /// timer is not running, and FinishStepOrchestrator sets it back to 0.
    /// </summary>
    public float activationTime;
    public bool shareEnabled = true;
    public bool buttonNextIsVisible;
    public bool isActive;
    /// <summary>
    /// This is one flag for the whole step, not one per marker, so while any load is pending
    /// ActivateContentInstance starts no other load for any marker.
    /// </summary>
    public bool loadingContentInstance;
    public GameObject lastReceivedMarker;
    public string description;

    public delegate void OnInitializationIsDoneEvent();

    public event OnInitializationIsDoneEvent OnInitializationIsDone;

    public void RaiseInitializationIsDone()
    {
        if (OnInitializationIsDone != null)
        {
            OnInitializationIsDone();
        }
    }

    /// <summary>
    /// Requires step.contentsList and its first Configurations list to be non-empty, because
    /// element [0] of each is read without a check. Finish settings are applied before start
    /// settings, and the initialization event is raised last, after the description has been
    /// copied.
    /// </summary>
    public virtual void Initialize(ExperienceStep step, ExperienceOrchestratorBase orchestrator, int index, bool shareEnabled)
    {
        this.shareEnabled = shareEnabled;
        stepIndex = index;
        this.step = step;
        this.orchestrator = orchestrator;
        contentItemMCId = step.contentsList[0].Items.MCId;
        stepGuid = Guid.NewGuid();
        // A missing finish mode falls back to Continue, and a missing or incomplete finish event
        // falls back to OnMenuNextAction.
        SetFinishConfiguration(step.contentsList[0].Configurations[0]);
        SetStartConfiguration(step.contentsList[0].Configurations[0]);

        // A null or empty description leaves the field unchanged, and with an empty field
        // ShowDescription sends no info button.
        if (!string.IsNullOrEmpty(step.contentsList[0].Description))
        {
            description = step.contentsList[0].Description;
        }

        RaiseInitializationIsDone();
    }

    public virtual void PreloadStep()
    {
    }

    public virtual void StartStep()
    {
        // An autostart step is activated without a marker, so the base Activate only marks the
        // step active and logs the missing marker. It loads no content itself.
        if (step.contentsList[0].Configurations[0].StartMode == StartModeType.Autostart)
        {
            Activate(null);
        }
    }

    #region States

    private void SetFinishConfiguration(ConfigSDKModel config)
    {
        if (config.FinishMode != null)
            finishMode = config.FinishMode.Value;
        else
        {
            DebugHelper.LogError("Finish Mode is Missing. Using the Default Continue");
            finishMode = FinishModeType.Continue;
        }
        if (config.FinishEvent != null)
        {
            // finishEvent is stored here first, and the helpers below may overwrite it with
            // OnMenuNextAction when the value they need is missing.
            finishEvent = config.FinishEvent.Value;
            // OnMarkerLost, OnContentFinished and None only record the event here; OnMarkerLost is acted
            // on in Deactivate.
            switch (config.FinishEvent)
            {
                case FinishEventType.OnMarkerLost:
                    break;

                case FinishEventType.OnContentFinished:
                    break;

                case FinishEventType.None:
                    break;

                case FinishEventType.OnMenuNextAction:
                    SetFinishOnMenuNextAction(config);
                    break;

                case FinishEventType.OnObjectClick:
                    SetFinishEventOnObjectClick(config);
                    break;

                case FinishEventType.OnTimeToLiveExpired:
                    // OnTimeToLiveExpired is the case that reads TimeToLiveMillis.
                    SetFinishEventOnTimeToLive(config);
                    break;
            }
        }
        else
        {
            DebugHelper.LogError("Finish Event is Missing. Using the Default On Menu Next Action");
            SetFinishOnMenuNextAction(config);
        }
    }

    private void SetStartConfiguration(ConfigSDKModel config)
    {
        // A null StartMode leaves autoStart unchanged. StartStep reads the configuration directly
        // rather than this field.
        if (config.StartMode != null)
            autoStart = config.StartMode.Value == StartModeType.Autostart;
    }

    private void SetFinishEventOnObjectClick(ConfigSDKModel config)
    {
        if (config.FinishEventObjectId != null)
        {
            finishEvent = FinishEventType.OnObjectClick;
            finishObjectId = config.FinishEventObjectId;
        }
        else
        {
            DebugHelper.LogError("Finish Event is On Object Click but no Object Id is defined. Using the Default On Menu Next Action");
            SetFinishOnMenuNextAction(config);
        }
    }

    private void SetFinishEventOnTimeToLive(ConfigSDKModel config)
    {
        if (config.TimeToLiveMillis != null)
        {
            finishEvent = FinishEventType.OnTimeToLiveExpired;
            // Converts milliseconds to seconds so it can be compared with Time.time; for example,
            // 2500 becomes 2.5f.
            finishTimeToLive = (float) config.TimeToLiveMillis.Value / 1000.0f;
        }
        else
        {
            DebugHelper.LogError("Finish Event Type is On Time to Live but no time defined. Using the Default On Menu Next Action");
            SetFinishOnMenuNextAction(config);
        }
    }

    private void SetFinishOnMenuNextAction(ConfigSDKModel config)
    {
        finishEvent = FinishEventType.OnMenuNextAction;
        // Dispose unsubscribes; the isActive check in ButtonNextClicked limits the click to the
        // active step.
        NREventBus.Instance.OnButtonNextOnClick += ButtonNextClicked;
    }

    #endregion

    private void ButtonNextClicked()
    {
        DebugHelper.Log("Step Orchestrator Base: Button Next Was Clicked");

        // Every subscribed step receives the click, so only the active one finishes, and the
        // tracker is reset after it does.
        if (isActive)
        {
            FinishStepOrchestrator(finishMode);
            VuforiaHelper.ResetVuforiaTracker();
        }
    }

    public virtual void Update()
    {
        if (finishEvent == FinishEventType.OnTimeToLiveExpired)
        {
            // Example: if content was enabled at Time.time 12.0 with finishTimeToLive 5.0, the
            // step finishes on the first frame after 17.0. An activationTime of 0 means no content
            // has been enabled yet or the step has already finished.
            if (isActive && activationTime != 0 && Time.time > (activationTime + finishTimeToLive))
            {
                FinishStepOrchestrator(finishMode);
            }
        }
    }

    public virtual void Activate(GameObject marker)
    {
        isActive = true;

        if ((marker != null) && (marker.GetComponent<MarkerComponent>() != null))
        {
            lastReceivedMarker = marker;
            ActivateContentInstance(marker.GetComponent<MarkerComponent>());
        }
        else
        {
            DebugHelper.LogError("Marker with no Marker Component");
        }
    }

    private void ActivateContentInstance(MarkerComponent markerComponent)
    {
        // There are three cases. A cached live instance is re-enabled. A cached entry that is null
        // or destroyed is dropped, and the method calls itself once, which now takes the load
        // path. With no entry, a load starts unless one is already pending, in which case the call
        // does nothing.
        if (contentInstances.ContainsKey(markerComponent.Identifier))
        {
            if (contentInstances[markerComponent.Identifier] != null)
            {
                EnableContentInstance(contentInstances[markerComponent.Identifier]);
            }
            else
            {
                contentInstances.Remove(markerComponent.Identifier);
                ActivateContentInstance(markerComponent);
            }
        }
        else if (!loadingContentInstance)
        {
            LoadContentInstance(markerComponent);
        }
    }

    public virtual void Deactivate(GameObject marker)
    {
        // Clearing isActive first means a later Next click or time-to-live check does nothing for
        // this step.
        isActive = false;

        if (finishEvent == FinishEventType.OnMenuNextAction)
        {
            // Hides the Next button that EnableContentInstance asked the orchestrator to show.
            NREventBus.Instance.RaiseHideButtonNext(stepGuid);
        }

        if (marker != null)
        {
            switch (step.contentsList[0].Configurations[0].ActivationMode)
            {
                // Content is hidden on marker loss only in HideOnLost mode; in JumpToFrontOnLost mode it
                // stays visible.
                case ActivationModeType.HideOnLost:
                    if (marker.GetComponent<MarkerComponent>() != null)
                    {
                        DeactivateContentInstance(marker.GetComponent<MarkerComponent>());
                    }
                    else
                    {
                        DebugHelper.LogError("Marker with no Marker Component");
                    }
                    break;

                case ActivationModeType.JumpToFrontOnLost:
                    break;
            }
        }

        // With OnMarkerLost, losing the marker finishes the step.
        if (finishEvent == FinishEventType.OnMarkerLost)
        {
            orchestrator.StepFinished(finishMode);
        }
    }

    protected virtual void DeactivateContentInstance(MarkerComponent markerComponent)
    {
        // A marker with no cached instance is ignored, so losing a marker whose content is still
        // loading hides nothing.
        if (contentInstances.ContainsKey(markerComponent.Identifier))
        {
            DisableContentInstance(contentInstances[markerComponent.Identifier]);
        }
    }

    /// <summary>
    /// Deactivates with the last marker seen, where null skips hiding the content, before reporting
    /// to the orchestrator. activationTime is cleared last, so the timer starts again only on the
    /// next enable.
    /// </summary>
    protected virtual void FinishStepOrchestrator(FinishModeType finishMode)
    {
        Deactivate(lastReceivedMarker);
        orchestrator.StepFinished(finishMode);
        activationTime = 0;
    }

    protected virtual void ShowDescription(bool show)
    {
        // Only a step with a description shows the info button, and the same call with show false
        // hides it.
        if (!string.IsNullOrEmpty(description))
        {
            NREventBus.Instance.RaiseShowButtonInfo(show, description, stepGuid);
        }
    }

    /// <summary>
    /// The share button is shown only when the step allows sharing and the configuration's
    /// YesILikeMode is Enabled; the image and location flags default to false when their settings
    /// are null. Hiding is gated by the same checks, so nothing is sent when sharing is off.
    /// </summary>
    protected virtual void ShowShareButton(bool show)
    {
        if (shareEnabled)
        {
            if (step.contentsList[0].Configurations[0].YesILikeMode != null)
            {
                //Is Sharing Enable in this Step?
                if (step.contentsList[0].Configurations[0].YesILikeMode.Value == YesILikeModeType.Enabled)
                {
                    if (show)
                    {
                        var text = step.contentsList[0].Configurations[0].ShareText;
                        bool image = false;

                        if (step.contentsList[0].Configurations[0].ShareImage != null)
                        {
                            if (step.contentsList[0].Configurations[0].ShareImage.Value == ShareImageType.Enabled)
                            {
                                image = true;
                            }
                        }

                        bool location = false;

                        if (step.contentsList[0].Configurations[0].ShareLocation != null)
                        {
                            if (step.contentsList[0].Configurations[0].ShareLocation.Value == ShareLocationType.Enabled)
                            {
                                location = true;
                            }
                        }

                        NREventBus.Instance.RaiseShowShareButton(text, image, location, stepGuid);
                    }
                    else
                    {
                        NREventBus.Instance.RaiseHideShareButton(stepGuid);
                    }
                }
            }
        }
    }

    #region ContentInstances

    protected virtual void LoadContentInstance(MarkerComponent markerComponent)
    {
        // The base version only marks a load as pending. An override such as the gallery's starts
        // the real load and later calls ContentInstanceIsReady.
        loadingContentInstance = true;
    }

    protected virtual void ContentInstanceIsReady(MarkerComponent markerComponent, GameObject instance)
    {
        // Clears the pending flag and caches the instance under the marker identifier, without
        // enabling it. Dictionary.Add throws if that identifier is already present.
        loadingContentInstance = false;
        instance.name = step.name + "-ContentInstance";
        contentInstances.Add(markerComponent.Identifier, instance);
    }

    protected virtual void EnableContentInstance(GameObject instance)
    {
        // The time-to-live clock restarts on every enable, so finding the marker again restarts
        // it.
        if (finishEvent == FinishEventType.OnTimeToLiveExpired)
        {
            activationTime = Time.time;
        }
        if (finishEvent == FinishEventType.OnMenuNextAction)
        {
            orchestrator.ShowNextContentButton(stepIndex, stepGuid);
        }
        if (instance != null)
        {
            instance.SetActive(true);
        }

        ShowShareButton(true);
        ShowDescription(true);
    }

    protected virtual void DisableContentInstance(GameObject instance)
    {
        if (instance != null)
        {
            instance.SetActive(false);
        }

        ShowShareButton(false);
        ShowDescription(false);
    }

    #endregion

    public virtual void Reset()
    {
        // Hides all cached instances but keeps them in contentInstances, so a later Activate
        // re-enables them without loading again.
        isActive = false;
        if (contentInstances != null && contentInstances.Count > 0)
        {
            foreach (var contentInstance in contentInstances.Values)
            {
                if (contentInstance != null)
                {
                    contentInstance.SetActive(false);
                }
            }
        }
    }

    public virtual void Dispose()
    {
        // Unsubscribes from the Next button, then destroys the cached instances and finally this
        // step's own GameObject.
        NREventBus.Instance.OnButtonNextOnClick -= ButtonNextClicked;
        if (contentInstances != null && contentInstances.Count > 0)
        {
            foreach (var contentInstance in contentInstances.Values)
            {
                if (contentInstance != null)
                {
                    Destroy(contentInstance);
                }
            }
        }

        Destroy(gameObject);
    }
}
