/*
 * Draws an immediate-mode GUI overlay for an AR-style app and turns raw touches into scene input
 * events, sharing a singleton NREventBus with the rest of the program. Event-bus handlers
 * registered in Start only set flags, textures and the initialization state, and OnGUI reads those
 * fields every GUI pass to draw the logos, the Next and UD buttons with an optional mask, the info
 * button and label, the skin chooser list, the menu and the progress graphics. OnGUI also stores
 * each element's rectangle, and Update uses them through IsUsingGUI to decide once per gesture
 * whether the touch belongs to the GUI or the scene. Scene touches are raycast and forwarded as
 * input, rotation or pinch events. Initialize must run first: showUI stays false until it is
 * called, and SetShowLogo and LoadContentsStarted read the stored setup.
 */
using Cyrinor.FentaRen.FentaRen.LorvaLio;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System;

public class LansatoUIOrchestrator : MonoBehaviour
{
    /// <summary>
    /// Every subscription made here has a matching removal in OnDestroy; ShowCamera is attached to
    /// two events so either one ends the progress display.
    /// </summary>
    void Start()
    {
        NREventBus.Instance.OnDownloadExperiencesStarted += DownloadExperiencesStarted;
        NREventBus.Instance.OnDownloadExperiencesEnded += DownloadExperiencesEnded;
        NREventBus.Instance.OnNewContentsDownloadAlertWithTotalSize += NewContentsDownloadAlert;
        NREventBus.Instance.OnDownloadStarted += DownloadStarted;
        NREventBus.Instance.OnLoadContentsStarted += LoadContentsStarted;
        NREventBus.Instance.OnTrackingIsActive += ShowCamera;
        NREventBus.Instance.OnRuntimeIsReady += ShowCamera;

        NREventBus.Instance.OnShowLogos += SetShowLogo;
        NREventBus.Instance.OnShowButtonNext += ShowButtonNext;
        NREventBus.Instance.OnHideButtonNext += HideButtonNext;
        NREventBus.Instance.OnShowUDButton += HandleNREventBusInstanceOnShowUDButton;
        NREventBus.Instance.OnHideUDButton += HandleNREventBusInstanceOnHideUDButton;
        
        NREventBus.Instance.OnShowButtonReset += ShowButtonReset;
        NREventBus.Instance.OnHideButtonReset += HideButtonReset;
        NREventBus.Instance.OnShowSkinChooser += ShowSkinChooser;
        NREventBus.Instance.OnHideSkinChooser += HideSkinChooser;
        NREventBus.Instance.OnButtonResetPressed += Reset;
        

        NREventBus.Instance.OnNRDispose += Dispose;
        NREventBus.Instance.OnToggleUI += HandleNREventBusInstanceOnToggleUI;
        NREventBus.Instance.OnToggleMask += ToggleMask;
        
        NREventBus.Instance.OnShowButtonInfo += HandleNREventBusInstanceOnShowButtonInfo;
    }

    /// <summary>
    /// The bus is a long-lived singleton, so handlers are detached here to stop it from calling
    /// into this component after it is destroyed.
    /// </summary>
    void OnDestroy()
    {
        NREventBus.Instance.OnDownloadExperiencesStarted -= DownloadExperiencesStarted;
        NREventBus.Instance.OnDownloadExperiencesEnded -= DownloadExperiencesEnded;
        NREventBus.Instance.OnNewContentsDownloadAlertWithTotalSize -= NewContentsDownloadAlert;
        NREventBus.Instance.OnDownloadStarted -= DownloadStarted;
        NREventBus.Instance.OnLoadContentsStarted -= LoadContentsStarted;
        NREventBus.Instance.OnTrackingIsActive -= ShowCamera;
        NREventBus.Instance.OnRuntimeIsReady -= ShowCamera;

        NREventBus.Instance.OnShowLogos -= SetShowLogo;
        NREventBus.Instance.OnShowButtonNext -= ShowButtonNext;
        NREventBus.Instance.OnHideButtonNext -= HideButtonNext;
        NREventBus.Instance.OnShowUDButton -= HandleNREventBusInstanceOnShowUDButton;
        NREventBus.Instance.OnHideUDButton -= HandleNREventBusInstanceOnHideUDButton;

        NREventBus.Instance.OnShowButtonReset -= ShowButtonReset;
        NREventBus.Instance.OnHideButtonReset -= HideButtonReset;
        NREventBus.Instance.OnShowSkinChooser -= ShowSkinChooser;
        NREventBus.Instance.OnHideSkinChooser -= HideSkinChooser;
        NREventBus.Instance.OnButtonResetPressed -= Reset;

        NREventBus.Instance.OnNRDispose -= Dispose;
        NREventBus.Instance.OnToggleUI -= HandleNREventBusInstanceOnToggleUI;
        NREventBus.Instance.OnToggleMask -= ToggleMask;

        NREventBus.Instance.OnShowButtonInfo -= HandleNREventBusInstanceOnShowButtonInfo;
    }

    /// <summary>
    /// Loading any scene other than index 0 jumps straight to Runtime, so no initialization graphic
    /// is drawn there.
    /// </summary>
    void OnLevelWasLoaded(int level)
    {
        if (level != 0)
        {
            initializationState = InitializationState.Runtime;
        }
    }

    

    /// <summary>
    /// Writes every file name under the path to the debug log, then every folder name.
    /// </summary>
    void Log(string path)
    {
        List<string> allfilenames = FileSystemHelper.GetAllFilenamesOnThisFolder(path);
        for(int i=0; i<allfilenames.Count; i++)
        {
            DebugHelper.Log("File: "+allfilenames[i]);
        }

        List<string> allfolders = FileSystemHelper.GetAllFoldersUnderPath(path);
        for(int i=0; i<allfolders.Count; i++)
        {
            DebugHelper.Log("Folder: "+allfolders[i]);
        }
    }

