/*
 * Routes application-wide notifications between components through one shared object: code gets it
 * from Instance, subscribes handlers to the public events, and calls the matching Raise method to
 * notify every current subscriber synchronously. Every Raise method writes its own name through
 * DebugHelper.Log and then invokes its event only if at least one handler is attached, so raising
 * with no listeners is a logged no-op. RaiseNRDispose chains into RaiseNRDisposeIsComplete after
 * the dispose handlers return. A counter of pending bundles gates the start of tracking: each
 * added bundle increments it, each loaded bundle decrements it, and reaching zero starts the
 * Vuforia tracker and raises the tracking-active event.
 */
using System;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;
using UnityEngine;

/// <summary>
/// C# lets only the declaring type invoke a field-like event, so outside code can only add or
/// remove handlers here; every notification has to go through one of the Raise methods below.
/// </summary>
public class NREventBus
{
	//______________________________________________________________________
	//____________________________| INTERFACE |_____________________________
	//______________________________________________________________________
	public delegate void OnUnityStartedEvent();
	public delegate void OnSetupInitializedEvent(SetupModel setup);

	public delegate void OnShowLogosEvent(LogoType logoType);
	public delegate void OnShowLeftLogoEvent();
	public delegate void OnHideLeftLogoEvent();
	public delegate void OnShowRightLogoEvent();
	public delegate void OnHideRightLogoEvent();

	public delegate void OnDownloadExperiencesStartedEvent();
	public delegate void OnDownloadExperiencesEndedEvent();
	public delegate void OnNewContentsDownloadApprovedEvent();
	public delegate void OnNewContentsDownloadRejectedEvent();
	public delegate void OnNewContentsDownloadAlertWithTotalSizeEvent(int size);
	public delegate void OnDownloadStartedEvent(int size);
	public delegate void OnDownloadProgressUpdateEvent(int progress);
	public delegate void OnDownloadEndedEvent();
	public delegate void OnDownloadErrorEvent();


	public delegate void OnLoadContentsStartedEvent();
	public delegate void OnPreloadIsDoneEvent();

	public delegate void OnRuntimeIsReadyEvent();
	public delegate void OnRuntimeEndedEvent();

	public delegate void OnMarkerWasDetectedEvent(GameObject target);
	public delegate void OnMarkerWasLostEvent(GameObject target);

	/// <summary>
	/// The input delegates pass a screen position together with a RaycastHit; RaycastHit is a Unity
	/// struct, so each handler receives its own copy of the hit data.
	/// </summary>
	public delegate void OnInputDownEvent(Vector2 screenPosition, RaycastHit hit);
	public delegate void OnInputMovedEvent(Vector2 screenPosition, RaycastHit hit);
	public delegate void OnBecameVisibleEvent(RaycastHit hit);
	/// <summary>
	/// The bus does not compute hasMoved; it forwards whatever the raiser passes along with the
	/// release position and hit.
	/// </summary>
	public delegate void OnInputUpEvent(Vector2 screenPosition, RaycastHit hit, bool hasMoved);
	public delegate void OnResetSingleInputEvent(Vector2 screenPosition, RaycastHit hit);
	public delegate void OnRotationDetectedEvent(float angle, Vector3 cross);
	public delegate void OnPinchDetectedEvent(float scalePercent);

	public delegate void OnNRDisposeEvent();
	public delegate void OnToggleUIEvent(bool toggle);

	/// <summary>
	/// The show and hide delegates for the same control take a Guid of the same kind (stepId,
	/// skinChooserGuid, shareId), so a caller can pass the identifier it used when showing to the
	/// matching hide call.
	/// </summary>
	public delegate void OnShowButtonInfoEvent(bool show, string description, Guid stepId);
	public delegate void OnShowButtonNextEvent(ExperienceStepType experienceStepType, Guid stepId);
	public delegate void OnHideButtonNextEvent(Guid stepId);
	public delegate void OnButtonNextOnClickEvent();

	public delegate void OnShowButtonResetEvent(long experienceId);
	public delegate void OnHideButtonResetEvent(long experienceId);
	public delegate void OnButtonResetPressedEvent();

