/*
 * Shows a step whose content is an asset bundle. It asks SharedContentManager for the bundle
 * instance by the step's media id, then places it with the step's transformations. It attaches a
 * BundleComponent that can end the step when a named object is clicked. Enabling and disabling the
 * instance also switches the bundle's state in LansatoAssetBundleManager, using the identifier of
 * the last marker received.
 */
using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;
using UnityEngine;

public class StepOrchestratorAssetBundle : StepOrchestratorBase {

	public StepOrchestratorAssetBundle() : base() {}

	protected override void LoadContentInstance (MarkerComponent markerComponent)
	{
		base.LoadContentInstance(markerComponent);
		// The bundle arrives asynchronously; ContentInstanceIsReady runs from this callback, not
		// from this method.
		SharedContentManager.Instance.GetAssetBundle(markerComponent, contentItemMCId,
			delegate(GameObject obj){					
			    ContentInstanceIsReady(markerComponent, obj);
		    });
	}

	protected override void ContentInstanceIsReady (MarkerComponent markerComponent, GameObject instance)
	{
		// Apply Transformations
		base.ContentInstanceIsReady(markerComponent, instance);
		TransformationsHelper.ApplyTransformations(step, markerComponent, instance);

		BundleComponent bundleComponent = instance.AddComponent<BundleComponent>();
		// Only the first entry of the step's contents list configures the bundle component.
		bundleComponent.Initialize(step.contentsList[0]);

		// For click-finished steps, the component's click event ends the step through
		// OnClickFinishEvent.
		if(finishEvent == FinishEventType.OnObjectClick)
		{
			bundleComponent.OnClickFinishEvent += OnClickFinishEvent;
			bundleComponent.SetOnObjectClickFinishEvent(finishObjectId);
		}
			
		// Deactivate Content
		if (!isActive) 
		{
			DeactivateContentInstance(markerComponent);
		}
		else
		{
			EnableContentInstance(instance);
		}
	}
		
	protected override void EnableContentInstance (GameObject instance)
	{
		base.EnableContentInstance(instance);

		// Relies on lastReceivedMarker having a MarkerComponent, since its Identifier selects the
		// bundle to toggle.
		LansatoAssetBundleManager.Instance.ToggleBundleState(lastReceivedMarker.GetComponent<MarkerComponent>().Identifier, true);

		if (instance != null)
		{
			if(instance.GetComponent<BundleComponent>() != null)
				instance.GetComponent<BundleComponent>().Activate();
			else
				DebugHelper.LogError("Bundle Instance is missing a Bundle Component.");
		}
	}

	protected override void DisableContentInstance (GameObject instance)
	{
		if (instance != null) 
		{
			if(instance.GetComponent<BundleComponent>() != null)
				instance.GetComponent<BundleComponent>().Deactivate();
			else
				DebugHelper.LogError("Bundle Instance is missing a Bundle Component");

			base.DisableContentInstance(instance);
		}

		// The bundle state is switched off even when the instance is null.
		LansatoAssetBundleManager.Instance.ToggleBundleState(lastReceivedMarker.GetComponent<MarkerComponent>().Identifier, false);
	}

	void OnClickFinishEvent()
	{
		FinishStepOrchestrator(finishMode);
	}
		
	public override void Reset ()
	{
		if (contentInstances != null && contentInstances.Count > 0) 
		{
			foreach (string key in contentInstances.Keys) 
			{
				// For Img activation the bundles are destroyed by their instance key; otherwise
				// each one is only reset and kept. Base Reset runs after this loop.
				if (orchestrator.currentExperience.ExperienceActivationType == ExperienceActivationType.Img)
					LansatoAssetBundleManager.Instance.DestroyBundle(key);
				else if(contentInstances[key].GetComponent<BundleComponent>() != null)
					contentInstances[key].GetComponent<BundleComponent>().Reset();
			}
		}

		base.Reset();
	}

	public void Dispose ()
	{
	}
}
