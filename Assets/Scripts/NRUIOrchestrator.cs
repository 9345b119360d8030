/*
 * Drives the loading and download screens from event bus notifications. Initialize stores the logo
 * flag, update message and UI color from the setup, and puts up a camera cover. Each download or
 * load event removes the experiences download screen before showing the next view. ShowCamera
 * clears the loading screen and the cover once tracking or the runtime is ready. OnGUI draws the
 * logo in a corner whenever the logo flag is set.
 */
using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
using UnityEngine;

public class NRUIOrchestrator : MonoBehaviour
{
	private const string FENTAREN_PREFAB_NAME = "LogoFentaRen";
	private const string CAMERACOVER_PREFAB_NAME = "CameraCover";
	private const string DOWNLOADEXPERIENCES_PREFAB_NAME = "DownloadExperiences";
	private const string DOWNLOADEXPERIENCES_NOLOGO_PREFAB_NAME = "DownloadExperiencesNoLogo";
	private const string DOWNLOADCONTENTS_PREFAB_NAME = "DownloadContents";
	private const string LOADCONTENTS_PREFAB_NAME = "LoadContents";
	private const string PREFAB_NAME_LOGO = "LogoFentaRen_texture";


	private GameObject fentarenLogo;
	private GameObject cameraCover;
	private GameObject downloadExperiencesUI;
	private GameObject downloadUI;
	private GameObject loadContentsUI;
	private string updateMessage;
	private Color uiColor;

	private bool showLogo;
	private Texture2D logoTexture;
	private Rect logoRectLandscape;
	private Rect logoRectPortrait;
	private Rect logoRectCurrent;

	/// <summary>
	/// Handlers attach in Start and detach in OnDestroy, so events raised on the bus before Start
	/// runs are not seen here.
	/// </summary>
	private void Start()
	{
		NREventBus.Instance.OnDownloadExperiencesStarted += DownloadExperiencesStarted;
		NREventBus.Instance.OnDownloadExperiencesEnded += DownloadExperiencesEnded;
		NREventBus.Instance.OnNewContentsDownloadAlertWithTotalSize += NewContentsDownloadAlert;
		NREventBus.Instance.OnDownloadStarted += DownloadStarted;
		NREventBus.Instance.OnLoadContentsStarted += LoadContentsStarted;
		NREventBus.Instance.OnTrackingIsActive += ShowCamera;
		NREventBus.Instance.OnRuntimeIsReady += ShowCamera;
	}

	private void OnDestroy()
	{
		NREventBus.Instance.OnDownloadExperiencesStarted -= DownloadExperiencesStarted;
		NREventBus.Instance.OnDownloadExperiencesEnded -= DownloadExperiencesEnded;
		NREventBus.Instance.OnNewContentsDownloadAlertWithTotalSize -= NewContentsDownloadAlert;
		NREventBus.Instance.OnDownloadStarted -= DownloadStarted;
		NREventBus.Instance.OnLoadContentsStarted -= LoadContentsStarted;
		NREventBus.Instance.OnTrackingIsActive -= ShowCamera;
		NREventBus.Instance.OnRuntimeIsReady -= ShowCamera;
	}

	private void OnGUI()
	{
		if (showLogo)
		{
			if (OrientationHelper.CurrentOrientation == OrientationHelper.Orientation.Portrait)
			{
				// At 1080 by 1920 in portrait, the logo box is 189 by 384 at x 891, y 1632.
				logoRectCurrent = new Rect(Screen.width * 0.825f, Screen.height * 0.85f, Screen.width * 0.175f, Screen.height * 0.2f);
			}
			else
			{
				// In landscape the rect width comes from screen height and its height from screen
				// width. At 1920 by 1080 this gives a 189 by 384 box at x 1392, y 972.
				logoRectCurrent = new Rect(Screen.width * 0.725f, Screen.height * 0.9f, Screen.height * 0.175f, Screen.width * 0.2f);
			}
			GUI.DrawTexture(logoRectCurrent, logoTexture, ScaleMode.ScaleToFit);
		}
	}

	public void Initialize(SetupModel setup)
	{
		showLogo = setup.ShowLogo;
		updateMessage = setup.UpdateMessage;
		// An empty primary color falls back to white; otherwise the hex string is converted.
		uiColor = string.IsNullOrEmpty(setup.UIConfiguration.PrimaryColor) ? Color.white : ColorsHelper.HexToColor(setup.UIConfiguration.PrimaryColor);
		if (setup.ShowLogo)
		{
			logoTexture = Resources.Load(PREFAB_NAME_LOGO) as Texture2D;
			showLogo = true;
		}
		// The cover is created here and stays until ShowCamera destroys it.
		cameraCover = Resources.Load(CAMERACOVER_PREFAB_NAME) as GameObject;
		cameraCover = (GameObject)Instantiate(cameraCover, Vector3.zero, Quaternion.identity);
	}

	private void DownloadExperiencesStarted()
	{
		// The prefab choice depends on the logo flag set in Initialize, so Initialize must run
		// before this event fires.
		if (showLogo)
		{
			downloadExperiencesUI = Resources.Load(DOWNLOADEXPERIENCES_PREFAB_NAME) as GameObject;
		}
		else
		{
			downloadExperiencesUI = Resources.Load(DOWNLOADEXPERIENCES_NOLOGO_PREFAB_NAME) as GameObject;
		}
		downloadExperiencesUI = (GameObject)Instantiate(downloadExperiencesUI, Vector3.zero, Quaternion.identity);
		downloadExperiencesUI.GetComponent<GUITextureController>().SetColor(uiColor);
		downloadExperiencesUI.GetComponent<GUITextureController>().FadeIn();
	}

	private void DownloadExperiencesEnded()
	{
		if (downloadExperiencesUI != null)
		{
			Destroy(downloadExperiencesUI);
		}
	}

	private void NewContentsDownloadAlert(int size)
	{
		// Removes the experiences download screen first so it does not stay under the dialogue.
		// The null check in DownloadExperiencesEnded makes a repeat call do nothing.
		DownloadExperiencesEnded();
		LansatoUIDownloadDialogue downloadDialogue = (LansatoUIDownloadDialogue)ComponentsHelper.AddComponent<LansatoUIDownloadDialogue>(gameObject);
		downloadDialogue.Initialize(size, updateMessage, uiColor);
	}

	private void DownloadStarted(int size)
	{
		DownloadExperiencesEnded();
		LansatoUIDownloadContents downloadContents = (LansatoUIDownloadContents)ComponentsHelper.AddComponent<LansatoUIDownloadContents>(gameObject);
		downloadContents.Initialize(size, uiColor);
	}

	private void LoadContentsStarted()
	{
		DownloadExperiencesEnded();
		loadContentsUI = Resources.Load(LOADCONTENTS_PREFAB_NAME) as GameObject;
		loadContentsUI = (GameObject)Instantiate(loadContentsUI, Vector3.zero, Quaternion.identity);
		loadContentsUI.GetComponent<GUITextureController>().SetColor(uiColor);
	}

	/// <summary>
	/// This handler is wired to both the tracking-active and runtime-ready events, so it can run
	/// more than once. The loading screen is destroyed only if it exists.
	/// </summary>
	private void ShowCamera()
	{
		if (loadContentsUI != null)
		{
			Destroy(loadContentsUI);
		}
		Destroy(cameraCover);
	}

}