	public delegate void OnShowUDButtonEvent(Texture2D texture, Texture2D mask);
	public delegate void OnHideUDButtonEvent();
	public delegate void OnUDButtonPressedEvent();

	/// <summary>
	/// This delegate has no hide counterpart in the bus; the only skin-chooser hide event is
	/// OnHideSkinChooserEvent, which takes just the Guid.
	/// </summary>
	public delegate void OnShowNGUISkinChooserEvent(System.Collections.Generic.List<SkinChooserItem> skinItems, Guid skinChooserGuid);

	public delegate void OnShowSkinChooserEvent(System.Collections.Generic.List<Texture2D> textures, Guid skinChooserGuid);
	public delegate void OnHideSkinChooserEvent(Guid skinChooserGuid);
	public delegate void OnSkinSelectedEvent(int index);

	public delegate void OnShowShareButtonEvent(string shareText, bool shareImage, bool shareLocation, Guid shareId);
	public delegate void OnHideShareButtonEvent(Guid shareId);

	public delegate void OnShowTutorialEvent();

	public delegate void OnAndroidBackButtonPressedEvent();
	public delegate void OnExperienceActivatedEvent(long experienceId);

	public delegate void OnThrowErrorEvent(ErrorEnum error);
	public delegate void OnBackToMainEvent();

	public delegate void OnSetupReceivedEvent(string setup);

	public delegate void OnShowContentsOnNativeEvent(string experienceDescription, string markerID, string contentGroupID);

	public delegate void OnNRDisposeIsCompleteEvent();

	public delegate void OnMemoryWarningEvent();

	public delegate void OnShowComplementaryViewEvent();

	public delegate void OnShareEvent(string text, string path);

	public delegate void OnToggleMaskEvent();

	public delegate void OnOrientationHasChangedEvent();

	public delegate void OnTrackingIsActiveEvent();


	//______________________________________________________________________
	//_____________________________| EVENTS |_______________________________
	//______________________________________________________________________
	public event OnUnityStartedEvent OnUnityStarted;
	public event OnSetupInitializedEvent OnSetupInitialized;

	public event OnShowLogosEvent OnShowLogos;
	public event OnShowLeftLogoEvent OnShowLeftLogo;
	public event OnHideLeftLogoEvent OnHideLeftLogo;
	public event OnShowRightLogoEvent OnShowRightLogo;
	public event OnHideRightLogoEvent OnHideRightLogo;

	public event OnDownloadExperiencesStartedEvent OnDownloadExperiencesStarted;
	public event OnDownloadExperiencesEndedEvent OnDownloadExperiencesEnded;
	public event OnNewContentsDownloadApprovedEvent OnNewContentsDownloadApproved;
	public event OnNewContentsDownloadRejectedEvent OnNewContentsDownloadRejected;
	public event OnNewContentsDownloadAlertWithTotalSizeEvent OnNewContentsDownloadAlertWithTotalSize;
	public event OnDownloadStartedEvent OnDownloadStarted;
	public event OnDownloadProgressUpdateEvent OnDownloadProgressUpdate;
	public event OnDownloadEndedEvent OnDownloadEnded;
	public event OnDownloadErrorEvent OnDownloadError;

	public event OnLoadContentsStartedEvent OnLoadContentsStarted;
	public event OnPreloadIsDoneEvent OnPreloadIsDone;

	public event OnRuntimeIsReadyEvent OnRuntimeIsReady;
	public event OnRuntimeEndedEvent OnRuntimeEnded;

	public event OnMarkerWasDetectedEvent OnMarkerWasDetected;
	public event OnMarkerWasLostEvent OnMarkerWasLost;

	public event OnInputDownEvent OnInputDown;
	public event OnInputMovedEvent OnInputMoved;
	public event OnBecameVisibleEvent OnBecameVisible;
	public event OnInputUpEvent OnInputUp;
	public event OnResetSingleInputEvent OnResetSingleInput;
	public event OnRotationDetectedEvent OnRotationDetected;
	public event OnPinchDetectedEvent OnPinchDetected;

