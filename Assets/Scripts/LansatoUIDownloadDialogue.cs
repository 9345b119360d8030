/*
 * Asks the user whether to download new content, showing a message and yes/no image buttons
 * through the immediate-mode GUI. The caller passes size, message and colour through Initialize.
 * Start caches the skin and resolution type and listens for dispose. A click raises an approval or
 * rejection event on the bus and then removes the component.
 */
using UnityEngine;

public class LansatoUIDownloadDialogue : MonoBehaviour
{
	Texture2D buttonNo;
	Texture2D buttonYes;
	GUISkin skin;
	string updateMessage;
	Color uiColor;
	NRGUISkinManager.ResolutionType resolutionType;

	public LansatoUIDownloadDialogue ()
	{
	}
	
	void Awake()
	{
		// These load in Awake, so the textures exist before the first OnGUI pass.
		buttonNo = Resources.Load("Initialization/download_button_no") as Texture2D;
		buttonYes = Resources.Load("Initialization/download_button_yes") as Texture2D;
	}
	
	void Start()
	{
		NREventBus.Instance.OnNRDispose += Unload;
		resolutionType = NRGUISkinManager.resolutionType;
		skin = NRGUISkinManager.skin;
	}
	
	void OnGUI()
	{
		GUI.color = uiColor;
		GUI.skin = skin;
		// High resolution uses a centred area 40% of screen width, starting at 30%, with buttons
		// at most 17.5% by 5% of the screen. Otherwise the area is 70% wide, starting at 15%, with
		// buttons at most 22.5% by 12.5%.
		if (resolutionType == NRGUISkinManager.ResolutionType.HighRes) {
			GUILayout.BeginArea (new Rect (Screen.width*0.3f, Screen.height*0.4f, Screen.width*0.4f, Screen.height*0.4f));
			GUILayout.BeginVertical(GUILayout.Width(Screen.width*0.4f), GUILayout.Height(Screen.height*0.2f));
			GUILayout.Label(updateMessage, skin.GetStyle("dialoguelabel"));
			GUILayout.BeginHorizontal(GUILayout.Width(Screen.width*0.4f), GUILayout.Height(Screen.height*0.1f));
			// The three flexible spaces centre both buttons with equal gaps around them.
			GUILayout.FlexibleSpace();
			if (GUILayout.Button (buttonYes, skin.GetStyle("dialoguebutton"), GUILayout.MaxWidth(Screen.width*0.175f), GUILayout.MaxHeight(Screen.height*0.05f))) {
				DownloadWasApproved (true);
			}
			GUILayout.FlexibleSpace();
			if (GUILayout.Button (buttonNo, skin.GetStyle("dialoguebutton"), GUILayout.MaxWidth(Screen.width*0.175f), GUILayout.MaxHeight(Screen.height*0.05f))) {
				DownloadWasApproved (false);
			}
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.EndVertical();
			
			GUILayout.EndArea ();
		} else {
			GUILayout.BeginArea (new Rect (Screen.width*0.15f, Screen.height*0.35f, Screen.width*0.7f, Screen.height*0.5f));
			GUILayout.BeginVertical(GUILayout.Width(Screen.width*0.7f), GUILayout.Height(Screen.height*0.25f));
			GUILayout.Label(updateMessage, skin.GetStyle("dialoguelabel"));
			GUILayout.BeginHorizontal(GUILayout.Width(Screen.width*0.7f), GUILayout.Height(Screen.height*0.25f));
			GUILayout.FlexibleSpace();
			if (GUILayout.Button (buttonYes, skin.GetStyle("dialoguebutton"), GUILayout.MaxWidth(Screen.width*0.225f), GUILayout.MaxHeight(Screen.height*0.125f))) {
				DownloadWasApproved (true);
			}
			GUILayout.FlexibleSpace();
			if (GUILayout.Button (buttonNo, skin.GetStyle("dialoguebutton"), GUILayout.MaxWidth(Screen.width*0.225f), GUILayout.MaxHeight(Screen.height*0.125f))) {
				DownloadWasApproved (false);
			}
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.EndVertical();
			
			GUILayout.EndArea ();
		}
	}
	
	void OnDestroy()
	{
		NREventBus.Instance.OnNRDispose -= Unload;
	}

	public void Initialize(int totalSize, string updateMessage, Color color)
	{
		// The fallback text has a {0} placeholder, and any supplied message is formatted with that
		// same single argument. A message using a higher index such as {1} makes string.Format
		// throw.
		if (updateMessage == null) updateMessage = "Update Available {0} MB. Do you want to download now?";
		// The size is rounded up to a whole megabyte count, so a converted 2.1 displays as 3.
		int dataSize = Mathf.CeilToInt(UnitConversionHelper.ConvertBytesToMegabytes(totalSize));
		this.updateMessage = string.Format(updateMessage, dataSize);
		uiColor = color;
	}

	private void DownloadWasApproved(bool response)
	{
		if (response) {
			NREventBus.Instance.RaiseNewContentsDownloadApproved();
		} else {
			NREventBus.Instance.RaiseNewContentsDownloadRejected();
		}
		// Destroy takes effect at the end of the frame, and OnDestroy then removes the dispose
		// handler.
		Unload ();
	}
	
	private void Unload()
	{
		Destroy (this);
	}
}
