/*
 * Runs a debug-build IMGUI panel that builds a SetupModel from editable fields and passes it as
 * JSON to CommunicationGateway.Setup, then shows pop-ups in response to NREventBus events. Static
 * entry points forward to one cached component found by tag, and OnEnable wires four of them to
 * bus events. All views share the windowIndex and showWindow pair: each Call method picks a window
 * kind and shows it, and OnGUI draws whichever is selected. The usual cycle is the setup window,
 * then Initialize, then the alert, content or error windows; closing an error raises dispose, and
 * its completion reopens setup.
 */
using Cyrinor.FentaRen.FentaRen;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
using UnityEngine;

public class EditorComm : MonoBehaviour
{
    /// <summary>
    /// Used as a fraction of the screen: text field width (0.1 × width), the setup window's top
    /// offset and the Initialize button height (0.1 × height). For example, a 1080-pixel-tall
    /// screen gives 108 pixels.
    /// </summary>
    const float BUTTON_SIZE = 0.1f;

    #region Instance

    /// <summary>
    /// Stays null until Instance is first read. Unity's overloaded == also treats a destroyed
    /// component as null, so the getter searches again after the tagged object is destroyed.
    /// </summary>
    private static EditorComm instance = null;

    public static EditorComm Instance
    {
        get
        {
            // The lookup needs a GameObject tagged "fentaren" that carries this component. If
            // there is none, FindGameObjectWithTag returns null and the GetComponent call throws.
            if(instance == null)
                instance = GameObject.FindGameObjectWithTag("fentaren").GetComponent<EditorComm>();
            return instance;
        }
    }
    #endregion

    #region Public Methods

    /// <summary>
    /// The static wrappers let code without a reference reach the component, and their signatures
    /// match the NREventBus events, so OnEnable can subscribe them directly as method groups.
    /// </summary>
    public static void Started()
    {
        Instance.CallStarted();
    }

    public static void GetNewContentAlertWithTotalSize(int size)
    {
        Instance.CallGetNewContentAlertWithTotalSize(size);
    }

    public static void Error(ErrorEnum error)
    {
        Instance.CallError(error);
    }

    public static void ShowContent(string json, string markerID, string contentGroupID)
    {
        Instance.CallShowContent(json, markerID, contentGroupID);
    }

    public static void BackToMain()
    {
        Instance.CallBackToMain();
    }

    public static void DisposeIsComplete()
    {
        Instance.CallDisposeIsComplete();
    }
    #endregion

    void OnEnable()
    {
        // Subscribes in OnEnable and unsubscribes in OnDisable, so the handlers are attached once
        // per enable cycle.
        NREventBus.Instance.OnNRDisposeIsComplete += DisposeIsComplete;
        NREventBus.Instance.OnNewContentsDownloadAlertWithTotalSize += GetNewContentAlertWithTotalSize;
        NREventBus.Instance.OnThrowError += Error;
        NREventBus.Instance.OnShowContentsOnNative += ShowContent;
    }

    void OnDisable()
    {
        // The handlers are static method groups, so each -= removes exactly the delegate that
        // OnEnable added.
        NREventBus.Instance.OnNRDisposeIsComplete -= DisposeIsComplete;
        NREventBus.Instance.OnNewContentsDownloadAlertWithTotalSize -= GetNewContentAlertWithTotalSize;
        NREventBus.Instance.OnThrowError -= Error;
        NREventBus.Instance.OnShowContentsOnNative -= ShowContent;
    }

