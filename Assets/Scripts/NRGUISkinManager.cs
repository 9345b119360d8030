using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This class should be added to the main GUI panel of the current scene.  
/// It selects the GUI skin and scales its custom fonts to the screen.
/// </summary>
public class NRGUISkinManager : MonoBehaviour
{
	/// <summary>
	/// The GUISkin that will be applied to the background GUI
	/// </summary>
	public static GUISkin skin; //defines the skin the UI will use

	//== CUSTOM STYLES ==
	public const string GUISKIN_STYLE_DIALOGUE_LABEL = "dialoguelabel";
	public const string GUISKIN_STYLE_DIALOGUE_BUTTON = "dialoguebutton";
	public const string GUISKIN_STYLE_DOWNLOAD_LABEL = "downloadlabel";
	public const string GUISKIN_STYLE_INFO_LABEL = "infolabelbackground";
	//-----------------------------

	//== RESOLUTION TYPES FOR UI ==
	public enum ResolutionType
	{
		LowRes,
		HighRes
	}
	/// <summary>
	/// Set by Awake and read by other components, so it holds the value chosen by the most recently
	/// woken skin manager.
	/// </summary>
	public static ResolutionType resolutionType;
	//-----------------------------

	private Vector2 originalScreenResolution = new Vector2(320, 480);
	/// <summary>
	/// Keeps each custom style's original font size by style name, so OnDisable can restore it; a
	/// second style with the same name makes Add throw.
	/// </summary>
	private Dictionary<string, int> customStyles = new Dictionary<string, int>();

	private void Awake()
	{
		//First we select the skin depending on the current device
		resolutionType = ResolutionType.LowRes;
		// The threshold tests the screen's shorter side: width in portrait, height in landscape.
		if (OrientationHelper.CurrentOrientation == OrientationHelper.Orientation.Portrait) //Selector for portrait
		{
			if (Screen.width > 700)
			{
				resolutionType = ResolutionType.HighRes;
			}
		}
		else //Landscape mode
		{
			if (Screen.height > 700)
			{
				resolutionType = ResolutionType.HighRes;
			}
		}

		if (resolutionType == ResolutionType.LowRes)
		{
			skin = Resources.Load("Skins/skin_iphone") as GUISkin;
		}
		else
		{
			skin = Resources.Load("Skins/skin_ipad") as GUISkin;
		}

		//When we retrieve the custom fonts we need to update the font size to match current resolution
		foreach (GUIStyle style in skin.customStyles)
		{
			// The original size is stored before scaling, so it is the base for the scaled size
			// here and for the restore in OnDisable.
			customStyles.Add(style.name, style.fontSize);
			if (Screen.width > Screen.height) // Landscape, we scale font using screen width against the original height
			{
				// Landscape scales by width over the reference height of 480, so a 960 wide screen
				// doubles a size of 12 to 24.
				style.fontSize = Mathf.RoundToInt(Screen.width * customStyles[style.name] / originalScreenResolution.y);
			}
			else //Portrait, we scale font using screen width
			{
				// Portrait scales by width over the reference width of 320, so a 640 wide screen
				// doubles a size of 12 to 24.
				style.fontSize = Mathf.RoundToInt(Screen.width * customStyles[style.name] / originalScreenResolution.x);
			}
		}
	}

	private void OnDisable()
	{
		if (skin != null && skin.customStyles != null && skin.customStyles.Length > 0)
		{
			foreach (GUIStyle style in skin.customStyles) //then we restore all custom styles to their original font sizes
			{
				// The skin is a shared loaded asset, so its sizes are put back here or they would
				// stay scaled after this component is disabled.
				style.fontSize = customStyles[style.name];
			}
		}
	}
}