    /// <summary>
    /// Stores the setup and derives from it the update message, both UI colours and the client logo
    /// location, then loads the GUI textures from Resources.
    /// </summary>
    public void Initialize(SetupModel setup)
    {
        this.setup = setup;

        if (!string.IsNullOrEmpty(setup.UpdateMessage))
        {
            updateMessage = setup.UpdateMessage;
        }
        else
        {
            updateMessage = "Update Available {0} MB. Do you want to download now?";
        }

        // Without a configured primary colour the buttons and progress graphics are tinted white.
        if (!string.IsNullOrEmpty(setup.UIConfiguration.PrimaryColor))
        {
            uiColorPrimary = ColorsHelper.HexToColor(setup.UIConfiguration.PrimaryColor);
        }
        else
        {
            uiColorPrimary = Color.white;
        }

        // The camera background is only changed when a background colour is configured; otherwise
        // the secondary tint falls back to black and the camera keeps its own colour.
        if (!string.IsNullOrEmpty(setup.UIConfiguration.BackgroundColor))
        {
            uiColorSecundary = ColorsHelper.HexToColor(setup.UIConfiguration.BackgroundColor);
            Camera.main.backgroundColor = uiColorSecundary;
        }
        else
        {
            uiColorSecundary = Color.black;
        }

        if (!string.IsNullOrEmpty(setup.Logo))
        {
            // Backslashes are stripped from setup.Logo itself, for example "img\/logo.png" becomes
            // "img/logo.png".
            setup.Logo = setup.Logo.Replace("\\", string.Empty);

            if (setup.Logo.StartsWith("http"))
            {
                logoClientPath = setup.Logo;
            }
            else
            {
                logoClientPath = "jar:file://" + Application.dataPath + "!/assets/" + setup.Logo;
            }

            DebugHelper.Log("Client Logo Path: " + logoClientPath);

            if (!string.IsNullOrEmpty(logoClientPath))
            {
                // The logo arrives asynchronously; until the coroutine sets logoClientImage, OnGUI
                // skips the left logo.
                StartCoroutine(LoadClientLogo(logoClientPath));
            }
            else
            {
                DebugHelper.LogWarning("No Client Logo Path");
            }
        }
        else
        {
            DebugHelper.LogWarning("No Client Logo Defined");
        }
        

        // Resources.Load returns null for a missing asset, and the "as" cast yields null for a
        // non-texture, so any of these fields can stay null.
        infolabelTexture = Resources.Load("ButtonInfo/info_label_texture") as Texture2D;
        buttonInfoTexture = Resources.Load("ButtonInfo/info_button_texture") as Texture2D;


        Texture2D menuBackgroundImage = Resources.Load("Menu/box_background") as Texture2D;
        skinChooserTop = Resources.Load("SkinChooser/area_top") as Texture2D;
        skinChooserMiddle = Resources.Load("SkinChooser/area_middle") as Texture2D;
        skinChooserBottom = Resources.Load("SkinChooser/area_bottom") as Texture2D;
        skinChooserItem = Resources.Load("SkinChooser/item") as Texture2D;


        menuOpenBackgroundImage = Resources.Load("Menu/open_background") as Texture2D;
        menuOpenButtonsImage = Resources.Load("Menu/open_buttons") as Texture2D;
        menuButtonImage = Resources.Load("Menu/button") as Texture2D;
        menuButtonImageBackground = Resources.Load("Menu/button_background") as Texture2D;
        menuOpenBackgroundImageBlack = Resources.Load("Menu/open_background_black") as Texture2D;

        // Init Menu
        showMenuButton = true;
        // showUI gates all of OnGUI, so nothing is drawn before this point.
        showUI = true;
    }

    /// <summary>
    /// Required always enables the fenta logo, Optional follows setup.ShowLogo, and any other value
    /// keeps the previous choice; showLogos is set in every case, which also enables the client
    /// logo.
    /// </summary>
    public void SetShowLogo(LogoType logoType)
    {
        if (logoType == LogoType.Required)
        {
            showNRLogo = true;
        }
        else if (logoType == LogoType.Optional)
        {
            showNRLogo = setup.ShowLogo;
        }

        if (showNRLogo)
        {
            logoNRImage = Resources.Load("Initialization/fentaren") as Texture2D;
        }

        showLogos = true;
    }

