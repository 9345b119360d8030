/*
 * Central UI controller reached through a static Instance and kept across scene loads. Initialize
 * takes a SetupModel, turns its hex colors into the shared palette, sets the camera background,
 * resolves and loads the client logo, sets up both menus, and finally raises SetupInitialized so
 * color components repaint from the palette. Logo visibility follows event bus requests, and the
 * screenshot methods hide menus and, without a watermark, logos until ScreenshotIsDone shows them
 * again.
 */
using System.Collections;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
using UnityEngine;

public class NGUIOrchestrator : MonoBehaviour
{
    public int BUTTON_SIZE = 44;
    public float GRID_OFFSET = 2f;

    /// <summary>
    /// Set by NGUIInputDetector while a press or drag is on an NGUI control; touch handling reads
    /// it to avoid treating those touches as scene input.
    /// </summary>
    public bool INPUT_ON_NGUI_CONTROL;

    public NGUIMainMenu mainMenuController;
    public NGUIContentMenu contentMenuController;

    public UITexture fentaRenLogoTexture;
    public UITexture logoClientTexture;

    public GameObject leftLogo;
    public GameObject rightLogo;

    /// <summary>
    /// Shared palette read by NGUIButtonComponent and NGUIColorChanger; it holds the configured
    /// colors only after Initialize has run.
    /// </summary>
    public Color colorBackground;
    public Color colorBackgroundSelected;
    public Color colorPrimary;
    public Color colorPrimarySelected;
    public Color colorFont;
    public Color colorFontSelected;

    private string logoClientPath;

    private bool mainMenuHasInstructions;
    private bool mainMenuHasNative;
    private bool mainMenuHasSync;
    private bool mainMenuHasExit;

    private bool contentMenuHasNext;
    private bool contentMenuHasContentChooser;
    private bool contentMenuHasSkinChooser;
    private bool contentMenuHasReset;
    private bool contentMenuHasDescription;

