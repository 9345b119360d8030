/*
 * Shows a web page, local web file or YouTube entry for a step in a shared web view. PreloadStep
 * requests the view while none is held. ContentInstanceIsReady hooks the close and back events,
 * resolves the address for the step type and preloads it. Activate needs an internet connection
 * and shows the stored address. Closing or going back finishes the step and, for non-auto-start
 * steps, restarts the tracker.
 */
using UnityEngine;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;

public class StepOrchestratorWeb : StepOrchestratorBase
{
	public UniWebViewComponentBase webView;
	/// <summary>
	/// For YouTube steps this holds a key rather than a URL; for unmatched step types it is null.
	/// </summary>
	public string webUrl;
	
	public StepOrchestratorWeb()
	{
	}
	
	public override void PreloadStep()
	{
		base.PreloadStep();
		
		if (webView == null) {
			SharedContentManager.Instance.GetUniWebView(obj => {
				ContentInstanceIsReady(null, obj);
			});
		}
	}
	
	protected override void ContentInstanceIsReady (MarkerComponent markerComponent, GameObject instance)
	{
		loadingContentInstance = false;
		
		if (instance.GetComponent<UniWebViewComponentBase>() != null) {
			webView = instance.GetComponent<UniWebViewComponentBase>();
			webView.OnWebViewClosed += WebViewWasClosed;
			webView.OnBackPressedOnWebView += BackPressedOnWebView;
			switch (step.stepType) {
			case ExperienceStepType.Url:
				webUrl = SharedContentManager.Instance.GetUrl(contentItemMCId);
				break;
			case ExperienceStepType.WebLocal:
				webUrl = SharedContentManager.Instance.GetWebLocalFile(contentItemMCId);
				break;
			case ExperienceStepType.Youtube:
				webUrl = SharedContentManager.Instance.GetYoutubeKey(contentItemMCId);
				break;
			default:
				webUrl = null;
				break;
			}
			if (webView != null) {
				if (webUrl != null) {
					webView.LoadUrl(webUrl);
				} else {
					DebugHelper.LogError("WebView with no URL to Preload");
				}
			} else {
				DebugHelper.LogError("No WebView");
			}
		} else {
			DebugHelper.LogError("Instance is missing a UniWebViewComponentBase");
		}
		DebugHelper.Log("WebView is " + webView);
	}
	
	public override void Activate(GameObject marker)
	{
		if (InternetHelper.IsInternetAvailable()) {
			isActive = true;
			
			EnableContentInstance(null);
			
			if (!autoStart) {
				VuforiaHelper.StopVuforiaTracker();
			}
		} else {
			NREventBus.Instance.RaiseThrowError(ErrorEnum.NoInternetContent);
			// Without internet, auto-start steps finish with their configured mode, others finish
			// with Continue and the tracker is reset.
			FinishStepOrchestrator(autoStart?finishMode:FinishModeType.Continue);
			if (!autoStart) {
				VuforiaHelper.ResetVuforiaTracker();
			}
		}
	}
	
	public override void Deactivate (GameObject marker)
	{
	}
	
	protected override void EnableContentInstance (GameObject instance)
	{
		base.EnableContentInstance (instance);
		
		if (webView == null) {
			PreloadStep();
		}
		// Show needs webUrl, which only ContentInstanceIsReady sets.
		if (webUrl != null) {
			webView.Show(webUrl);
		} else {
			DebugHelper.LogError("Url is missing");
		}
	}
	
	protected override void DisableContentInstance (GameObject instance)
	{
		
	}
	
	protected override void ShowDescription (bool show)
	{
	}
	
	void WebViewWasClosed ()
	{
		FinishStepOrchestrator(finishMode);
		if (!autoStart) {
			VuforiaHelper.StartVuforiaTracker();
		}
		isActive = false;
	}
	
	void BackPressedOnWebView ()
	{
		// Unlike closing, going back outside auto-start always finishes with Continue rather than
		// finishMode.
		FinishStepOrchestrator(autoStart?finishMode:FinishModeType.Continue);
		if (!autoStart) {
			VuforiaHelper.StartVuforiaTracker();
		}
		isActive = false;
	}
	
	public override void Reset ()
	{
		if (webView != null) {
			// The view is hidden before the base reset so it does not stay on screen.
			webView.Hide();
		}
		
		base.Reset();
	}
}