    /// <summary>
    /// IMGUI calls this several times per frame, once per event such as layout and repaint. Every
    /// Begin call below must be matched by its End in the same branch, or GUILayout reports
    /// mismatched groups.
    /// </summary>
    void OnGUI()
    {
        // Nothing is drawn in non-debug builds or while showWindow is false. windowIndex starts at
        // Setup and showWindow starts at true, so the setup window appears from the first frame,
        // even before Started is called.
        if(DebugHelper.IsDebugBuild() && showWindow)
        {
            switch(windowIndex)
            {
                case WindowType.Setup:
                    // The rect is recomputed on every call so it follows screen resizes. For
                    // 1920×1080 it is x 96, y 108, width 1728, height 864.
                    windowRect = new Rect(Screen.width * 0.05f, Screen.height * BUTTON_SIZE, Screen.width * 0.9f, Screen.height * 0.8f);

                    // GUI.Box is not a layout call, so it draws a background at the same rect
                    // behind the GUILayout area that follows.
                    GUI.Box(new Rect(windowRect), string.Empty);

                    GUILayout.BeginArea(windowRect);


                    // The returned scroll position is stored in the field so the scrolled offset
                    // persists between OnGUI calls.
                    setupScrollVector = GUILayout.BeginScrollView(setupScrollVector);

                    GUILayout.Label("Backend Type:");
                    // Toolbar returns the index of the pressed button, and the cast turns that
                    // index back into the enum. Button i therefore maps to the enum value whose
                    // underlying value is i.
                    backend = (Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.BackendType)GUILayout.Toolbar((int)backend, new string[] { Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.BackendType.BO.ToString(), Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.BackendType.Lansato.ToString() });

                    GUILayout.BeginHorizontal();
                    // The setup window is split into two columns, each half the window width. The
                    // left column holds the general settings, and the right column holds the
                    // backend-specific settings.
                    GUILayout.BeginVertical(GUILayout.Width(windowRect.width / 2));

                    GUILayout.BeginHorizontal();
                    GUILayout.Label("Show Logo: ");
                    showLogo = GUILayout.Toggle(showLogo, string.Empty);
                    GUILayout.FlexibleSpace();
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    GUILayout.Label("Extended Tracking: ");
                    useExtendedTracking = GUILayout.Toggle(useExtendedTracking, string.Empty);
                    GUILayout.FlexibleSpace();
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    GUILayout.Label("Load Bundles on Demand: ");
                    loadBundlesOnDemand = GUILayout.Toggle(loadBundlesOnDemand, string.Empty);
                    GUILayout.FlexibleSpace();
                    GUILayout.EndHorizontal();
                    // The field is hidden when bundles are not loaded on demand, but its text is
                    // kept and SendSetup still parses it with int.Parse.
                    if (loadBundlesOnDemand)
                    {
                        GUILayout.BeginHorizontal();
                        GUILayout.Label("Max Allowed Bundles: ");
                        maxAllowedBundles = GUILayout.TextField(maxAllowedBundles, GUILayout.Width(Screen.width * BUTTON_SIZE));
                        GUILayout.FlexibleSpace();
                        GUILayout.EndHorizontal();
                    }

                    GUILayout.BeginHorizontal();
                    GUILayout.Label("Test Mode: ");
                    isTest = GUILayout.Toggle(isTest, string.Empty);
                    GUILayout.FlexibleSpace();
                    GUILayout.EndHorizontal(); 

                    GUILayout.BeginHorizontal();
                    GUILayout.Label("Days to Keep Inactive Contents: ");
                    // SendSetup converts this text with int.Parse, so it must hold only an integer
                    // when Initialize is pressed.
                    daysToKeep = GUILayout.TextField(daysToKeep, GUILayout.Width(Screen.width * BUTTON_SIZE));
                    GUILayout.FlexibleSpace();
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    GUILayout.Label("Download Mode:");
                    downloadMode = (Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.DownloadModeType)GUILayout.Toolbar((int)downloadMode, new string[] { Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.DownloadModeType.Default.ToString(), Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.DownloadModeType.Local.ToString(), Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.DownloadModeType.Auto.ToString(), Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.DownloadModeType.Preload.ToString() });
                    GUILayout.FlexibleSpace();
                    GUILayout.EndHorizontal();

                    if (downloadMode == Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.DownloadModeType.Default)
                    {
                        GUILayout.BeginHorizontal();
                        GUILayout.Label("Min Download Size: ");
                        // This field is only shown for Default mode; SendSetup parses it with long.Parse.
                        minDownloadSize = GUILayout.TextField(minDownloadSize, GUILayout.Width(Screen.width * BUTTON_SIZE));
                        GUILayout.FlexibleSpace();
                        GUILayout.EndHorizontal();
                    }

                    GUILayout.BeginHorizontal();
                    GUILayout.Label("New Contents Alert Message: ");
                    // This text is also used as the format string at the NewContents window, with
                    // the download size as argument {0}. A brace pair such as {1} makes
                    // string.Format throw there.
                    newContentsAlertMessage = GUILayout.TextField(newContentsAlertMessage, GUILayout.Width(Screen.width * BUTTON_SIZE));
                    GUILayout.FlexibleSpace();
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    GUILayout.Label("UI Color: ");
                    // Only the primary and background colors have edit fields. The selected and
                    // font colors are always sent with their initial values.
                    uiColorPrimary = GUILayout.TextField(uiColorPrimary, GUILayout.Width(Screen.width * BUTTON_SIZE));
                    GUILayout.FlexibleSpace();
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    GUILayout.Label("UI Color: ");
                    uiColorBackground = GUILayout.TextField(uiColorBackground, GUILayout.Width(Screen.width * BUTTON_SIZE));
                    GUILayout.FlexibleSpace();
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    GUILayout.Label("Language: ");
                    language = GUILayout.TextField(language, GUILayout.ExpandWidth(true));
                    GUILayout.FlexibleSpace();
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    GUILayout.Label("Reset Data: ");
                    // When checked, SendSetup calls PlayerPrefs.DeleteAll before sending the
                    // model.
                    resetData = GUILayout.Toggle(resetData, string.Empty);
                    GUILayout.FlexibleSpace();
                    GUILayout.EndHorizontal();


                    GUILayout.BeginHorizontal();
                    GUILayout.Label("Use Fake ContentData: ");
                    useTestsData = GUILayout.Toggle(useTestsData, string.Empty);
                    GUILayout.FlexibleSpace();
                    GUILayout.EndHorizontal();

                    GUILayout.EndVertical();

                    GUILayout.BeginVertical(GUILayout.Width(windowRect.width / 2));

                    // The right column changes with the backend toolbar choice. BO shows a host
                    // field and optional test list, and Lansato shows credentials, device,
                    // platform and experience IDs.
                    if(backend == Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.BackendType.BO)
                    {
                        GUILayout.BeginHorizontal();
                        GUILayout.Label("Backoffice Host: ");
                        backofficeHost = GUILayout.TextField(backofficeHost, GUILayout.Width(Screen.width * BUTTON_SIZE));
                        GUILayout.FlexibleSpace();
                        GUILayout.EndHorizontal();

                        if (useTestsData)
                        {
                            GUILayout.Label("Current Experience: " + currentExperienceTitle);
                            BOScrollVector = GUILayout.BeginScrollView(BOScrollVector, GUILayout.Width(windowRect.width / 2.5f), GUILayout.Height(windowRect.height / 2.25f));

                            // Each test's description becomes a button. Pressing one copies that
                            // test's description and ExperienceDescriptor into the public
                            // currentExperienceTitle and currentExperience fields.
                            for (int i = 0; i < BOserviceTests.Length; i++)
                            {
                                if (GUILayout.Button(BOserviceTests[i].TestDescription))
                                {
                                    currentExperienceTitle = BOserviceTests[i].TestDescription;
                                    currentExperience = BOserviceTests[i].ExperienceDescriptor;
                                }
                            }
                            GUILayout.EndScrollView();
                        }
                    }

                    if (backend == Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.BackendType.Lansato)
                    {
                        GUILayout.BeginHorizontal(GUILayout.Width(windowRect.width / 2));
                        GUILayout.Label("Project ID: ");
                        projectID = GUILayout.TextField(projectID, GUILayout.ExpandWidth(true));
                        GUILayout.FlexibleSpace();
                        GUILayout.EndHorizontal();

                        GUILayout.BeginHorizontal();
                        GUILayout.Label("API Key: ");
                        apiKey = GUILayout.TextField(apiKey, GUILayout.ExpandWidth(true));
                        GUILayout.FlexibleSpace();
                        GUILayout.EndHorizontal();

                        GUILayout.BeginHorizontal();
                        GUILayout.Label("App Identifier: ");
                        appIdentifier = GUILayout.TextField(appIdentifier, GUILayout.ExpandWidth(true));
                        GUILayout.FlexibleSpace();
                        GUILayout.EndHorizontal();

                        GUILayout.BeginHorizontal();
                        GUILayout.Label("Cloud Configuration: ");
                        cloudConfig = GUILayout.TextField(cloudConfig, GUILayout.ExpandWidth(true));
                        GUILayout.FlexibleSpace();
                        GUILayout.EndHorizontal();

                        GUILayout.BeginHorizontal();
                        GUILayout.Label("Device ID: ");
                        GUILayout.Label(deviceID.ToString(), GUILayout.ExpandWidth(true));
                        if (GUILayout.Button("New"))
                        {
                            // A new random Guid replaces the device ID. SendSetup sends it as
                            // DeviceConfiguration.DeviceId for Lansato.
                            deviceID = System.Guid.NewGuid();
                        }
                        GUILayout.FlexibleSpace();
                        GUILayout.EndHorizontal();

                        GUILayout.BeginHorizontal();
                        GUILayout.Label("Platform Type:");
                        // SelectionGrid with a column count of 2 lays the four platform buttons
                        // out as a 2×2 grid. The selected index is cast back to PlatformType.
                        platformType = (ApiBase.Enums.PlatformType)GUILayout.SelectionGrid((int)platformType, new string[] { ApiBase.Enums.PlatformType.Android_GGP.ToString(), ApiBase.Enums.PlatformType.Apple.ToString(), ApiBase.Enums.PlatformType.Google_CarDboard.ToString(),  ApiBase.Enums.PlatformType.Google_WideVine.ToString()}, 2);
                        GUILayout.FlexibleSpace();
                        GUILayout.EndHorizontal();

                        GUILayout.BeginHorizontal();
                        GUILayout.Label("Experiences IDs: ");
                        // "+" appends the text "id", which must be replaced with digits before
                        // Initialize because SendSetup runs long.Parse on every entry.
                        if (GUILayout.Button("+", GUILayout.Height(Screen.height * 0.05f), GUILayout.Width(Screen.width * 0.05f)))
                        {
                            experiencesString.Add("id");
                        }
                        // The Button call comes before the Count check, so the "-" button is drawn
                        // in every event even when the list is empty. The check only blocks
                        // RemoveAt on an empty list.
                        if (GUILayout.Button("-", GUILayout.Height(Screen.height * 0.05f), GUILayout.Width(Screen.width * 0.05f)) && experiencesString.Count > 0)
                        {
                            experiencesString.RemoveAt(experiencesString.Count - 1);
                        }
                        for (int i = 0; i < experiencesString.Count; i++)
                            experiencesString[i] = GUILayout.TextField(experiencesString[i], GUILayout.Height(Screen.height * 0.05f), GUILayout.Width(Screen.width * 0.05f));
                        GUILayout.FlexibleSpace();
                        GUILayout.EndHorizontal();

                        GUILayout.BeginHorizontal();
                        GUILayout.Label("Experiences Groups IDs: ");
                        if (GUILayout.Button("+", GUILayout.Height(Screen.height * 0.05f), GUILayout.Width(Screen.width * 0.05f)))
                        {
                            experiencesGroupString.Add("id");
                        }
                        if (GUILayout.Button("-", GUILayout.Height(Screen.height * 0.05f), GUILayout.Width(Screen.width * 0.05f)) && experiencesGroupString.Count > 0)
                        {
                            experiencesGroupString.RemoveAt(experiencesGroupString.Count - 1);
                        }
                        // This list starts empty, so the group row shows only "+" and "-" until an
                        // ID is added.
                        for (int i = 0; i < experiencesGroupString.Count; i++)
                            experiencesGroupString[i] = GUILayout.TextField(experiencesGroupString[i], GUILayout.Height(Screen.height * 0.05f), GUILayout.Width(Screen.width * 0.05f));
                        GUILayout.FlexibleSpace();
                        GUILayout.EndHorizontal();

                        if (useTestsData)
                        {
                            GUILayout.Label("Current Experience: " + currentExperienceTitle);
                            LansatoScrollVector = GUILayout.BeginScrollView(LansatoScrollVector, GUILayout.Width(windowRect.width / 2.5f));

                            for (int i = 0; i < LansatoServiceTests.Length; i++)
                            {
                                if (GUILayout.Button(LansatoServiceTests[i].TestDescription))
                                {
                                    currentExperienceTitle = LansatoServiceTests[i].TestDescription;
                                    currentExperience = LansatoServiceTests[i].ExperienceDescriptor;
                                }
                            }
                            GUILayout.EndScrollView();
                        }

                    }

                    GUILayout.EndVertical();

                    GUILayout.EndHorizontal();

                    // Pressing this calls SendSetup in the same OnGUI call. The scroll view and
                    // area are still closed after it.
                    if (GUILayout.Button("Initialize", GUILayout.Height(Screen.height * BUTTON_SIZE)))
                    {
                        SendSetup();
                    }

                    GUILayout.EndScrollView();

                    GUILayout.EndArea();
                    break;
                case WindowType.NewContents:

                    // The same rect is used for the error and native-content windows.
                    windowRect = new Rect(Screen.width * 0.3f, Screen.height * 0.4f, Screen.width * 0.4f, Screen.height * 0.3f);
                    GUILayout.BeginArea(windowRect);
                    // For example, downloadSize 13 turns the default text into "Update Available
                    // 13 MB. Do you want to download now?".
                    GUILayout.Label(string.Format(newContentsAlertMessage, downloadSize));
                    GUILayout.BeginHorizontal();
                    if (GUILayout.Button("Yes"))
                    {
                        // Both buttons tell the gateway the choice and hide the window. Nothing
                        // here reopens it; a later event call does.
                        CommunicationGateway.Instance.ApproveNewContentsDownload();
                        showWindow = false;
                    }
                    if (GUILayout.Button("No"))
                    {
                        showWindow = false;
                        CommunicationGateway.Instance.RejectNewContentsDownload();
                    }
                    GUILayout.EndHorizontal();
                    GUILayout.EndArea();
                    break;
                case WindowType.NativeContents:
                    windowRect = new Rect(Screen.width * 0.3f, Screen.height * 0.4f, Screen.width * 0.4f, Screen.height * 0.3f);
                    GUILayout.BeginArea(windowRect);
                        // Only the two IDs stored by CallShowContent are displayed here.
                        GUILayout.Label("Marker: " + markerID);
                        GUILayout.Label("Content Group: " + contentGroupID);
                        GUILayout.Label("Experience Description");
                    if (GUILayout.Button("Close"))
                    {
                        showWindow = false;
                    }
                    GUILayout.EndArea();
                    break;
                case WindowType.Error:
                    windowRect = new Rect(Screen.width * 0.3f, Screen.height * 0.4f, Screen.width * 0.4f, Screen.height * 0.3f);
                    GUILayout.BeginArea(windowRect);
                    GUILayout.Label(errorMessage);
                    if (GUILayout.Button("Close"))
                    {
                        // Closing an error raises dispose. When OnNRDisposeIsComplete fires, the
                        // handler subscribed in OnEnable calls CallStarted, which reopens the setup
                        // window.
                        showWindow = false;
                        NREventBus.Instance.RaiseNRDispose();
                    }
                    GUILayout.EndArea();
                    break;
            }

            
           
        }
    }