	/// <summary>
	/// Raising this event also raises OnNRDisposeIsComplete afterwards, but only when OnNRDispose
	/// has at least one handler; see RaiseNRDispose.
	/// </summary>
	public event OnNRDisposeEvent OnNRDispose;
	public event OnToggleUIEvent OnToggleUI;

	public event OnShowButtonInfoEvent OnShowButtonInfo;
	public event OnShowButtonNextEvent OnShowButtonNext;
	public event OnHideButtonNextEvent OnHideButtonNext;
	public event OnButtonNextOnClickEvent OnButtonNextOnClick;

	public event OnShowButtonResetEvent OnShowButtonReset;
	public event OnHideButtonResetEvent OnHideButtonReset;
	public event OnButtonResetPressedEvent OnButtonResetPressed;

	public event OnShowUDButtonEvent OnShowUDButton;
	public event OnHideUDButtonEvent OnHideUDButton;
	public event OnUDButtonPressedEvent OnUDButtonPressed;

	public event OnShowNGUISkinChooserEvent OnShowNGUISkinChooser;

	public event OnShowSkinChooserEvent OnShowSkinChooser;
	public event OnHideSkinChooserEvent OnHideSkinChooser;
	public event OnSkinSelectedEvent OnSkinSelected;

	public event OnShowShareButtonEvent OnShowShareButton;
	public event OnHideShareButtonEvent OnHideShareButton;

	public event OnShowTutorialEvent OnShowTutorial;

	public event OnAndroidBackButtonPressedEvent OnAndroidBackButtonPressed;
	public event OnExperienceActivatedEvent OnExperienceActivated;

	public event OnThrowErrorEvent OnThrowError;
	public event OnBackToMainEvent OnBackToMain;

	public event OnSetupReceivedEvent OnSetupReceived;

	public event OnShowContentsOnNativeEvent OnShowContentsOnNative;

	public event OnNRDisposeIsCompleteEvent OnNRDisposeIsComplete;
	public event OnMemoryWarningEvent OnMemoryWarning;

	public event OnShowComplementaryViewEvent OnShowComplementaryView;

	public event OnShareEvent OnShare;

	public event OnToggleMaskEvent OnToggleMask;

	public event OnOrientationHasChangedEvent OnOrientationHasChanged;
	
	public event OnTrackingIsActiveEvent OnTrackingIsActive;

	//______________________________________________________________________
	//____________________________| INSTANCE |_______________________________
	//______________________________________________________________________

	private static NREventBus instance = null;

	public static NREventBus Instance
	{
		get
		{
			// Created on first read rather than at type load, so whichever caller reads Instance
			// first triggers construction; every later read returns that same object.
			if (instance == null)
			{
				instance = new NREventBus();
			}
			return instance;
		}
	}

	/// <summary>
	/// Private so that no other code can create a second bus; subscribers and raisers therefore
	/// always share one set of events.
	/// </summary>
	private NREventBus() { }

	//______________________________________________________________________
	//____________________________| RAISE |__________________________________
	//______________________________________________________________________

	public void RaiseUnityStarted()
	{
		// The log comes before the null check, so a raise is recorded even when nobody is
		// listening.
		DebugHelper.Log("RaiseUnityStarted");
		// Invoking a field-like event that has no handlers would throw NullReferenceException,
		// which is why each Raise method checks for null first.
		if (OnUnityStarted != null)
		{
			// Handlers run synchronously, in the order they were subscribed. If one throws, the
			// exception propagates to the caller of the Raise method and the remaining handlers
			// are skipped.
			OnUnityStarted();
		}
	}

	public void RaiseSetupInitialized (SetupModel setup)
	{
		DebugHelper.Log("RaiseSetupInitialized");
		if (OnSetupInitialized != null)
		{
			OnSetupInitialized(setup);
		}
	}

	public void RaiseShowLogos(LogoType logoType)
	{
		DebugHelper.Log("RaiseShowLogos");
		if (OnShowLogos != null)
		{
			OnShowLogos(logoType);
		}
	}

