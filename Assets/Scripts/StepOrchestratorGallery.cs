/*
 * Shows all contents of a step as one gallery requested from SharedContentManager, rather than as
 * one instance per marker. The gallery is kept in the instance field, not in contentInstances, and
 * isLoaded stops a second request from starting. When the callback returns, ContentInstanceIsReady
 * either discards the gallery if the step is no longer active or stores it and calls Activate
 * again to show it. While a marker-started, non-autostart gallery is open, tracking is stopped and
 * marker loss is ignored, and no share or info buttons are shown.
 */
using Cyrinor.FentaRen.FentaRen.LorvaLio;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;
using System.Linq;
using UnityEngine;

public class StepOrchestratorGallery : StepOrchestratorBase
{
    GameObject instance = null;
    private bool isLoaded = false;

    protected override void LoadContentInstance(MarkerComponent markerComponent)
    {
        if (isLoaded)
        {
            return;
        }

        base.LoadContentInstance(markerComponent);

        // Builds one GalleryItem per content, each read from that content's first configuration.
        // Share also requires the step-wide shareEnabled flag.
        var galleryCollection = step.contentsList.Select(cl => new GalleryItem()
        {
            Title = cl.Name,
            Description = cl.Description,
            Information = cl.Information,
            MCId = cl.Items.MCId,
            Share = shareEnabled ? (cl.Configurations[0].YesILikeMode != null && (cl.Configurations[0].YesILikeMode.Value == YesILikeModeType.Enabled)) : false,
            ShareImage = cl.Configurations[0].ShareImage != null && cl.Configurations[0].ShareImage.Value == ShareImageType.Enabled,
            ShareLocation = cl.Configurations[0].ShareLocation != null && cl.Configurations[0].ShareLocation.Value == ShareLocationType.Enabled,
            ShareText = cl.Configurations[0].ShareText
        }).ToList();

        long? backgroundMCId = null;
        bool useFrontCamera = true;
        // The front camera is used unless a content before the first one with a background, or
        // that content itself, is Off. The loop stops at the first BackgroundMCId it finds,
        // so later contents are never checked.
        foreach (var c in step.contentsList)
        {
            if (useFrontCamera && c.Configurations[0].CameraMode == CameraModeType.Off)
            {
                useFrontCamera = false;
            }
            if (c.Configurations[0].BackgroundMCId != null)
            {
                backgroundMCId = c.Configurations[0].BackgroundMCId.Value;
                break;
            }
        }

        SharedContentManager.Instance.GetGallery(useFrontCamera, backgroundMCId, galleryCollection, obj =>
        {
            // Passing a null marker keeps the gallery out of contentInstances.
            ContentInstanceIsReady(null, obj);
        });
        // Set as soon as the request is made, so Activate calls that arrive before the callback
        // return at the early exit above.
        isLoaded = true;
    }

    protected override void ContentInstanceIsReady(MarkerComponent markerComponent, GameObject instance)
    {
        loadingContentInstance = false;
        instance.name = step.name + "-ContentInstance";

        if (markerComponent != null)
        {
            contentInstances.Add(markerComponent.Identifier, instance);
        }

        // A gallery that finishes loading after the step was left is dropped; the next Activate
        // loads it again.
        if (!isActive)
        {
            Destroy(instance);
            isLoaded = false;
            return;
        }

        this.instance = instance;
        // With instance now set, Activate takes the enable path, and with a null marker it leaves
        // the tracker alone.
        Activate(null);
    }

    /// <summary>
    /// Uses the same timer and Next-button handling as the base class, but without the share and
    /// description buttons.
    /// </summary>
    protected override void EnableContentInstance(GameObject instance)
    {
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
    }

    protected override void DisableContentInstance(GameObject instance)
    {
        if (instance != null)
        {
            instance.SetActive(false);
        }
    }

    public override void Activate(GameObject marker)
    {
        isActive = true;

        if (instance != null)
        {
            EnableContentInstance(instance);
        }
        else
        {
            LoadContentInstance(null);
        }

        // Only a marker-triggered, non-autostart activation stops tracking, and Deactivate
        // restarts it.
        if (marker != null && !autoStart)
        {
            VuforiaHelper.StopVuforiaTracker();
        }

        // Hides the reset button and both logos while the gallery is open. Deactivate shows the
        // logos again but not the reset button.
        NREventBus.Instance.RaiseHideButtonReset(orchestrator.currentExperience.Id);
        NREventBus.Instance.RaiseHideLeftLogo();
        NREventBus.Instance.RaiseHideRightLogo();
    }

    public override void Deactivate(GameObject marker)
    {
        // Stopping the tracker loses the marker: that loss leaves the open gallery as it is.
        // Finishing the step (no marker) closes it and resumes tracking.
        if (marker != null && !autoStart)
        {
            return;
        }
        isActive = false;
        DisableContentInstance(instance);
        NREventBus.Instance.RaiseShowLeftLogo();
        NREventBus.Instance.RaiseShowRightLogo();

        if (!autoStart)
        {
            VuforiaHelper.StartVuforiaTracker();
        }
    }

    protected override void ShowDescription(bool show)
    {
    }
}
