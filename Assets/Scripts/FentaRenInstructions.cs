/*
 * Shows a full-screen instructions image until the user taps anywhere, then leaves a small help
 * icon in the bottom-left corner that brings the instructions back. Awake picks the textures and
 * copies the skin and resolution type from NRGUISkinManager's static fields, so those must already
 * be set when it runs. OnGUI switches between the two views through isActive.
 */
using UnityEngine;

public class FentaRenInstructions : MonoBehaviour
{
	private Texture2D instructions;
	private Texture2D background;
	private Texture2D help;
	private GUISkin skin;
	private SystemLanguage language;
	private NRGUISkinManager.ResolutionType resolutionType;
	private bool isActive = true;

	private void Awake()
	{
		language = Application.systemLanguage;
		// Any system language other than Portuguese falls back to the English image.
		if (language == SystemLanguage.Portuguese)
		{
			instructions = Resources.Load("instructions_png_PT") as Texture2D;
		}
		else
		{
			instructions = Resources.Load("instructions_png_EN") as Texture2D;
		}
		background = Resources.Load("instructions_background") as Texture2D;
		help = Resources.Load("instructions_help") as Texture2D;
		resolutionType = NRGUISkinManager.resolutionType;
		skin = NRGUISkinManager.skin;
	}

	private void OnGUI()
	{
		if (isActive)
		{
			GUI.skin = skin;
			// A negative depth draws this GUI above OnGUI calls with a higher depth, so the
			// instructions cover the rest of the on-screen GUI.
			GUI.depth = -10;
			GUI.DrawTexture(new Rect(0f, 0f, (float)Screen.width, (float)Screen.height), background, ScaleMode.StretchToFill);
			GUI.DrawTexture(new Rect(0f, 0f, (float)Screen.width, (float)Screen.height), instructions, ScaleMode.ScaleToFit);
			// The button spans the whole screen and has no label, so a tap anywhere dismisses the
			// instructions.
			if (GUI.Button(new Rect(0f, 0f, (float)Screen.width, (float)Screen.height), string.Empty, skin.GetStyle(NRGUISkinManager.GUISKIN_STYLE_DIALOGUE_BUTTON)))
			{
				isActive = false;
			}
		}
		else
		{
			// The icon is a square sized from screen width. At width 1000 on HighRes it is 50 by
			// 50 at x 10, y height minus 60. LowRes doubles the size.
			if (resolutionType == NRGUISkinManager.ResolutionType.HighRes)
			{
				GUI.DrawTexture(new Rect(Screen.width * 0.01f, Screen.height - Screen.width * 0.06f, Screen.width * 0.05f, Screen.width * 0.05f), help, ScaleMode.ScaleToFit);

				if (GUI.Button(new Rect(Screen.width * 0.01f, Screen.height - Screen.width * 0.06f, Screen.width * 0.05f, Screen.width * 0.05f), " ", skin.GetStyle(NRGUISkinManager.GUISKIN_STYLE_DIALOGUE_BUTTON)))
				{
					isActive = true;
				}
			}
			else
			{
				GUI.DrawTexture(new Rect(Screen.width * 0.01f, Screen.height - Screen.width * 0.11f, Screen.width * 0.1f, Screen.width * 0.1f), help, ScaleMode.ScaleToFit);

				if (GUI.Button(new Rect(Screen.width * 0.01f, Screen.height - Screen.width * 0.11f, Screen.width * 0.1f, Screen.width * 0.1f), " ", skin.GetStyle(NRGUISkinManager.GUISKIN_STYLE_DIALOGUE_BUTTON)))
				{
					isActive = true;
				}
			}
		}
	}
}