	public void RaiseShowLeftLogo()
	{
		DebugHelper.Log("RaiseShowLeftLogo");
		if (OnShowLeftLogo != null)
		{
			OnShowLeftLogo();
		}
	}

	public void RaiseHideLeftLogo()
	{
		DebugHelper.Log("RaiseHideLeftLogo");
		if (OnHideLeftLogo != null)
		{
			OnHideLeftLogo();
		}
	}

	public void RaiseShowRightLogo()
	{
		DebugHelper.Log("RaiseShowRightLogo");
		if (OnShowRightLogo != null)
		{
			OnShowRightLogo();
		}
	}

	public void RaiseHideRightLogo()
	{
		DebugHelper.Log("RaiseHideRightLogo");
		if (OnHideRightLogo != null)
		{
			OnHideRightLogo();
		}
	}

	public void RaiseDownloadExperiencesStarted()
	{
		DebugHelper.Log("RaiseDownloadExperiencesStarted");
		if (OnDownloadExperiencesStarted != null)
		{
			OnDownloadExperiencesStarted();
		}
	}

	public void RaiseDownloadExperiencesEnded()
	{
		DebugHelper.Log("RaiseDownloadExperiencesEnded");
		if (OnDownloadExperiencesEnded != null)
		{
			OnDownloadExperiencesEnded();
		}
	}

	public void RaiseNewContentsDownloadApproved()
	{
		DebugHelper.Log("RaiseNewContentsDownloadApproved");
		if (OnNewContentsDownloadApproved != null)
		{
			OnNewContentsDownloadApproved();
		}
	}

	public void RaiseNewContentsDownloadRejected()
	{
		DebugHelper.Log("RaiseNewContentsDownloadRejected");
		if (OnNewContentsDownloadRejected != null)
		{
			OnNewContentsDownloadRejected();
		}
	}

	public void RaiseNewContentsDownloadAlertWithTotalSize(int size)
	{
		// The size is forwarded unchanged; the bus does no unit or range check, so any conversion
		// for display is up to the handlers.
		DebugHelper.Log("RaiseNewContentsDownloadAlertWithTotalSize");
		if (OnNewContentsDownloadAlertWithTotalSize != null)
		{
			OnNewContentsDownloadAlertWithTotalSize(size);
		}
	}

	public void RaiseDownloadStarted(int size)
	{
		DebugHelper.Log("RaiseDownloadStarted");
		if (OnDownloadStarted != null)
		{
			OnDownloadStarted(size);
		}
	}

	public void RaiseDownloadProgressUpdate(int progress)
	{
		// This logs on every progress update but does not include the progress value, so the log
		// shows how often updates happen, not how far the download has got.
		DebugHelper.Log("RaiseDownloadProgressUpdate");
		if (OnDownloadProgressUpdate != null)
		{
			OnDownloadProgressUpdate(progress);
		}
	}

	public void RaiseDownloadEnded()
	{
		DebugHelper.Log("RaiseDownloadEnded");
		if (OnDownloadEnded != null)
		{
			OnDownloadEnded();
		}
	}

	public void RaiseDownloadError()
	{
		DebugHelper.Log("RaiseDownloadError");
		if (OnDownloadError != null)
		{
			OnDownloadError();
		}
	}

	public void RaiseLoadContentsStarted()
	{
		DebugHelper.Log("RaiseLoadContentsStarted");
		if (OnLoadContentsStarted != null)
		{
			OnLoadContentsStarted();
		}
	}

	public void RaisePreloadIsDone()
	{
		DebugHelper.Log("RaisePreloadIsDone");
		if (OnPreloadIsDone != null)
		{
			OnPreloadIsDone();
		}
	}

	public void RaiseRuntimeIsReady()
	{
		DebugHelper.Log("RaiseRuntimeIsReady");
		if (OnRuntimeIsReady != null)
		{
			OnRuntimeIsReady();
		}
	}

	public void RaiseRuntimeEnded()
	{
		DebugHelper.Log("RaiseRuntimeEnded");
		if (OnRuntimeEnded != null)
		{
			OnRuntimeEnded();
		}
	}

