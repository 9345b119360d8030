/*
 * User-defined-marker variant of the experience orchestrator. After the base builds the steps, it
 * requests one user-defined component from the shared content manager. Readiness is raised once
 * all step handlers have reported and that component has arrived, whichever comes last, and no
 * step is started here. The component is shown when the runtime is ready and hidden on Activate,
 * and its new-marker event builds a tracking target.
 */
using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
using UnityEngine;
using System.Linq;

public class ExperienceOrchestratorUD : ExperienceOrchestratorBase 
{
    
    /// <summary>
    /// Null until the shared content manager's callback runs; InitializationIsDone and Activate
    /// check for that.
    /// </summary>
    private UserDefinedComponent udComponent;
	private long udComponentId;

	protected override void Start()
	{
		base.Start();
		NREventBus.Instance.OnRuntimeIsReady += EnableUserDefinedComponent;
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		NREventBus.Instance.OnRuntimeIsReady -= EnableUserDefinedComponent;
	}

	public override void Initialize (ExperienceSDKModel experience, bool shareEnabled)
	{
		base.Initialize(experience, shareEnabled);
		InstantiateUserDefinedComponent();
	}

	/// <summary>
	/// The first step is not started here, unlike the base. Readiness is raised by whichever comes
	/// last: the count reaching zero or the component callback.
	/// </summary>
	public override void InitializationIsDone ()
	{
		numberOfPendingInits--;
        if (numberOfPendingInits == 0 && udComponent != null)
        {
            RaiseInitializationIsDone();
        }
	}

	public override void Activate (GameObject marker)
	{
		if (udComponent != null && udComponent.gameObject != null) {
			udComponent.gameObject.SetActive(false);
		}

        base.Activate(marker);
	}


    public override bool IsMarkerValidForStep(GameObject marker, ExperienceStep step)
    {
        bool result = false;
        long markerId = marker.GetComponent<MarkerComponent>().Id;
        
        // Only the first content's user-defined markers are matched, by Id; a content without them
        // matches no marker.
        if (step.contentsList[0].UserDefinedMarkers != null && step.contentsList[0].UserDefinedMarkers.Any(m => m.Id == markerId))
        {
            result = true;
        }
        return result;
    }

	/// <summary>
	/// The last content that has user-defined markers decides udModel.
	/// </summary>
	private void InstantiateUserDefinedComponent()
	{
        // Starts as a fresh model, so its Id and MaskMCId are still requested when no content has
        // user-defined markers.
        UserDefinedMarkerSDKModel udModel = new UserDefinedMarkerSDKModel();
        foreach (ExperienceStep step in steps)
        {
            foreach (ContentSDKModel content in step.contentsList)
            {
                if (content.UserDefinedMarkers != null && content.UserDefinedMarkers.Count > 0)
                    udModel = content.UserDefinedMarkers.FirstOrDefault();
            }
        }
		
		udComponentId = udModel.Id;
        SharedContentManager.Instance.GetUserDefinedComponent(udComponentId, udModel.MaskMCId, (obj) => InstantiateUserDefinedComponentCallback(obj));
	}



	private void InstantiateUserDefinedComponentCallback(GameObject userDefinedComponentInstance)
	{
		// Parented to this orchestrator, so it shares its DontDestroyOnLoad status and is
		// destroyed with it in Dispose.
		userDefinedComponentInstance.transform.parent = transform;

		udComponent =  userDefinedComponentInstance.GetComponent<UserDefinedComponent>();
        udComponent.OnOnCreateNewMarker += CreateUserDefinedMarker;
        udComponent.Initialize();
        // Covers handlers that all reported before this callback arrived; otherwise
        // InitializationIsDone raises readiness.
        if (numberOfPendingInits == 0)
            RaiseInitializationIsDone();
    }

	private void EnableUserDefinedComponent()
	{
		// Runs on the runtime-ready event and needs udComponent to have arrived by then.
		udComponent.gameObject.SetActive(true);

	}

    private void CreateUserDefinedMarker()
    {
        VuforiaOrchestratorUserDefined.Instance.BuildNewTarget(udComponentId);
    }

	/// <summary>
	/// While active, the base reset restarts at step 0 first, then the user-defined tracker and the
	/// component are reset.
	/// </summary>
	public override void Reset ()
	{
		if (experienceIsActive) {
			DebugHelper.Log("Experience Orchestrator UD: RESET");
			base.Reset();
			VuforiaOrchestratorUserDefined.Instance.Reset();
			if (udComponent!=null)
			{
				udComponent.Reset();
			}
		}
	}


}