    #region Send Methods

    private void SendSetup()
    {
        // Logs the folder that Application.persistentDataPath returns for this platform.
        Debug.Log("Persistent Data Path: " + Application.persistentDataPath);
        SetupModel model = new SetupModel();

        model.Backend = backend;
        
        model.ShowLogo = showLogo;

        model.ExtendedTracking = useExtendedTracking;

        model.BehaviorConfiguration = new BehaviorConfigurationModel();
        model.BehaviorConfiguration.LoadBundlesOnDemand = loadBundlesOnDemand;        
        // int.Parse throws a FormatException on empty or non-numeric text. The parsing runs before
        // PlayerPrefs are cleared and before showWindow is set to false. After such a failure the
        // window stays open and nothing is sent.
        model.BehaviorConfiguration.MaximumAllowedBundles = int.Parse(maxAllowedBundles);
        // These behavior and menu flags have no controls in the window, so they are always sent as
        // true.
        model.BehaviorConfiguration.AutoOpenInfo = true;
        model.BehaviorConfiguration.AutoOpenSkinChooser = true;

        model.TestMode = isTest;
        model.DaysToKeep = int.Parse(daysToKeep);
        model.DownloadMode = downloadMode;
        model.MinimumDownloadSize = long.Parse(minDownloadSize);
        // The logo path is a fixed field, not editable in the window. It is sent regardless of the
        // Show Logo toggle.
        model.Logo = clientLogoPath;
        model.URL = "B:EDE900";
        model.UpdateMessage = newContentsAlertMessage;

        // Color strings are copied exactly as typed, with no validation here.
        model.UIConfiguration = new UIConfigurationModel();
        model.UIConfiguration.PrimaryColor = uiColorPrimary;
        model.UIConfiguration.PrimarySelectedColor = uiColorPrimarySelected;
        model.UIConfiguration.BackgroundColor = uiColorBackground;
        model.UIConfiguration.BackgroundSelectedColor = uiColorBackgroundSelected;
        model.UIConfiguration.FontColor = uiColorFont;
        model.UIConfiguration.FontSelectedColor = uiColorFontSelected;

        model.UIConfiguration.MenuConfiguration = new MenuConfigurationModel();
        model.UIConfiguration.MenuConfiguration.ShowComplementaryView = true;
        model.UIConfiguration.MenuConfiguration.ShowExit = true;
        model.UIConfiguration.MenuConfiguration.ShowSync = true;
        model.UIConfiguration.MenuConfiguration.ShowTutorial = true;


        // Credentials, device and experience IDs are only sent for the Lansato backend. With
        // BO these fields stay unset on the model.
        if(backend == Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.BackendType.Lansato)
        {
            model.ApiKey = apiKey;
            model.AppIdentifier = appIdentifier;
            model.DeviceConfiguration = new DeviceConfigurationModel();
            model.DeviceConfiguration.DeviceId = deviceID;

            model.CloudConfiguration = cloudConfig;

            // Both ID lists are rebuilt on every call, so an empty string list sends an empty list
            // rather than none. With the initial experiencesString {"17"}, Experiences becomes
            // [17].
            model.Experiences = new System.Collections.Generic.List<long>();
            foreach (string stringID in experiencesString)
            {
                model.Experiences.Add(long.Parse(stringID));
            }
            model.ExperienceGroups = new System.Collections.Generic.List<long>();
            foreach (string stringID in experiencesGroupString)
            {
                model.ExperienceGroups.Add(long.Parse(stringID));
            }
            
        }

        if (resetData)
        {
            // PlayerPrefs.DeleteAll removes every stored preference key of the application. It
            // runs only after the model has been fully built and just before it is sent.
            PlayerPrefs.DeleteAll();
        }

        // The window is hidden before Setup is sent, so a window that Setup opens at once stays.
        showWindow = false;
        // The model is turned into a string via model.ToJson() and passed to the gateway in a
        // single call.
        CommunicationGateway.Instance.Setup(model.ToJson().ToString());
    }