    private static NGUIOrchestrator instance = null;
    /// <summary>
    /// Returns the registered instance, or creates a new GameObject with this component when none
    /// exists; that object's Awake registers it, but its inspector references such as the menu
    /// controllers are null, so Awake logs both errors.
    /// </summary>
    public static NGUIOrchestrator Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameObject("NGUIOrchestrator", typeof(NGUIOrchestrator)).GetComponent<NGUIOrchestrator>();
            }

            return instance;
        }
    }

    private SetupModel setup;
    public string updateMessage;

    private void Awake()
    {
        // The object survives scene loads, and it claims the singleton slot only when the slot is
        // empty, so a later copy stays alive while Instance keeps returning the first.
        DontDestroyOnLoad(gameObject);

        // SINGLETON
        if (instance == null)
        {
            instance = this;
        }

        if (this.mainMenuController == null)
        {
            Debug.LogError("No MAIN Menu Controller Attached to NGUI Orchestrator");
        }

        if (this.contentMenuController == null)
        {
            Debug.LogError("No CONTENT Menu Controller Attached to NGUI Orchestrator");
        }

        // Logo visibility is driven by bus events; OnDestroy removes these same handlers.
        NREventBus.Instance.OnShowLogos += SetShowLogo;
        NREventBus.Instance.OnShowLeftLogo += this.ShowLeftLogo;
        NREventBus.Instance.OnHideLeftLogo += this.HideLeftLogo;
        NREventBus.Instance.OnShowRightLogo += this.ShowRightLogo;
        NREventBus.Instance.OnHideRightLogo += this.HideRightLogo;
    }

    /// <summary>
    /// Must run before anything that reads the palette, updateMessage or setup (SetShowLogo with
    /// Optional reads setup.ShowLogo). The SetupInitialized event is raised last, after colors and
    /// menus are in place.
    /// </summary>
    public void Initialize(SetupModel setup)
    {
        this.setup = setup;

        // A null or empty message falls back to the default, whose {0} placeholder the download
        // dialogue fills with megabytes.
        if (!string.IsNullOrEmpty(setup.UpdateMessage))
        {
            this.updateMessage = setup.UpdateMessage;
        }
        else
        {
            this.updateMessage = "Update Available {0} MB. Do you want to download now?";
        }

        // SAVES UI COLORS.
        this.colorBackground = ColorsHelper.HexToColor(setup.UIConfiguration.BackgroundColor);
        this.colorBackgroundSelected = ColorsHelper.HexToColor(setup.UIConfiguration.BackgroundSelectedColor);
        this.colorPrimary = ColorsHelper.HexToColor(setup.UIConfiguration.PrimaryColor);
        this.colorPrimarySelected = ColorsHelper.HexToColor(setup.UIConfiguration.PrimarySelectedColor);
        this.colorFont = ColorsHelper.HexToColor(setup.UIConfiguration.FontColor);
        this.colorFontSelected = ColorsHelper.HexToColor(setup.UIConfiguration.FontSelectedColor);

        // SETS BACKGROUND COLOR
        Camera.main.backgroundColor = this.colorBackground;

        if (!string.IsNullOrEmpty(setup.Logo))
        {
            // Backslashes are removed from the logo value before deciding whether it is a remote
            // or packaged path.
            setup.Logo = setup.Logo.Replace(@"\", string.Empty);

            // If It's a download from server
            if (setup.Logo.StartsWith("http"))
            {
                // Any value starting with "http", https included, is used as a download URL as is.
                this.logoClientPath = setup.Logo;
            }

            // It's a local asset from the bundle
            else
            {
                this.logoClientPath = "jar:file://" + Application.dataPath + "!/assets/" + setup.Logo;
            }

            // Loads Client Logo Texture
            if (!string.IsNullOrEmpty(this.logoClientPath))
            {
                StartCoroutine(this.LoadClientLogo(this.logoClientPath));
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

        // MAIN MENU INITIALIZE
        this.mainMenuController.Initialize(this.setup.UIConfiguration.MenuConfiguration.ShowTutorial, this.setup.UIConfiguration.MenuConfiguration.ShowComplementaryView, this.setup.UIConfiguration.MenuConfiguration.ShowSync, this.setup.UIConfiguration.MenuConfiguration.ShowExit);

        // CONTENT MENU INITIALIZE
        this.contentMenuController.Initialize(setup.BehaviorConfiguration.AutoOpenSkinChooser, setup.BehaviorConfiguration.AutoOpenContentChooser, setup.BehaviorConfiguration.AutoOpenInfo);

        // SETUP IS INITIALIZED EVENT
        NREventBus.Instance.RaiseSetupInitialized(setup);
    }

    private void OnDestroy()
    {
        NREventBus.Instance.OnShowLogos -= SetShowLogo;
        NREventBus.Instance.OnShowLeftLogo -= this.ShowLeftLogo;
        NREventBus.Instance.OnHideLeftLogo -= this.HideLeftLogo;
        NREventBus.Instance.OnShowRightLogo -= this.ShowRightLogo;
        NREventBus.Instance.OnHideRightLogo -= this.HideRightLogo;
    }

    /// <summary>
    /// Waits for the request, copies the image into a new ARGB32 texture without mipmaps, destroys
    /// the texture WWW produced and assigns the copy to the client logo. On error it only logs,
    /// leaving the logo unchanged, and the request is disposed in both cases.
    /// </summary>
    private IEnumerator LoadClientLogo(string path)
    {
        WWW www = new WWW(path);

        yield return www;

        if (www.error == null)
        {
            Texture2D downloadedTexture = www.texture;
            Texture2D newTexture = new Texture2D(downloadedTexture.width, downloadedTexture.height, TextureFormat.ARGB32, false);
            www.LoadImageIntoTexture(newTexture);
            Destroy(downloadedTexture);

            this.logoClientTexture.mainTexture = newTexture;
        }
        else
        {
            DebugHelper.LogWarning("Client Logo: " + www.error + ", Path: " + path);
        }

        www.Dispose();
    }

    /// <summary>
    /// With an Optional logo the FentaRen logo follows setup.ShowLogo, so Initialize must have run
    /// before an Optional request.
    /// </summary>
    public void SetShowLogo(LogoType logoType)
    {
        // Required always shows the logo; a LogoType other than Required or Optional leaves its
        // alpha unchanged.
        if (logoType == LogoType.Required)
        {
            this.fentaRenLogoTexture.alpha = 1;
        }
        else if (logoType == LogoType.Optional)
        {
            this.fentaRenLogoTexture.alpha = setup.ShowLogo ? 1 : 0;
        }
    }

    /// <summary>
    /// Hides or shows only the main menu through its widget alpha; the content menu is left
    /// untouched.
    /// </summary>
    public void GalleryIsInFullScreen(bool fullScreen)
    {
        if (fullScreen)
        {
            this.mainMenuController.GetComponent<UIWidget>().alpha = 0;
        }
        else
        {
            this.mainMenuController.GetComponent<UIWidget>().alpha = 1;
        }
    }

    /// <summary>
    /// Menus are hidden by alpha rather than deactivated, and logos are hidden only when no
    /// watermark is wanted, so with a watermark they appear in the shot.
    /// </summary>
    public void PrepareForScreenshot(bool withWatermark)
    {
        this.mainMenuController.GetComponent<UIWidget>().alpha = 0;
        this.contentMenuController.GetComponent<UIWidget>().alpha = 0;

        if (!withWatermark)
        {
            this.fentaRenLogoTexture.alpha = 0;
            this.logoClientTexture.alpha = 0;
        }
    }

    /// <summary>
    /// Does the same as PrepareForScreenshot; it pairs with ScreenshotIsDone called with
    /// fromGallery true.
    /// </summary>
    public void PrepareForScreenshotOfGallery(bool withWatermark)
    {
        this.mainMenuController.GetComponent<UIWidget>().alpha = 0;
        this.contentMenuController.GetComponent<UIWidget>().alpha = 0;

        if (!withWatermark)
        {
            this.fentaRenLogoTexture.alpha = 0;
            this.logoClientTexture.alpha = 0;
        }
    }

    /// <summary>
    /// A gallery screenshot keeps the main menu hidden afterwards (the full-screen gallery hides
    /// it), and logos come back only when they were hidden.
    /// </summary>
    public void ScreenshotIsDone(bool withWatermark, bool fromGallery)
    {
        if (!fromGallery)
        {
            this.mainMenuController.GetComponent<UIWidget>().alpha = 1;
        }
        this.contentMenuController.GetComponent<UIWidget>().alpha = 1;

        if (!withWatermark)
        {
            this.fentaRenLogoTexture.alpha = 1;
            this.logoClientTexture.alpha = 1;
        }
    }

    /// <summary>
    /// These logos are toggled by activating their GameObjects, separately from the alpha-based
    /// logo textures used by the screenshot methods.
    /// </summary>
    public void ShowLeftLogo()
    {
        this.leftLogo.SetActive(true);
    }

    public void HideLeftLogo()
    {
        this.leftLogo.SetActive(false);
    }

    public void ShowRightLogo()
    {
        this.rightLogo.SetActive(true);
    }

    public void HideRightLogo()
    {
        this.rightLogo.SetActive(false);
    }
}
