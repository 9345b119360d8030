/*
 * Switches between the app's named Unity scenes and reports which one has loaded. The Load methods
 * request a scene by name, and OnLevelWasLoaded then sets FentaRenComponent.currentARMode for that
 * scene and raises its matching event. The first load of the main scene also raises NREventBus's
 * UnityStarted. When the event bus reports that disposal is complete, the app is sent back to the
 * main scene.
 */
using UnityEngine;

public class NRScenesManager : MonoBehaviour
{
	public const string SCENE_INTRO = "intro";
	public const string SCENE_MAIN = "main";
	public const string SCENE_VUFORIA_USERDEFINED = "vuforiauserdefined";
	public const string SCENE_VUFORIA_IMAGE = "vuforiaimage";
	public const string SCENE_FORGOTTENCITIES = "forgottencities";

	public delegate void OnMainSceneWasLoadedEvent ();
	public delegate void OnVuforiaImageSceneWasLoadedEvent ();
	public delegate void OnVuforiaUserDefinedSceneWasLoadedEvent ();
	public delegate void OnForgottenCitiesWasLoadedEvent ();
	public event OnMainSceneWasLoadedEvent OnMainSceneWasLoaded;
	public event OnVuforiaImageSceneWasLoadedEvent OnVuforiaImageSceneWasLoaded;
	public event OnVuforiaUserDefinedSceneWasLoadedEvent OnVuforiaUserDefinedSceneWasLoaded;
	public event OnForgottenCitiesWasLoadedEvent OnForgottenCitiesWasLoaded;

	public void RaiseMainSceneWasLoaded ()
	{
		// An event with no subscribers is null, so each Raise method checks it before invoking.
		if (OnMainSceneWasLoaded != null) {
			OnMainSceneWasLoaded ();
		}
	}

	public void RaiseVuforiaImageSceneWasLoaded ()
	{
		if (OnVuforiaImageSceneWasLoaded != null) {
			OnVuforiaImageSceneWasLoaded ();
		}
	}

	public void RaiseVuforiaUserDefinedSceneWasLoaded ()
	{
		if (OnVuforiaUserDefinedSceneWasLoaded != null) {
			OnVuforiaUserDefinedSceneWasLoaded ();
		}
	}

	public void RaiseForgottenCitiesWasLoaded ()
	{
		if (OnForgottenCitiesWasLoaded != null) {
			OnForgottenCitiesWasLoaded ();
		}
	}

	private static NRScenesManager instance = null;

	public static NRScenesManager Instance {
		get {
			if (instance == null) {
				// If no Awake has run yet, the component is added to the object tagged
				// "fentaren".
				instance = (NRScenesManager)ComponentsHelper.AddComponent<NRScenesManager> (GameObject.FindGameObjectWithTag ("fentaren"));
			}
		
			return instance;
		}
	}

	void Awake ()
	{
		// The first component to wake becomes the shared instance; a later one does not replace
		// it.
		if (instance == null) {
			instance = this;
		}
	}

	void Start ()
	{
		// Subscribed in Start and removed in OnDestroy, so a destroyed component is not called
		// after disposal.
		NREventBus.Instance.OnNRDisposeIsComplete += DisposeIsComplete;
	}

	void OnDestroy ()
	{
		NREventBus.Instance.OnNRDisposeIsComplete -= DisposeIsComplete;
	}

	private void DisposeIsComplete ()
	{
		// Skips reloading when the main scene is already open.
		if (Application.loadedLevelName != SCENE_MAIN) {
			LoadMainScene ();
		}
	}

	public void LoadMainScene ()
	{
		Application.LoadLevel (SCENE_MAIN);
	}

	public void LoadVuforiaImageScene ()
	{
		Application.LoadLevel (SCENE_VUFORIA_IMAGE);
	}

	public void LoadVuforiaUserDefinedScene ()
	{
		Application.LoadLevel (SCENE_VUFORIA_USERDEFINED);
	}

	public void LoadForgottenCitiesScene ()
	{
		Application.LoadLevel (SCENE_FORGOTTENCITIES);
	}

	/// <summary>
	/// This flag belongs to the component, not the class, so UnityStarted is raised once for each
	/// component's lifetime.
	/// </summary>
	private bool unityWasStarted;

	void OnLevelWasLoaded (int level)
	{
		// The intro scene and any unlisted scene name leave the AR mode unchanged and raise no
		// event.
		switch (Application.loadedLevelName) {
		case SCENE_INTRO:
			break;
		case SCENE_MAIN:
			if (!unityWasStarted) {
				unityWasStarted = true;
				NREventBus.Instance.RaiseUnityStarted ();
			}

			FentaRenComponent.currentARMode = ARMode.NotAR;
			RaiseMainSceneWasLoaded ();
			break;
		case SCENE_VUFORIA_USERDEFINED:
			FentaRenComponent.currentARMode = ARMode.UD;
			RaiseVuforiaUserDefinedSceneWasLoaded ();
			break;
		case SCENE_VUFORIA_IMAGE:
			FentaRenComponent.currentARMode = ARMode.Image;
			RaiseVuforiaImageSceneWasLoaded ();
			break;
		case SCENE_FORGOTTENCITIES:
			FentaRenComponent.currentARMode = ARMode.NotAR;
			RaiseForgottenCitiesWasLoaded ();
			break;
		}
	}
}