    #endregion

    #region CallMethods

    private void CallStarted()
    {
        // Reopens the setup window. Started and a completed dispose both route here.
        showWindow = true;
        windowIndex = WindowType.Setup;
        // With sendSetupOnStarted set in a debug build, the model is sent without pressing
        // Initialize. SendSetup then hides the window again within this same call.
        if (DebugHelper.IsDebugBuild() && sendSetupOnStarted)
        {
            SendSetup();
        }
           
    }

    private void CallGetNewContentAlertWithTotalSize(int size)
    {
        // The byte count is converted to megabytes and rounded up to a whole number. For example,
        // a conversion result of 12.3 gives 13.
        downloadSize = Mathf.CeilToInt(UnitConversionHelper.ConvertBytesToMegabytes(size));
        windowIndex = WindowType.NewContents;
        showWindow = true;
    }

    private void CallError(ErrorEnum error)
    {
        windowIndex = WindowType.Error;
        // Only the three cases are matched. Any other ErrorEnum value leaves errorMessage at
        // whatever the previous error set, which starts as null.
        switch (error)
        {
            case ErrorEnum.CommunicationError: errorMessage = "There was a communication error. Please try again.";
                break;
            case ErrorEnum.NoInternet: errorMessage = "No Internet Connection.";
                break;
            case ErrorEnum.NoContents: errorMessage = "No contents to display. Please connect to the Internet to update."; 
                break;
        }
        showWindow = true;
    }