	public void RaiseMarkerWasDetected(GameObject target)
	{
		DebugHelper.Log("RaiseMarkerWasDetected");
		if (OnMarkerWasDetected != null)
		{
			OnMarkerWasDetected(target);
		}
	}

	public void RaiseMarkerWasLost(GameObject target)
	{
		DebugHelper.Log("RaiseMarkerWasLost");
		if (OnMarkerWasLost != null)
		{
			OnMarkerWasLost(target);
		}
	}

	public void RaiseInputDown(Vector2 screenPosition, RaycastHit hit)
	{
		DebugHelper.Log("RaiseInputDown");
		if (OnInputDown != null)
		{
			OnInputDown(screenPosition, hit);
		}
	}

	public void RaiseInputMoved(Vector2 screenPosition, RaycastHit hit)
	{
		DebugHelper.Log("RaiseInputMoved");
		if (OnInputMoved != null)
		{
			OnInputMoved(screenPosition, hit);
		}
	}

	public void RaiseBecameVisible(RaycastHit hit)
	{
		DebugHelper.Log("RaiseBecameVisible");
		if (OnBecameVisible != null)
		{
			OnBecameVisible(hit);
		}
	}

	public void RaiseInputUp(Vector2 screenPosition, RaycastHit hit, bool hasMoved)
	{
		DebugHelper.Log("RaiseInputUp");
		if (OnInputUp != null)
		{
			OnInputUp(screenPosition, hit, hasMoved);
		}
	}

	public void RaiseResetSingleInput(Vector2 screenPosition, RaycastHit hit)
	{
		DebugHelper.Log("RaiseResetSingleInput");
		if (OnResetSingleInput != null)
		{
			OnResetSingleInput(screenPosition, hit);
		}
	}

	public void RaiseRotationDetected(float angle, Vector3 cross)
	{
		DebugHelper.Log("RaiseRotationDetected");
		if (OnRotationDetected != null)
		{
			OnRotationDetected(angle, cross);
		}
	}

	public void RaisePinchDetected(float scalePercent)
	{
		DebugHelper.Log("RaisePinchDetected");
		if (OnPinchDetected != null)
		{
			OnPinchDetected(scalePercent);
		}
	}

	/// <summary>
	/// Completion is signalled only after the dispose handlers have run. If OnNRDispose has no
	/// subscribers, neither event fires, and RaiseNRDisposeIsComplete is not reached from here.
	/// </summary>
	public void RaiseNRDispose()
	{
		DebugHelper.Log("RaiseNRDispose");
		if (OnNRDispose != null)
		{
			OnNRDispose();
			// Runs after every dispose handler has returned, so completion listeners see the
			// disposal already done. A throwing dispose handler stops this line from being
			// reached.
			RaiseNRDisposeIsComplete();
		}
	}

	public void RaiseToggleUI(bool toggle)
	{
		DebugHelper.Log("RaiseToggleUI");
		if (OnToggleUI != null)
		{
			OnToggleUI(toggle);
		}
	}

	public void RaiseShowButtonInfo (bool show, string description, Guid stepId)
	{
		DebugHelper.Log("RaiseShowButtonInfo");
		if (OnShowButtonInfo != null)
		{
			OnShowButtonInfo(show, description, stepId);
		}
	}

	public void RaiseShowButtonNext (ExperienceStepType experienceStepType, Guid stepId)
	{
		DebugHelper.Log("RaiseShowButtonNext");
		if (OnShowButtonNext != null)
		{
			OnShowButtonNext(experienceStepType, stepId);
		}
	}

	public void RaiseHideButtonNext (Guid stepId)
	{
		DebugHelper.Log("RaiseHideButtonNext");
		if (OnHideButtonNext != null)
		{
			OnHideButtonNext(stepId);
		}
	}

	public void RaiseButtonNextOnClick()
	{
		DebugHelper.Log("RaiseButtonNextOnClick");
		if (OnButtonNextOnClick != null)
		{
			OnButtonNextOnClick();
		}
	}

