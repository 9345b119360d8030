/*
 * Turns an experience's active contents into an ordered list of steps, creates one step handler
 * GameObject per step, and drives which step runs as markers are found and lost. Initialize builds
 * the steps and their handlers. Each handler reports back through InitializationIsDone, and when
 * the pending count reaches zero the readiness event fires and step currentStep starts. Marker
 * events from the shared event bus pass IsMarkerValidForStep before Activate or Deactivate reach
 * the current step's handler, and StepFinished or Reset move currentStep. The reset button is
 * subscribed in Activate and unsubscribed in Deactivate, OnDestroy and Dispose.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
using UnityEngine;

public class ExperienceOrchestratorBase : MonoBehaviour
{
    private const string MARKER_IMAGE_PREFIX = "IMG-";
    private const string MARKER_USERDEFINED_PREFIX = "UD-";
    private const string MARKER_GEO_PREFIX = "GEO-";

    public delegate void OnInitializationIsDoneEvent ();

    /// <summary>
    /// Raised through RaiseInitializationIsDone, which in this class happens when the last step
    /// handler reports back, just before the first step starts.
    /// </summary>
    public event OnInitializationIsDoneEvent OnInitializationIsDone;


    public ExperienceSDKModel currentExperience;
    public List<ExperienceStep> steps = new List<ExperienceStep>();
    /// <summary>
    /// Index into steps used directly by marker handling and StartCurrentStep; StepFinished and
    /// Reset keep it within 0..steps.Count-1 by wrapping to 0.
    /// </summary>
    public int currentStep = 0;
    /// <summary>
    /// Handlers still to report: set to steps.Count before any handler is initialized and
    /// decremented once per report.
    /// </summary>
    public int numberOfPendingInits = 0;
    /// <summary>
    /// Set by the first Activate so the activation event and geo hit count are raised once; nothing
    /// here clears it, so activations after Reset don't raise them again.
    /// </summary>
    public bool activationEventCalled = false;
	/// <summary>
	/// True between Activate and Deactivate; Reset does nothing while it is false.
	/// </summary>
	public bool experienceIsActive = false;

    private bool shareEnabled = true;



    /// <summary>
    /// The null check covers an event with no subscribers, where invoking the delegate would throw.
    /// </summary>
    public void RaiseInitializationIsDone ()
    {
        if (OnInitializationIsDone!=null)
        {
            OnInitializationIsDone();
        }
    }


    #region BuiltIn Methods

    /// <summary>
    /// Only marker events are subscribed here; the reset button is hooked in Activate.
    /// </summary>
    protected virtual void Start ()
    {
        NREventBus.Instance.OnMarkerWasDetected += MarkerDetected;
        NREventBus.Instance.OnMarkerWasLost += MarkerLost;
    }


    /// <summary>
    /// Removing a handler that was never added is a no-op for C# events, so the reset
    /// unsubscription holds even if Activate never ran.
    /// </summary>
    protected virtual void OnDestroy ()
    {
        NREventBus.Instance.OnMarkerWasDetected -= MarkerDetected;
        NREventBus.Instance.OnMarkerWasLost -= MarkerLost;
        NREventBus.Instance.OnButtonResetPressed -= Reset;
    }

    #endregion


    #region Initialization Methods

    /// <summary>
    /// With no contents only an error is logged: steps stays empty and numberOfPendingInits stays
    /// 0, so marker events are ignored and no step starts.
    /// </summary>
    public virtual void Initialize(ExperienceSDKModel experience, bool shareEnabled)
    {
        DontDestroyOnLoad(gameObject);

        if (experience.Contents.Count > 0)
        {

            currentExperience = experience;

            steps = GetExperienceSteps(experience.Contents);

            // Stored before handlers are created because each handler receives shareEnabled in its
            // Initialize.
            this.shareEnabled = shareEnabled;

            InstantiateStepOrchestrators(steps);
        }
        else
        {
            DebugHelper.LogError("Experience " + experience.Name + " has no contents.");
        }
    }



    /// <summary>
    /// Called once per step handler. The first step starts only when the last pending init reports
    /// back.
    /// </summary>
    public virtual void InitializationIsDone()
    {
        // Only the report that brings the count to exactly zero raises the event and starts step
        // currentStep, which is 0 on the first run.
        numberOfPendingInits--;
        if (numberOfPendingInits==0)
        {
            RaiseInitializationIsDone();
            StartCurrentStep();
        }
    }

    #endregion

    #region Experience Configuration
    /// <summary>
    /// Keeps, in their original order, the contents ContentsHelperLansato reports as active; the
    /// input list is left unchanged.
    /// </summary>
    protected virtual List<ContentSDKModel> GetActiveContents(List<ContentSDKModel> contents)
    {

        List<ContentSDKModel> activeContents = new List<ContentSDKModel>();

        foreach (ContentSDKModel content in contents)
        {
            if (ContentsHelperLansato.CheckIfContentIsActive(content))
            {
                activeContents.Add(content);
            } 
        }
        return activeContents;
    }


    /// <summary>
    /// Builds an optional gallery step first, then one single-content step per remaining active
    /// content. Example: active A (gallery, group G), B (gallery, group G) and C (plain) give
    /// [Gallery{A,B}, C].
    /// </summary>
    protected virtual List<ExperienceStep> GetExperienceSteps(List<ContentSDKModel> contents)
    {
        List<ContentSDKModel> activeContents = GetActiveContents(contents);

        List<ExperienceStep> expSteps = new List<ExperienceStep>();

        // CreateGalleryExperienceStep removes the gallery contents from activeContents, so the
        // loop below only sees contents that were not put into the gallery step.
        if (activeContents.Any(cont => cont.Configurations.Any(c => c.GalleryMode == GalleryModeType.Gallery))) {
            expSteps.Add(CreateGalleryExperienceStep(activeContents));
        }


        for (int i=0; i<activeContents.Count ;i++)
        {
            ExperienceStep step = new ExperienceStep();
            step.name = activeContents[i].Name;
            step.contentsList = new List<ContentSDKModel>() {activeContents[i]};
            // A direct cast, so ContentType values must line up with ExperienceStepType values; an
            // unmatched value falls to the default handler below.
            step.stepType = (ExperienceStepType)activeContents[i].ContentType;
            expSteps.Add(step);


        }
        return expSteps;
    }



    protected virtual void InstantiateStepOrchestrators(List<ExperienceStep> steps)
    {
        // Every step is counted before any Initialize, because a handler that finishes
        // synchronously calls InitializationIsDone at once.
        numberOfPendingInits = steps.Count;

        for (int i = 0; i < steps.Count; i++)
        {
            
            // Example: experience "Tour" and step "Intro" give "Tour-Intro"; the gallery step has
            // no name and gives "Tour-".
            string orchestratorName = currentExperience.Name + "-" + steps[i].name;


            StepOrchestratorBase orchestrator;

            // Url, WebLocal and Youtube share the web handler; any unlisted type gets a plain
            // StepOrchestratorBase.
            switch (steps[i].stepType)
            {
                case ExperienceStepType.Image:
                    orchestrator = new GameObject(orchestratorName, typeof(StepOrchestratorImage)).GetComponent<StepOrchestratorImage>();
                    break;
                case ExperienceStepType.Bundle:
                    orchestrator = new GameObject(orchestratorName, typeof(StepOrchestratorAssetBundle)).GetComponent<StepOrchestratorAssetBundle>();
                    break;
                case ExperienceStepType.Url:
                case ExperienceStepType.WebLocal:
                case ExperienceStepType.Youtube:
                    orchestrator = new GameObject(orchestratorName, typeof(StepOrchestratorWeb)).GetComponent<StepOrchestratorWeb>();
                    break;
                case ExperienceStepType.Gallery:
                    orchestrator = new GameObject(orchestratorName, typeof(StepOrchestratorGallery)).GetComponent<StepOrchestratorGallery>();
                    break;
                case ExperienceStepType.Video:
                    orchestrator = new GameObject(orchestratorName, typeof(StepOrchestratorLocalVideo)).GetComponent<StepOrchestratorLocalVideo>();
                    break;
                case ExperienceStepType.FentaRenExperienceGroup:
                    orchestrator = new GameObject(orchestratorName, typeof(StepOrchestratorNative)).GetComponent<StepOrchestratorNative>();
                    break;
                default:
                    orchestrator = new GameObject(orchestratorName, typeof(StepOrchestratorBase)).GetComponent<StepOrchestratorBase>();
                    break;
            }
            steps[i].orchestrator = orchestrator;

            // Subscribed before Initialize, since a handler that reports inside Initialize would
            // otherwise be missed and the count would never reach zero.
            orchestrator.OnInitializationIsDone += InitializationIsDone;

            orchestrator.Initialize(steps[i], this, i, shareEnabled);
        }
    }


    /// <summary>
    /// Collects into one unnamed gallery step every active content with a gallery configuration in
    /// the group of the first gallery content found, then removes those contents from
    /// activeContents for the caller.
    /// </summary>
    protected virtual ExperienceStep CreateGalleryExperienceStep(List<ContentSDKModel> activeContents)
    {
        ExperienceStep step = new ExperienceStep();
        step.stepType = ExperienceStepType.Gallery;
        
        String galleryGroup = null;

        //Check groups
        foreach (ContentSDKModel content in activeContents) {
            if (content.Configurations.Any(c => c.GalleryMode == GalleryModeType.Gallery)) {
                // Only the first gallery configuration of that first content sets the group, so
                // contents in other groups stay ordinary steps; a null group matches gallery
                // configurations whose group is also null.
                galleryGroup = content.Configurations.Where(c => c.GalleryMode == GalleryModeType.Gallery).Select(g => g.GalleryGroup).FirstOrDefault();
                break;
            }
        }

        
        step.contentsList = new List<ContentSDKModel>();
        List<ContentSDKModel> addedContents = new List<ContentSDKModel> ();
        //Build Gallery step content list
        foreach (ContentSDKModel content in activeContents)
        {
            if (content.Configurations.Any(c => c.GalleryMode == GalleryModeType.Gallery && c.GalleryGroup == galleryGroup)) {
                step.contentsList.Add(content);
                addedContents.Add(content);
            } 
        }

        if (addedContents.Count > 0) {
            // Removal runs after the loop over activeContents because changing a List during
            // foreach throws InvalidOperationException.
            for (int i = 0; i < addedContents.Count; i++) {
                activeContents.Remove (addedContents [i]);
            }
        }

        return step;
    }

    #endregion

    #region IsMarkerValidForStep

    /// <summary>
    /// The base accepts any marker for the current step; subclasses narrow this.
    /// </summary>
    public virtual bool IsMarkerValidForStep(GameObject marker, ExperienceStep step)
    {
        return true;
    }
    #endregion

    #region Experience Control
    /// <summary>
    /// Null markers and an empty step list are ignored; otherwise the marker is checked against
    /// steps[currentStep].
    /// </summary>
    public virtual void MarkerDetected(GameObject marker)
    {
        if (marker != null)
        {
            if (steps.Count>0)
            {
                if(IsMarkerValidForStep(marker, steps[currentStep]))
                {
                    Activate(marker);
                }
            }
        }
    }

    public virtual void MarkerLost(GameObject marker)
    {
        
        if (marker != null)
        {
            if (steps.Count>0)
            {
                if(IsMarkerValidForStep(marker, steps[currentStep]))
                {
                    Deactivate(marker);
                }

            }
        }
        
    }





    /// <summary>
    /// Order: set extended tracking, hook and show the reset button, activate the current step's
    /// handler, then possibly preload the next step.
    /// </summary>
    public virtual void Activate(GameObject marker)
    {
        experienceIsActive = true;
        //If activation event wasn't called, this is the first run of the experience, raise the activation event and set flag
        if (!activationEventCalled)
            {
                activationEventCalled = true;
                NREventBus.Instance.RaiseExperienceActivated(currentExperience.Id);
                APIsHelper.GeoCountHit(currentExperience.Id);
            }

        if (marker!=null)
        {

            // Reads [0] of both the contents and configuration lists, so the current step needs at
            // least one of each; only markers with an ImageTargetBehaviour are affected, and a
            // null mode leaves tracking as it is.
            if (steps[currentStep].contentsList[0].Configurations[0].ExtendedTrackingMode.HasValue)
            {
                switch (steps[currentStep].contentsList[0].Configurations[0].ExtendedTrackingMode)
                {
                    case ExtendedTrackingModeType.Enabled:
                    if (marker.GetComponent<ImageTargetBehaviour>()!=null)
                    {
                        marker.GetComponent<ImageTargetBehaviour>().ImageTarget.StartExtendedTracking();    
                    }

                    break;
                    case ExtendedTrackingModeType.Disabled:
                    if (marker.GetComponent<ImageTargetBehaviour>()!=null)
                    {
                        marker.GetComponent<ImageTargetBehaviour>().ImageTarget.StopExtendedTracking();    
                    }
                    
                    break;
                }
            }

            
        }
        // Paired with the removal in Deactivate, so the reset button reaches Reset only while the
        // experience is active.
        NREventBus.Instance.OnButtonResetPressed += Reset;
        NREventBus.Instance.RaiseShowButtonReset(currentExperience.Id);

        steps[currentStep].orchestrator.Activate(marker);


        //Preload next step if it is a page
        PreloadNextStep();


    }

    /// <summary>
    /// Clears the active flag first, so a Reset from here on does nothing.
    /// </summary>
    public virtual void Deactivate(GameObject marker)
	{
		experienceIsActive = false;
        NREventBus.Instance.OnButtonResetPressed -= Reset;
        NREventBus.Instance.RaiseHideButtonReset(currentExperience.Id);
        steps[currentStep].orchestrator.Deactivate(marker);
    }

    /// <summary>
    /// With 3 steps, index 0 or 1 shows the button with the type of step index+1; index 2 shows
    /// nothing.
    /// </summary>
    public void ShowNextContentButton(int index, Guid stepGuid)
    {
        if (index < steps.Count - 1)
        {
            NREventBus.Instance.RaiseShowButtonNext(steps[index + 1].stepType, stepGuid);
        }
    }


    /// <summary>
    /// Only a Url or Youtube next step is preloaded; on the last step nothing is preloaded and
    /// there is no wrap to step 0.
    /// </summary>
    private void PreloadNextStep()
    {
        if (currentStep < steps.Count-1)
        {
            if (steps[currentStep+1].stepType == ExperienceStepType.Url)
            {
                steps[currentStep + 1].orchestrator.PreloadStep();
            }
            if(steps[currentStep + 1].stepType == ExperienceStepType.Youtube)
            {
                steps[currentStep + 1].orchestrator.PreloadStep();
            }
        }       
    }




    #endregion

    #region Experience Steps Control

    /// <summary>
    /// Needs steps to be non-empty and currentStep in range.
    /// </summary>
    public virtual void StartCurrentStep()
    {
        steps[currentStep].orchestrator.StartStep();
    }

    /// <summary>
    /// Continue advances and wraps (with 3 steps: 0→1→2→0); FinishExperience resets the tracker and
    /// restarts at 0; FinishFentaRen only raises the runtime-ended event and leaves currentStep as
    /// it is.
    /// </summary>
    public virtual void StepFinished(Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.FinishModeType finishMode)
    {
        switch (finishMode)
        {
            case FinishModeType.Continue:
                if (currentStep < steps.Count-1)
                {
                    currentStep++;
                }
                else
                {
                    currentStep = 0;
                }
                StartCurrentStep();
                break;
            case FinishModeType.FinishExperience:
                VuforiaHelper.ResetVuforiaTracker();
                currentStep = 0;
                StartCurrentStep();
                break;
            case FinishModeType.FinishFentaRen:
                NREventBus.Instance.RaiseRuntimeEnded();
                break;
        }
    }
	/// <summary>
	/// While active, every step handler is reset before the tracker reset and the restart at step
	/// 0, so step 0 starts after all handlers have been reset.
	/// </summary>
	public virtual void Reset()
	{
		if (experienceIsActive) {
			if (steps != null && steps.Count>0)
			{
				foreach (ExperienceStep step in steps)
				{
					if (step.orchestrator!=null)
					{
						if (step.orchestrator.GetComponent<StepOrchestratorBase>()!=null)
						{
							step.orchestrator.GetComponent<StepOrchestratorBase>().Reset();
						}
					}
				}
			}
			VuforiaHelper.ResetVuforiaTracker();
			currentStep = 0;
			StartCurrentStep();
		}
	}
    #endregion


    /// <summary>
    /// Marker subscriptions are not removed here; OnDestroy removes them when Unity destroys the
    /// object.
    /// </summary>
    public virtual void Dispose()
    {
        NREventBus.Instance.OnButtonResetPressed -= Reset;
        if (steps != null && steps.Count > 0)
        {
            foreach (ExperienceStep step in steps)
            {
                if (step.orchestrator != null)
                {
                    if (step.orchestrator.GetComponent<StepOrchestratorBase>() != null)
                    {
                        step.orchestrator.GetComponent<StepOrchestratorBase>().Dispose();
                    }
                }
            }
        }


        // With steps cleared, marker events that arrive before destruction completes find an empty
        // list and do nothing.
        steps.Clear();


        Destroy(gameObject);
    }
}