    private void CallShowContent(string json, string markerID, string contentGroupID)
    {
        // Only the two IDs are kept for the NativeContents window. The json argument is not
        // stored.
        this.markerID = markerID;
        this.contentGroupID = contentGroupID;
        windowIndex = WindowType.NativeContents;
        showWindow = true;
    }

    private void CallBackToMain()
    {
        
    }

    private void CallDisposeIsComplete()
    {
        // Completing dispose returns to the setup window. Error → Close → RaiseNRDispose → this
        // method → setup forms the retry loop.
        Instance.CallStarted();
    }
    #endregion

    #region Private Atributes

    /// <summary>
    /// The enum's zero value is Setup, so this starts on the setup window.
    /// </summary>
    WindowType windowIndex;

    Rect windowRect;

    /// <summary>
    /// OnGUI draws only while this is true. Each Call method sets it to true, and every close or
    /// answer button sets it to false.
    /// </summary>
    bool showWindow = true;
    
    Vector2 setupScrollVector = Vector2.zero;
    /// <summary>
    /// Each test list keeps its own scroll position, separate from the whole window's scroll
    /// position.
    /// </summary>
    Vector2 BOScrollVector, LansatoScrollVector;

    /// <summary>
    /// Lansato is selected initially. downloadMode defaults to the enum's zero value.
    /// </summary>
    Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.BackendType backend = Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.BackendType.Lansato;
    Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.DownloadModeType downloadMode;