	public void RaiseShowButtonReset(long experienceId)
	{
		DebugHelper.Log("RaiseShowButtonReset");
		if (OnShowButtonReset != null)
		{
			OnShowButtonReset(experienceId);
		}
	}

	public void RaiseHideButtonReset(long experienceId)
	{
		DebugHelper.Log("RaiseHideButtonReset");
		if (OnHideButtonReset != null)
		{
			OnHideButtonReset(experienceId);
		}
	}

	public void RaiseButtonResetPressed()
	{
		DebugHelper.Log("RaiseButtonResetPressed");
		if (OnButtonResetPressed != null)
		{
			OnButtonResetPressed();
		}
	}

	public void RaiseShowUDButton(Texture2D texture, Texture2D mask)
	{
		DebugHelper.Log("RaiseShowUDButton");
		if (OnShowUDButton != null)
		{
			OnShowUDButton(texture, mask);
		}
	}

	public void RaiseHideUDButton()
	{
		DebugHelper.Log("RaiseHideUDButton");
		if (OnHideUDButton != null)
		{
			OnHideUDButton();
		}
	}

	public void RaiseUDButtonPressed()
	{
		DebugHelper.Log("RaiseUDButtonPressed");
		if (OnUDButtonPressed != null)
		{
			OnUDButtonPressed();
		}
	}

	public void RaiseShowNGUISkinChooser(System.Collections.Generic.List<SkinChooserItem> skinItems, Guid skinChooserGuid)
	{
		DebugHelper.Log("RaiseShowNGUISkinChooser");
		if (OnShowNGUISkinChooser != null)
		{
			OnShowNGUISkinChooser(skinItems, skinChooserGuid);
		}
	}

	public void RaiseShowSkinChooser(System.Collections.Generic.List<Texture2D> textures, Guid skinChooserGuid)
	{
		DebugHelper.Log("RaiseShowSkinChooser");
		if (OnShowSkinChooser != null)
		{
			OnShowSkinChooser(textures, skinChooserGuid);
		}
	}

	public void RaiseHideSkinChooser(Guid skinChooserGuid)
	{
		DebugHelper.Log("RaiseHideSkinChooser");
		if (OnHideSkinChooser != null)
		{
			OnHideSkinChooser(skinChooserGuid);
		}
	}

	public void RaiseSkinSelected(int index)
	{
		DebugHelper.Log("RaiseSkinSelected");
		if (OnSkinSelected != null)
		{
			OnSkinSelected(index);
		}
	}

	public void RaiseShowShareButton(string shareText, bool shareImage, bool shareLocation, Guid shareId)
	{
		DebugHelper.Log("RaiseShowShareButton");
		if (OnShowShareButton != null)
		{
			OnShowShareButton(shareText, shareImage, shareLocation, shareId);
		}
	}

	public void RaiseHideShareButton(Guid shareId)
	{
		DebugHelper.Log("RaiseHideShareButton");
		if (OnHideShareButton != null)
		{
			OnHideShareButton(shareId);
		}
	}

	public void RaiseShowTutorial()
	{
		DebugHelper.Log("RaiseShowTutorial");
		if (OnShowTutorial != null)
		{
			OnShowTutorial();
		}
	}

	public void RaiseAndroidBackButtonPressed()
	{
		DebugHelper.Log("RaiseAndroidBackButtonPressed");
		if (OnAndroidBackButtonPressed != null)
		{
			OnAndroidBackButtonPressed();
		}
	}

	public void RaiseExperienceActivated(long experienceId)
	{
		DebugHelper.Log("RaiseExperienceActivated");
		if (OnExperienceActivated != null)
		{
			OnExperienceActivated(experienceId);
		}
	}

	public void RaiseThrowError(ErrorEnum error)
	{
		DebugHelper.Log("RaiseThrowError");
		if (OnThrowError != null)
		{
			OnThrowError(error);
		}
	}

	public void RaiseBackToMain()
	{
		DebugHelper.Log("RaiseBackToMain");
		if (OnBackToMain != null)
		{
			OnBackToMain();
		}
	}