    /// <summary>
    /// Sizes are recomputed on every GUI pass from the screen's long side. For a 1080x1920 portrait
    /// screen: element offset 48, logo offset 19.2, button area 960, logos 576x192.
    /// </summary>
    void OnGUI()
    {
        if (showUI)
        {
            GUI.skin = NRGUISkinManager.skin;

            if (OrientationHelper.CurrentOrientation == OrientationHelper.Orientation.Portrait)
            {
                offsetGUIElements = Screen.height*GUI_ELEMENTS_OFFSET;
                offsetLogos = Screen.height * LOGOS_OFFSET;
                // Screen.height and Screen.width are ints, so this halving truncates, for example
                // 1081 becomes 540.
                buttonsAreaSize = Screen.height / 2;
                logoWidth = Screen.height*LOGOS_WIDTH;
                logoHeight = Screen.height*LOGOS_HEIGHT;
            }
            else
            {
                offsetGUIElements = Screen.width * GUI_ELEMENTS_OFFSET;
                offsetLogos = Screen.width * LOGOS_OFFSET;
                buttonsAreaSize = Screen.width / 2;
                logoWidth = Screen.width* LOGOS_WIDTH;
                logoHeight = Screen.width* LOGOS_HEIGHT;
            }

            // The button area minus two margins is split by numberOfButtons: (960 - 96) / 3 = 288
            // pixels per square button in the portrait example.
            buttonsSize = (buttonsAreaSize - (offsetGUIElements * 2)) / numberOfButtons;
            
            if (showLogos)
            {
                if (showNRLogo && logoNRImage != null)
                {
                    // The fenta logo sits in the bottom-right corner and the client logo in the
                    // bottom-left, both inset by offsetLogos.
                    GUI.Box(new Rect(Screen.width - (offsetLogos + logoWidth), Screen.height - (offsetLogos + logoHeight), logoWidth, logoHeight), logoNRImage, GUI.skin.GetStyle("logoRight"));
                }
                if (logoClientPath != null && logoClientImage != null)
                {
                    GUI.Box(new Rect(offsetLogos, Screen.height - (offsetLogos + logoHeight), logoWidth, logoHeight), logoClientImage, GUI.skin.GetStyle("logoLeft"));
                }
            }

            // In portrait the Next button sits at the right edge, centred vertically; in landscape
            // it sits bottom-centre. Its rect is kept for hit testing in IsUsingGUI.
            if (showButtonNext)
            {
                if (OrientationHelper.CurrentOrientation == OrientationHelper.Orientation.Portrait)
                {
                    buttonNextRect = new Rect(Screen.width - (buttonsSize + offsetGUIElements), (Screen.height / 2) - (buttonsSize / 2), buttonsSize, buttonsSize);
                }
                else
                {
                    buttonNextRect = new Rect((Screen.width / 2) - (buttonsSize / 2), Screen.height - (buttonsSize + offsetGUIElements), buttonsSize, buttonsSize);
                }

                
                // The background plate is drawn in the secondary colour first, then the button
                // texture is tinted with the primary colour on top.
                GUI.color = uiColorSecundary;
                GUI.DrawTexture(buttonNextRect, menuButtonImageBackground);
                
                GUI.color = uiColorPrimary;
                
                // Clicks are ignored while the menu is open; hiding the button before raising the
                // event means one press gives one click event per show.
                if (GUI.Button(buttonNextRect, buttonNextTexture))
                {
                    if (!showMenu)
                    {
                        showButtonNext = false;
                        NREventBus.Instance.RaiseButtonNextOnClick();
                    }
                }
                
            }

            // The UD button uses the same position as the Next button, so if both are shown they
            // overlap.
            if (showUDButton)
            {
                if (OrientationHelper.CurrentOrientation == OrientationHelper.Orientation.Portrait)
                {
                    buttonUDRect = new Rect(Screen.width - (buttonsSize + offsetGUIElements), (Screen.height / 2) - (buttonsSize / 2), buttonsSize, buttonsSize);
                }
                else
                {
                    buttonUDRect = new Rect((Screen.width / 2) - (buttonsSize / 2), Screen.height - (buttonsSize + offsetGUIElements), buttonsSize, buttonsSize);
                }

                GUI.color = uiColorSecundary;
                GUI.DrawTexture(buttonUDRect, menuButtonImageBackground);

                // A white tint keeps the UD texture's own colours, unlike the other buttons.
                GUI.color = Color.white;

                if (GUI.Button(buttonUDRect, buttonUDtexture))
                {
                    if (!showMenu)
                    {
                        NREventBus.Instance.RaiseUDButtonPressed();
                    }
                }

                // The mask is drawn centred on the screen at the size AdaptMaskToScreen computed,
                // and only while the UD button is shown.
                if (maskTexture != null) {

                    GUI.DrawTexture(new Rect(Screen.width / 2 - maskWidth / 2, Screen.height / 2 - maskHeight / 2, maskWidth, maskHeight), maskTexture);
                }
            }

            if (showButtonInfo)
            {
                // Stacked above the client logo at the left edge: in the portrait example y = 1920
                // - (19.2 + 192 + 48 + 288) = 1372.8.
                buttonInfoRect = new Rect(offsetGUIElements, Screen.height - (offsetLogos + logoHeight + offsetGUIElements + buttonsSize), buttonsSize, buttonsSize);

                GUI.color = uiColorSecundary;
                GUI.DrawTexture(buttonInfoRect, menuButtonImageBackground);

                GUI.color = uiColorPrimary;
                
                if (GUI.Button(buttonInfoRect, buttonInfoTexture))
                {
                    showInfoLabel = !showInfoLabel;
                }
            }

            // The label needs visible-toggle, text and a shown info button. In portrait it fills
            // the space right of the info button with margins on both sides; in landscape it spans
            // the full width, higher up.
            if (showInfoLabel && !string.IsNullOrEmpty(infoLabelText) && showButtonInfo)
            {
                if (OrientationHelper.CurrentOrientation == OrientationHelper.Orientation.Portrait)
                {
                    infoLabelRect = new Rect(offsetGUIElements * 2 + buttonsSize, Screen.height - (offsetLogos + logoHeight + offsetGUIElements + buttonsSize * 2), Screen.width - (offsetGUIElements * 4 + buttonsSize * 2), buttonsSize * 2);
                }
                else
                {
                    infoLabelRect = new Rect(0, Screen.height - (offsetLogos + logoHeight + offsetGUIElements * 2 + buttonsSize * 3), Screen.width, buttonsSize * 2);
                }

                GUI.color = Color.white;
                GUI.DrawTexture(infoLabelRect, infolabelTexture);

                GUI.color = uiColorSecundary;

                GUIStyle style = "infolabelbackground";

                GUI.Label(new Rect(infoLabelRect.xMin + offsetGUIElements, infoLabelRect.yMin + offsetGUIElements, infoLabelRect.width - offsetGUIElements, infoLabelRect.height - offsetGUIElements), infoLabelText);
                                
            }
            

            GUI.color = uiColorPrimary;
            // Only DownloadExperiences and LoadContents draw a graphic here, centred in the middle
            // 20% of each axis and cropped to fill that box; the other states draw nothing in this
            // switch.
            switch (initializationState)
            {
                case InitializationState.Setup:
                    break;
                case InitializationState.DownloadExperiences:
                    GUI.DrawTexture(new Rect(Screen.width * 0.4f, Screen.height * 0.4f, Screen.width * 0.2f, Screen.height * 0.2f), downloadExperiencesUI, ScaleMode.ScaleAndCrop);
                    break;

                case InitializationState.DownloadContents:
                    break;

                case InitializationState.LoadContents:
                    GUI.DrawTexture(new Rect(Screen.width*0.4f, Screen.height*0.4f, Screen.width*0.2f, Screen.height*0.2f), loadContentsUI, ScaleMode.ScaleAndCrop);
                    break;

                case InitializationState.Runtime:
                    break;
            }
            GUI.color = Color.white;

            // The chooser is a strip one button wide along the left edge. Its top is buttonsSize +
            // 3 offsets down, and its height is Screen.height - 2*buttonsSize - 8 offsets: 1920 -
            // 576 - 384 = 960 in the portrait example.
            if(showSkinChooser)
            {
                float buttonNextY = Screen.height - (buttonsSize + offsetGUIElements * 2) - (buttonsSize + offsetGUIElements * 2);
                buttonNextY -= offsetGUIElements * 4;

                skinChooserRect = new Rect(offsetGUIElements, buttonsSize + offsetGUIElements * 2 + offsetGUIElements, buttonsSize, (buttonNextY));

                float skinChooserHeight = skinChooserTextures.Count * buttonsSize;

                GUI.color = uiColorSecundary;
                
                // The top and bottom caps are half a button tall and drawn just above and below
                // the strip; the tiled middle starts half a button in and ends at the strip's
                // bottom edge.
                skinChooserBackgroundRect = new Rect(skinChooserRect.xMin, skinChooserRect.yMin + buttonsSize / 2, skinChooserRect.width, skinChooserRect.height - buttonsSize / 2);
                skinChooserTopRect = new Rect(skinChooserRect.xMin, skinChooserRect.yMin, buttonsSize, buttonsSize / 2);
                GUI.Box(skinChooserTopRect, skinChooserTop);
                GUI.DrawTexture(skinChooserBackgroundRect, skinChooserMiddle);
                skinChooserBottomRect = new Rect(skinChooserRect.xMin, skinChooserRect.yMax, buttonsSize, buttonsSize / 2);
                GUI.Box(skinChooserBottomRect, skinChooserBottom);
                // No scrollbars are drawn; skinChooserVector is moved by the touch drag in Update
                // and fed back in here.
                skinChooserVector = GUI.BeginScrollView(skinChooserBackgroundRect, skinChooserVector, new Rect(0, 0, buttonsSize, skinChooserHeight), false, false);

                for (int i = 0; i < skinChooserTextures.Count; i++)
                {
                    GUI.color = uiColorPrimary;
                    GUI.Box(new Rect(0, buttonsSize * i, buttonsSize, buttonsSize), skinChooserItem, NRGUISkinManager.skin.GetStyle("skinchooseritems"));

                    GUI.color = Color.white;

                    if (GUI.Button(new Rect(0, buttonsSize * i, buttonsSize, buttonsSize), skinChooserTextures[i]))
                    {
                        if (!showMenu)
                        {
                            // A press ends as a selection only if the finger did not drag the
                            // list, so scrolling does not pick a skin.
                            if (!skinChooserHasMoved)
                            {
                                NREventBus.Instance.RaiseSkinSelected(i);
                            }
                        }
                    }
                }

                GUI.EndScrollView();
            }

            // An open menu dims the whole screen, then draws a centred square of buttonsAreaSize
            // tinted in both colours.
            if (showMenu)
            {
                GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), menuOpenBackgroundImageBlack);

                menuAreaRect = new Rect(Screen.width / 2 - buttonsAreaSize / 2, Screen.height / 2 - buttonsAreaSize / 2, buttonsAreaSize, buttonsAreaSize);

                GUI.color = uiColorSecundary;
                GUI.DrawTexture(menuAreaRect, menuOpenBackgroundImage);

                GUI.color = uiColorPrimary;
                GUI.DrawTexture(menuAreaRect, menuOpenButtonsImage);

                GUILayout.BeginArea(menuAreaRect);

                GUILayout.BeginHorizontal();

                GUILayout.FlexibleSpace();

                // The layout buttons have empty labels, so they act as invisible hit areas over
                // the open_buttons image. This top-row button is pushed right by the flexible
                // space and closes the menu, releasing the GUI capture.
                if (GUILayout.Button(string.Empty, GUILayout.Width(buttonsSize), GUILayout.Height(buttonsSize)))
                {
                    showMenu = false;
                    isUsingGUI = false;
                }

                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();

                GUILayout.FlexibleSpace();

                // The middle row spreads two buttons evenly with flexible spaces; each raises its
                // event and closes the menu.
                if (GUILayout.Button(string.Empty, GUILayout.Width(buttonsSize), GUILayout.Height(buttonsSize)))
                {
                    NREventBus.Instance.RaiseShowTutorial();
                    showMenu = false;
                }

                GUILayout.FlexibleSpace();

                if (GUILayout.Button(string.Empty, GUILayout.Width(buttonsSize), GUILayout.Height(buttonsSize)))
                {
                    NREventBus.Instance.RaiseButtonResetPressed();
                    showMenu = false;
                }

                GUILayout.FlexibleSpace();

                GUILayout.EndHorizontal();

                GUILayout.BeginHorizontal();

                GUILayout.FlexibleSpace();

                // The bottom row's single button is centred between two flexible spaces.
                if (GUILayout.Button(string.Empty, GUILayout.Width(buttonsSize), GUILayout.Height(buttonsSize)))
                {
                    NREventBus.Instance.RaiseRuntimeEnded();
                    showMenu = false;
                }

                GUILayout.FlexibleSpace();

                GUILayout.EndHorizontal();

                GUILayout.EndArea();

            }
            else
            {
                if(showMenuButton)
                {
                    
                        // The menu button sits in the top-right corner, one offset from both
                        // edges.
                        menuButtonRect = new Rect(Screen.width - (buttonsSize + offsetGUIElements), offsetGUIElements, buttonsSize, buttonsSize);

                        GUI.color = uiColorSecundary;
                        GUI.DrawTexture(menuButtonRect, menuButtonImageBackground);

                        GUI.color = uiColorPrimary;

                        if (GUI.Button(menuButtonRect, menuButtonImage))
                        {
                            // isUsingGUI follows the menu state so touches stay with the GUI while
                            // the menu is open.
                            showMenu = !showMenu;
                            isUsingGUI = showMenu;
                        }
                }
            }
        }
    }

    /// <summary>
    /// Hit-tests the rectangles of the visible elements from the last drawn frame.
    /// </summary>
    bool IsUsingGUI(Vector2 screenPosition)
    {
        // The rects come from the last OnGUI pass; before the first draw they are all zero-sized,
        // so nothing matches.
        bool isUsingGUIok = false;

        // GUI rectangles measure y from the top, while touch positions measure y from the bottom.
        screenPosition.y = Screen.height - screenPosition.y;

        if(showButtonNext && buttonNextRect.Contains(screenPosition))
        {
            isUsingGUIok = true;
        }

        if(showUDButton && buttonUDRect.Contains(screenPosition))
        {
            isUsingGUIok = true;
        }

        if(showButtonInfo && buttonInfoRect.Contains(screenPosition))
        {
            isUsingGUIok = true;
        }

        if(showSkinChooser && skinChooserBackgroundRect.Contains(screenPosition))
        {
            isUsingGUIok = true;
        }

        if(showSkinChooser && skinChooserTopRect.Contains(screenPosition))
        {
            isUsingGUIok = true;
        }

        if(showSkinChooser && skinChooserBottomRect.Contains(screenPosition))
        {
            isUsingGUIok = true;
        }

        // While the menu is open only the centred menu square counts, not the dimmed area around
        // it; while it is closed the menu button's rect is tested.
        if(showMenu)
        {
            if(menuAreaRect.Contains(screenPosition))
            {
                isUsingGUIok = true;
            }
        }
        else
        {
            if(menuButtonRect.Contains(screenPosition))
            {
                isUsingGUIok = true;
            }
        }

        return isUsingGUIok;
    }

    /// <summary>
    /// On resume the GUI capture flag is cleared so a gesture cut off by the pause does not keep
    /// later touches on the GUI.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        if(!pauseStatus)
        {
            isUsingGUI = false;
        }
    }

    

    /// <summary>
    /// Whether a gesture belongs to the GUI is decided once, in its first touch frame, and kept
    /// until every finger lifts. Scene events start from the following frame.
    /// </summary>
    void Update()
    {

        // Three or more touches match neither branch below, so no events are raised and the
        // gesture state is left as it is.
        if (Input.touchCount > 0)
        {
            if (Input.touchCount == 1)
            {

                // The start position is what hasMoved is measured against.
                if (Input.touches[0].phase == TouchPhase.Began)
                {
                    lastPositionVector = Input.touches[0].position;
                }

                // First frame of a single-finger gesture: only classify it, raise nothing.
                if (!inputHastStarted)
                {
                    inputHastStarted = true;

                    if (IsUsingGUI(Input.touches[0].position))
                    {
                        isUsingGUI = true;
                    }
                    else
                    {
                        isUsingGUI = false;
                    }
                }
                else
                {
                    if (isUsingGUI)
                    {
                        // Touch y is flipped to GUI space before testing the strip. Drag is
                        // applied in raw touch space: moving the finger up from y=500 to y=530
                        // adds 30 to the scroll offset.
                        if(!showMenu && skinChooserRect.Contains(new Vector2(Input.touches[0].position.x, Screen.height - Input.touches[0].position.y)))
                        {
                            // Vector2.zero marks no previous drag sample for this gesture.
                            if (skinChooserLastPosition == Vector2.zero)
                            {
                                skinChooserLastPosition = Input.touches[0].position;
                            }

                            // A move of more than 2 pixels between two frames marks the gesture as
                            // a drag, which then blocks skin selection.
                            if (Mathf.Abs(Input.touches[0].position.y - skinChooserLastPosition.y) > 2f)
                            {
                                skinChooserHasMoved = true;
                            }



                            skinChooserVector.y += Input.touches[0].position.y - skinChooserLastPosition.y;

                            skinChooserLastPosition = Input.touches[0].position;
                        }
                    }
                    else
                    {
                        // A scene gesture clears the two-finger baseline and the chooser drag
                        // state so they start fresh next time.
                        lastPositionVectorDouble = Vector2.zero;
                        skinChooserHasMoved = false;
                        skinChooserLastPosition = Vector2.zero;

                        ray = Camera.main.ScreenPointToRay(Input.touches[0].position);

                        // The first raycast uses the activated layer mask; its hit is what InputUp
                        // reports.
                        Physics.Raycast(ray, out hit, Camera.main.farClipPlane, layerMaskActivated);

                        // Once the finger strays more than 25 pixels from where it began, hasMoved
                        // stays true until the gesture ends.
                        if (Vector2.Distance(lastPositionVector, Input.touches[0].position) > 25)
                        {
                            hasMoved = true;
                        }

                        if (Input.touches[0].phase == TouchPhase.Ended || Input.touches[0].phase == TouchPhase.Canceled)
                        {
                            NREventBus.Instance.RaiseInputUp(Input.touches[0].position, hit, hasMoved);
                        }
                        
                        
                        // The second raycast overwrites hit with the movable-layer result, which
                        // the reset and move events below receive.
                        Physics.Raycast(ray, out hit, Camera.main.farClipPlane, layerMaskMovable);

                        // firstTouchId is -1 after a release or a two-finger frame, so each new
                        // single-finger gesture raises ResetSingleInput once before its first
                        // move.
                        if (firstTouchId != Input.touches[0].fingerId)
                        {
                            NREventBus.Instance.RaiseResetSingleInput(Input.touches[0].position, hit);
                            
                            firstTouchId = Input.touches[0].fingerId;
                        }



                        // InputMoved is raised every frame of a scene gesture, including the frame
                        // the finger lifts.
                        NREventBus.Instance.RaiseInputMoved(Input.touches[0].position, hit);
                        
                    }
                }
            }

            // A second finger resets all single-touch tracking. If the gesture already began with
            // one finger, its earlier classification is kept; otherwise a hit by either finger
            // sends it to the GUI.
            if (Input.touchCount == 2)
            {
                firstTouchId = -1;
                lastPositionVector = Vector2.zero;
                skinChooserHasMoved = false;
                skinChooserLastPosition = Vector2.zero;
                hasMoved = false;
                if (!inputHastStarted)
                {
                    inputHastStarted = true;

                    if (IsUsingGUI(Input.touches[0].position) || IsUsingGUI(Input.touches[1].position))
                    {
                        isUsingGUI = true;
                    }
                    else
                    {
                        isUsingGUI = false;
                    }
                }
                else
                {

                    if (!isUsingGUI)
                    {

                        // The first two-finger frame only sets the baseline, so it reports a
                        // rotation of 0 and a pinch of 100.
                        if (lastPositionVectorDouble == Vector2.zero)
                        {
                            lastPositionVectorDouble = Input.touches[1].position - Input.touches[0].position;
                        }

                        Vector2 actualPositionVector = Input.touches[1].position - Input.touches[0].position;

                        // Vector2.Angle is unsigned (0 to 180), so the sign comes from the cross
                        // product's z. For last=(1,0) and current=(0,-1), z = +1, meaning the
                        // finger pair turned clockwise on screen.
                        float angle = Vector2.Angle(actualPositionVector, lastPositionVectorDouble);

                        Vector3 cross = Vector3.Cross(actualPositionVector, lastPositionVectorDouble);

                        NREventBus.Instance.RaiseRotationDetected(angle, cross);

                        // Pinch is the current finger spacing as a percentage of the previous
                        // frame's: 200 px apart, then 220 px, gives 110.
                        float pinchAmount = actualPositionVector.magnitude * 100f / lastPositionVectorDouble.magnitude;

                        NREventBus.Instance.RaisePinchDetected(pinchAmount);

                        lastPositionVectorDouble = actualPositionVector;
                    }
                }

            }

        }
        else
        {
            // With no fingers down, everything resets so the next touch starts a fresh gesture.
            firstTouchId = -1;
            lastPositionVector = Vector2.zero;
            lastPositionVectorDouble = Vector2.zero;
            skinChooserHasMoved = false;
            skinChooserLastPosition = Vector2.zero;
            inputHastStarted = false;
            isUsingGUI = false;
            hasMoved = false;
        }
    }

    /// <summary>
    /// Loading the graphic before changing state gives OnGUI a texture to draw as soon as the state
    /// switches.
    /// </summary>
    void DownloadExperiencesStarted()
    {
        downloadExperiencesUI = Resources.Load("Initialization/downloadexperiences_nologo") as Texture2D;

        initializationState = InitializationState.DownloadExperiences;
    }
    void DownloadExperiencesEnded()
    {
    }

    void NewContentsDownloadAlert(int size)
    {
        initializationState = InitializationState.DownloadContents;

		// The download prompt is a separate component on this GameObject, given the size, message
		// and primary colour.
		LansatoUIDownloadDialogue downloadDialogue = (LansatoUIDownloadDialogue)ComponentsHelper.AddComponent<LansatoUIDownloadDialogue>(this.gameObject);
        downloadDialogue.Initialize(size, updateMessage, uiColorPrimary);
    }

    void DownloadStarted(int size)
    {
        initializationState = InitializationState.DownloadContents;

		// Download progress is likewise handled by a component added here, so OnGUI draws nothing
		// for DownloadContents.
		LansatoUIDownloadContents downloadContents = (LansatoUIDownloadContents)ComponentsHelper.AddComponent<LansatoUIDownloadContents>(this.gameObject);
        downloadContents.Initialize(size, uiColorPrimary);
    }

    void LoadContentsStarted()
    {
        // In Preload mode the content-loading graphic is skipped and the state stays as it
        // was.
        if (setup.DownloadMode != DownloadModeType.Preload)
        {
            loadContentsUI = Resources.Load("Initialization/loadcontents") as Texture2D;

            initializationState = InitializationState.LoadContents;
        }
    }

    /// <summary>
    /// Runtime draws no progress graphic, which removes any loading image from the screen.
    /// </summary>
    void ShowCamera()
    {
        initializationState = InitializationState.Runtime;
    }

    void ShowButtonNext(ExperienceStepType experienceStepType, Guid stepId)
    {
        // Several step types share one icon; any unlisted type gets the generic next icon.
        switch(experienceStepType)
        {
            case (ExperienceStepType.Obj3D):
            case (ExperienceStepType.Bundle):
            case (ExperienceStepType.CydaVel):
                buttonNextTexture = Resources.Load("ButtonNext/3d") as Texture2D;
                break;
            
            case (ExperienceStepType.Gallery):
                buttonNextTexture = Resources.Load("ButtonNext/gallery") as Texture2D;
                break;
            
            case (ExperienceStepType.Image):
                buttonNextTexture = Resources.Load("ButtonNext/image") as Texture2D;
                break;
            
            case(ExperienceStepType.Url):
            case(ExperienceStepType.WebLocal):
                buttonNextTexture = Resources.Load("ButtonNext/web") as Texture2D;
                break;
            
            case (ExperienceStepType.Youtube):
                buttonNextTexture = Resources.Load("ButtonNext/youtube") as Texture2D;
                break;

            default:
                buttonNextTexture = Resources.Load("ButtonNext/next") as Texture2D;
                break;
                
        }

        // A null texture means the asset failed to load, so the button stays hidden and lastStepId
        // is not updated.
        if (buttonNextTexture != null)
        {
            lastStepId = stepId;
            showButtonNext = true;
        }
        else
        {
            DebugHelper.LogError("There was an error loading the Button Next Texture. Not showing the button");
        }
    }
    /// <summary>
    /// Only the step that last showed the button can hide it, so a late hide for an earlier step
    /// leaves a newer step's button visible.
    /// </summary>
    void HideButtonNext(Guid stepId)
    {
        if (lastStepId == stepId)
        {
            showButtonNext = false;
        }
    }

    void ShowButtonReset(long experienceId)
    {
        showResetButton = true;
    }

    void HideButtonReset(long experienceId)
    {
        showResetButton = false;
    }

    /// <summary>
    /// WWW can read both http URLs and the jar:file path built in Initialize. On error the left
    /// logo simply never appears; the request is disposed either way.
    /// </summary>
    IEnumerator LoadClientLogo(string path)
    {
        WWW www = new WWW(path);

        yield return www;

        if (www.error == null)
        {
            logoClientImage = www.texture;
        }
        else
        {
            DebugHelper.LogWarning("Client Logo: " + www.error + ", Path: " + path);
        }

        www.Dispose();
    }

    void ShowSkinChooser(List<Texture2D> textures, Guid skinChooserGuid)
    {
        // The lists are compared by reference: passing the same list again keeps the scroll
        // position, while any other list instance resets it to the top.
        if(textures != lastSkinChooserTextures)
        {
            skinChooserVector = Vector2.zero;

            lastSkinChooserTextures = textures;
        }

        skinChooserTextures = lastSkinChooserTextures;

        showSkinChooser = true;
    }
    void HideSkinChooser(Guid skinChooserGuid)
    {
        showSkinChooser = false;
    }

    /// <summary>
    /// A null or empty description ignores the whole call, including a request to hide. Hiding the
    /// button also closes its label so it does not reappear open.
    /// </summary>
    void HandleNREventBusInstanceOnShowButtonInfo(bool show, string description, Guid stepId)
    {
        if(!string.IsNullOrEmpty(description))
        {
            infoLabelText = description;
            showButtonInfo = show;
            if(!show)
            {
                showInfoLabel = false;
            }
        }
    }

    /// <summary>
    /// A null texture or mask keeps the previous one, and the button is shown in every case.
    /// </summary>
    void HandleNREventBusInstanceOnShowUDButton(Texture2D texture, Texture2D mask)
    {
        if (texture != null)
        {
            buttonUDtexture = texture;
        }

        if (mask != null)
        {
            maskTexture = mask;
            AdaptMaskToScreen(mask);
        }
        showUDButton = true;
    }

    void HandleNREventBusInstanceOnHideUDButton()
    {
        showUDButton = false;
    }

    /// <summary>
    /// The mask is fitted to the screen's short side, keeping its aspect. On a 1920x1080 landscape
    /// screen a 512x256 mask gets ratio 2, so it is drawn 1080x540; a square mask takes the else
    /// branch and fills size by size.
    /// </summary>
    void AdaptMaskToScreen(Texture2D mask)
    {
        float size = 0;

        if (Camera.main.pixelHeight < Camera.main.pixelWidth)
        {
            size = Screen.height;
        }
        else
        {
            size = Screen.width;
        }


        float ratio = (float)mask.width / mask.height;

        if (mask.width > mask.height)
        {
            maskWidth = size;
            maskHeight = maskWidth / ratio;
        }
        else
        {
            maskHeight = size;
            maskWidth = maskHeight * ratio;
        }
    }

    /// <summary>
    /// Only the logos and the menu button follow this toggle; the other elements keep their own
    /// flags.
    /// </summary>
    void HandleNREventBusInstanceOnToggleUI(bool toggle)
    {
        if (toggle)
        {
            showLogos = true;
            showMenuButton = true;
        }
        else
        {
            showLogos = false;
            showMenuButton = false;
        }
    }

    /// <summary>
    /// Flips the UD button and, with it, the mask drawn alongside it.
    /// </summary>
    void ToggleMask()
    {
        showUDButton = !showUDButton;
    }

    /// <summary>
    /// Closes the menu, hides the Next and UD buttons and scrolls the chooser to the top; the
    /// logos, info button and chooser visibility are left unchanged.
    /// </summary>
    void Reset()
    {
        skinChooserVector = Vector2.zero;
        showMenu = false;
        showButtonNext = false;
        showUDButton = false;
    }

    /// <summary>
    /// Disposal only returns the GUI to its reset state.
    /// </summary>
    void Dispose()
    {
        Reset();
    }

    /// <summary>
    /// Offsets and logo sizes are fractions of the screen's long side, as applied in OnGUI.
    /// </summary>
    private const float GUI_ELEMENTS_OFFSET = 0.025f;
    private const float LOGOS_OFFSET = 0.01f;
    private const float LOGOS_WIDTH = 0.3f;
    private const float LOGOS_HEIGHT = 0.1f;
    private const float BUTTON_NEXT_SIZE = 0.1f;

	private const float MIN_TOUCH_MOVE_DISTANCE = 3;
	private const float MIN_TOUCH_ROTATE_ANGLE = 1;
	private const float MIN_TOUCH_PINCH_DISTANCE = 1;

	private const string TRANSLATION_GAMEOBJECT_NAME = "translationcollider";


    SetupModel setup;

    bool showUI;

    /// <summary>
    /// skinChooserTextures is the list OnGUI draws; lastSkinChooserTextures is kept only for the
    /// reference comparison in ShowSkinChooser.
    /// </summary>
    List<Texture2D> skinChooserTextures = new List<Texture2D>();
    List<Texture2D> lastSkinChooserTextures = new List<Texture2D>();
    Vector2 skinChooserVector = Vector2.zero;
    
    /// <summary>
    /// Divisor that splits the button area into square buttons.
    /// </summary>
    int numberOfButtons = 3;
    /// <summary>
    /// Starts at Setup, the enum's first value, until a bus event or scene load changes it.
    /// </summary>
    InitializationState initializationState;
    /// <summary>
    /// Masks passed to the two raycasts in Update: movable for move and reset events, activated for
    /// input-up events.
    /// </summary>
    int layerMaskMovable = 256;
    int layerMaskActivated = 512;
    
    bool showLogos;
    float logoWidth;
    float logoHeight;
    float offsetLogos;
    bool showNRLogo;
    Texture2D logoNRImage;
    string logoClientPath;
    Texture2D logoClientImage;
    
    Color uiColorPrimary;
    Color uiColorSecundary;

	/// <summary>
	/// -1 means no single finger is being tracked.
	/// </summary>
	int firstTouchId = -1;
	
	/// <summary>
	/// Vector from the first to the second finger in the previous two-finger frame; zero means no
	/// baseline yet.
	/// </summary>
	Vector2 lastPositionVectorDouble = Vector2.zero;
	
	/// <summary>
	/// Where the current single touch began, used for the 25-pixel move test.
	/// </summary>
	Vector2 lastPositionVector = Vector2.zero;

    string updateMessage;
    GameObject downloaContentsUI;
    Texture2D downloadExperiencesUI;
    Texture2D loadContentsUI;

    Rect buttonNextRect;
    bool showButtonNext;
    Texture2D buttonNextTexture;
    Guid lastStepId;

    Rect buttonInfoRect;
    bool showButtonInfo;
    Texture2D buttonInfoTexture;
    Rect infoLabelRect;
    bool showInfoLabel;
    Texture2D infolabelTexture;
    string infoLabelText;
    
    bool showSkinChooser;
    Rect skinChooserRect;
    Rect skinChooserBackgroundRect;
    Rect skinChooserTopRect;
    Rect skinChooserBottomRect;
    int skinChooserColumns;
    /// <summary>
    /// Set once a drag inside the chooser exceeds 2 pixels in a frame; it blocks selection until
    /// the gesture resets.
    /// </summary>
    bool skinChooserHasMoved;
    Texture2D skinChooserTop;
    Texture2D skinChooserMiddle;
    Texture2D skinChooserBottom;
    Texture2D skinChooserItem;

    bool showMenu;
    bool showMenuButton;

    float offsetGUIElements;
    float buttonsSize;
    float buttonsAreaSize;
    Rect menuAreaRect;
    Texture2D menuOpenBackgroundImage;
    Texture2D menuOpenButtonsImage;
    Texture2D menuOpenBackgroundImageBlack;
    Rect menuButtonRect;
    Texture2D menuButtonImageBackground;
    Texture2D menuButtonImage;

    bool showResetButton;

    bool showUDButton;
    Rect buttonUDRect;
    Texture2D buttonUDtexture;
    Texture2D maskTexture;
    /// <summary>
    /// Pixel size of the mask as computed by AdaptMaskToScreen when the mask arrived; later screen
    /// changes do not update it.
    /// </summary>
    float maskWidth, maskHeight;

    Ray ray;
	RaycastHit hit;
	Vector3 hitTouchPosition;

    /// <summary>
    /// isUsingGUI routes the current gesture to the GUI or the scene; inputHastStarted marks that
    /// the first frame has been classified; hasMoved records the 25-pixel drift.
    /// </summary>
    bool isUsingGUI;
	bool inputHastStarted;
    bool hasMoved;

    /// <summary>
    /// Last touch position used for chooser dragging; zero means no sample yet.
    /// </summary>
    Vector2 skinChooserLastPosition = Vector2.zero;


    /// <summary>
    /// Initialization stages that pick which progress graphic OnGUI draws.
    /// </summary>
    enum InitializationState : int
    {
        Setup,
        DownloadExperiences,
        DownloadContents,
        LoadContents,
        Runtime
    }
}