    bool loadBundlesOnDemand = false;
    bool isTest = false;
    bool resetData = false;
    
    /// <summary>
    /// Public fields are serialized by Unity, so a value set in the Inspector replaces these
    /// initializers.
    /// </summary>
    public bool useTestsData = true; 

    public ServiceTests[] BOserviceTests;
    public ServiceTests[] LansatoServiceTests;

    string backofficeHost = "sample-backoffice.example"; 

    /// <summary>
    /// Numeric settings are held as text for GUILayout.TextField and are only converted in
    /// SendSetup.
    /// </summary>
    string maxAllowedBundles = "2";
    string daysToKeep = "30";
    string minDownloadSize = "1";

    /// <summary>
    /// {0} receives the download size passed to GetNewContentAlertWithTotalSize, in megabytes rounded up.
    /// </summary>
    string newContentsAlertMessage = "Update Available {0} MB. Do you want to download now?";

    string uiColorPrimary = "00FF00";
    string uiColorPrimarySelected = "004C00";
    string uiColorBackground = "0033FF8C";
    string uiColorBackgroundSelected = "001773";
    string uiColorFont = "FF0000";
    string uiColorFontSelected = "750000";

    /// <summary>
    /// Holds whole megabytes, rounded up by CallGetNewContentAlertWithTotalSize.
    /// </summary>
    int downloadSize;

