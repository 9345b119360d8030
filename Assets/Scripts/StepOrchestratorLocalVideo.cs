/*
 * Plays a local video for a step and finishes the step when playback ends. PreloadStep requests
 * the shared video instance only while no controller exists. When it arrives, the controller is
 * set up with the step's local file and started. Activate goes through EnableContentInstance,
 * which either preloads or restarts playback.
 */
using UnityEngine;

public class StepOrchestratorLocalVideo : StepOrchestratorBase
{
	VideoControllerBase videoController;
	
	public StepOrchestratorLocalVideo()
	{
	}
	
	public override void PreloadStep()
	{
		base.PreloadStep();
		
		if (videoController == null) {
			SharedContentManager.Instance.GetLocalVideoInstance(obj => {
				ContentInstanceIsReady(null, obj);
			});
		}
	}
	
	protected override void ContentInstanceIsReady (MarkerComponent markerComponent, GameObject instance)
	{
		if (instance != null && instance.GetComponent<VideoControllerBase>() != null) {
			videoController = instance.GetComponent<VideoControllerBase>();
			// This skips the base handler and starts playback as soon as the instance arrives.
			videoController.Initialize(SharedContentManager.Instance.GetLocalVideoFile(contentItemMCId));
			videoController.OnVideoHasEnded += HandlerVideoHasEnded;
			videoController.Activate();
		}
	}
	
	void HandlerVideoHasEnded ()
	{
		videoController.Deactivate();
		
		// The step finishes first, and only then is the communication gateway disposed.
		FinishStepOrchestrator(finishMode);
		
		CommunicationGateway.Instance.Dispose();
	}
	
	public override void Activate(GameObject marker)
	{
		isActive = true;
		
		EnableContentInstance(null);
		
		if (!autoStart) {
			// Only non-auto-start steps stop the tracker while the video plays.
			VuforiaHelper.StopVuforiaTracker();
		}
	}
	
	public override void Deactivate (GameObject marker)
	{
	}
	
	protected override void EnableContentInstance (GameObject instance)
	{
		base.EnableContentInstance (instance);
		
		if (videoController == null) {
			PreloadStep();
		} else {
			videoController.Activate();
		}
	}
	
	protected override void DisableContentInstance (GameObject instance)
	{
		
	}
}