	public void RaiseSetupReceived(string setup)
	{
		DebugHelper.Log("RaiseSetupReceived");
		if (OnSetupReceived != null)
		{
			OnSetupReceived(setup);
		}
	}

	public void RaiseShowContentsOnNative(string experienceDescription, string markerID, string contentGroupID)
	{
		DebugHelper.Log("RaiseShowContentsOnNative");
		if (OnShowContentsOnNative != null)
		{
			OnShowContentsOnNative(experienceDescription, markerID, contentGroupID);
		}
	}

	/// <summary>
	/// Public, so it can also be raised directly, without going through RaiseNRDispose and without
	/// any dispose handlers running first.
	/// </summary>
	public void RaiseNRDisposeIsComplete()
	{
		DebugHelper.Log("RaiseNRDisposeIsComplete");
		if (OnNRDisposeIsComplete != null)
		{
			OnNRDisposeIsComplete();
		}
	}

	public void RaiseMemoryWarning()
	{
		DebugHelper.Log("RaiseMemoryWarning");
		if (OnMemoryWarning != null)
		{
			OnMemoryWarning();
		}
	}

	public void RaiseShowComplementaryView()
	{
		DebugHelper.Log("RaiseShowComplementaryView");
		if (OnShowComplementaryView != null)
		{
			OnShowComplementaryView();
		}
	}

	public void RaiseShare(string text, string path)
	{
		DebugHelper.Log("RaiseShare");
		if (OnShare != null)
		{
			OnShare(text, path);
		}
	}

	public void RaiseToggleMask()
	{
		DebugHelper.Log("RaiseToggleMask");
		if (OnToggleMask != null)
		{
			OnToggleMask();
		}
	}

	public void RaiseOrientationHasChanged()
	{
		DebugHelper.Log("RaiseOrientationHasChanged");
		if (OnOrientationHasChanged != null)
		{
			OnOrientationHasChanged();
		}
	}

	/// <summary>
	/// Besides direct calls, this is raised from InitilizationIsDone each time the pending-bundle
	/// counter is found at zero.
	/// </summary>
	public void RaiseTrackingIsActive()
	{
		DebugHelper.Log("RaiseTrackingIsActive");
		if (OnTrackingIsActive != null)
		{
			OnTrackingIsActive();
		}
	}

	
	
	/// <summary>
	/// Count of bundles registered through AddedNewBundleToLoad and not yet reported through
	/// BundleWasLoaded; starts at zero and is never reset.
	/// </summary>
	private int numberOfBundlesToLoad = 0;
	private bool isTracking = false;
	
	public void AddedNewBundleToLoad() 
	{
		// Logs the value before incrementing it. For example, the first call logs 0 and leaves the
		// counter at 1.
		DebugHelper.Log("AddedNewBundleToLoad: " + numberOfBundlesToLoad);
		numberOfBundlesToLoad++;
	}
	
	public void BundleWasLoaded() 
	{
		// Decrements before logging, so the log shows the remaining count. For example, with 2
		// pending this logs 1 and does not start tracking.
		numberOfBundlesToLoad--;
		DebugHelper.Log("BundleWasLoaded: " + numberOfBundlesToLoad);
		// The zero check runs after every load, so the last of the pending bundles is the one that
		// starts tracking.
		InitilizationIsDone();
	}

	/// <summary>
	/// Public and callable without any bundles registered. With the counter at 0, a direct call
	/// starts tracking at once.
	/// </summary>
	public void InitilizationIsDone() 
	{
		// Tests for equality only, so a counter that has dropped below zero, from more loads than
		// additions, does not start tracking. Each call made while the counter is 0 starts the
		// tracker and raises the event again.
		if(numberOfBundlesToLoad == 0)
		{
			DebugHelper.Log("Initialization Is Done");
			// The tracker is started before RaiseTrackingIsActive, so listeners of
			// OnTrackingIsActive run after the start call has returned. Trace: add, add gives 2;
			// first load gives 1 and nothing happens; second load gives 0 and this branch runs.
			VuforiaHelper.StartVuforiaTracker();
			RaiseTrackingIsActive();
		}
	}

}