    bool showLogo = true;
    string clientLogoPath = "http://www.logos.example/images/logo.png";

    bool useExtendedTracking = true;

    string projectID = "5";
    string appIdentifier = "com.example.sampleapp";
    string apiKey = "YOUR_API_KEY";
    /// <summary>
    /// Starts with one experience ID, 17, so a Lansato setup sends one experience unless the list
    /// is edited.
    /// </summary>
    System.Collections.Generic.List<string> experiencesString = new System.Collections.Generic.List<string> { {"17"}
};
    System.Collections.Generic.List<string> experiencesGroupString = new System.Collections.Generic.List<string> { };
    string cloudConfig = string.Empty;
    string language = "en";
    /// <summary>
    /// A fresh random Guid is created with each component instance. Being a private System.Guid, it
    /// is not kept between runs.
    /// </summary>
    System.Guid deviceID = System.Guid.NewGuid(); 
    ApiBase.Enums.PlatformType platformType = ApiBase.Enums.PlatformType.Apple;

    /// <summary>
    /// The declaration order fixes the zero value as Setup, which is why the setup window is the
    /// default.
    /// </summary>
    enum WindowType
    {
        Setup,
        Error,
        NewContents,
        NativeContents
    }

    bool showNativeContents;
    string markerID, contentGroupID;

    string errorMessage;

    /// <summary>
    /// When true in a debug build, CallStarted sends the current setup at once instead of waiting
    /// for Initialize.
    /// </summary>
    public bool sendSetupOnStarted;

    /// <summary>
    /// Set by the test-list buttons. "ND" is shown after "Current Experience: " until a test is
    /// picked.
    /// </summary>
    public string currentExperienceTitle = "ND";
    public string currentExperience = string.Empty;
    #endregion

}
