/*
 * Builds the intro scene's NGUI interface in code and links each controller to the widgets it
 * drives, while SkinItemClick forwards a skin item's click to its chooser. BuildInterface makes
 * the UI root, its event camera and the orchestrator with default colours and logos. It then hands
 * off to the builders for the main menu, the content menu and the initialization widgets. The
 * builders work through the helpers at the end: Child parents and activates an object, Widget adds
 * a widget and sets its alpha, Button and TextureButton add a click delegate and an input
 * detector, and Fade and Idle add tweens that stay disabled until played. The description and skin
 * chooser panels are built as prefabs for their orchestrators to copy.
 */
using UnityEngine;
using Kind = NGUIEnums.NGUIElementType;

/// <summary>
/// On a skin chooser item: a click selects the item, as the item's inspector click call (whose
/// argument is the item's index) does in the scene.
/// </summary>
public class SkinItemClick : MonoBehaviour
{
    /// <summary>
    /// Set by BuildSkinChooserTemplate on the item template.
    /// </summary>
    public NGUISkinChooser chooser;
    public NGUISkinChooserItem item;

    private void OnClick()
    {
        // Reads item.index when the click arrives, so the chooser gets whatever index the item
        // holds at that moment.
        chooser.ItemWasClicked(item.index);
    }
}

/// <summary>
/// The NGUI interface of the intro scene: the orchestrator with its logos, the main menu, the
/// content menu (a portrait and a landscape grid, the user-defined button, the description and
/// skin chooser panels, the share button) and the initialization widgets. Objects that are clicked
/// have unique names (the start's `click NAME` finds them by name).
/// </summary>
public static partial class Scenes
{
    /// <summary>
    /// Seconds for every tween that Idle prepares, so all fades and slides in this interface share
    /// one speed.
    /// </summary>
    const float TweenTime = 0.3f;

    static void BuildInterface()
    {
        GameObject ui = new GameObject("UI Root");
        UIRoot root = ui.AddComponent<UIRoot>();
        // UIRoot is added first so that the screen adjustment can be handed it.
        ui.AddComponent<NGUIScreenAdjustment>().root = root;
        // Kept because the content menu and the user-defined button are both given this same
        // observer.
        ScreenOrientationObserver observer = ui.AddComponent<ScreenOrientationObserver>();
        ui.AddComponent<NGUIInputManager>();

        GameObject eventCamera = Child(ui, "UICamera");
        // UICamera on an orthographic camera is what turns touches and clicks into NGUI events for
        // the widgets under the root.
        eventCamera.AddComponent<Camera>().orthographic = true;
        eventCamera.AddComponent<UICamera>();

        // The colours the buttons and labels take until a setup brings its own.
        NGUIOrchestrator orchestrator = ui.AddComponent<NGUIOrchestrator>();
        orchestrator.colorBackground = Color.white;
        orchestrator.colorBackgroundSelected = new Color(0.5f, 0.5f, 0.5f, 1f);
        orchestrator.colorPrimary = Color.black;
        orchestrator.colorPrimarySelected = new Color(0.5f, 0.5f, 0.5f, 1f);
        orchestrator.colorFont = Color.black;
        orchestrator.colorFontSelected = Color.white;
        orchestrator.fentaRenLogoTexture = Widget<UITexture>(ui, "LogoFentaRen", 1f);
        // The as cast leaves the texture null when the resource is absent or is not a Texture2D;
        // the client logo gets no texture here.
        orchestrator.fentaRenLogoTexture.mainTexture = Resources.Load("LogoFentaRen_texture") as Texture2D;
        orchestrator.logoClientTexture = Widget<UITexture>(ui, "LogoClient", 1f);
        // The client logo is the left one and the FentaRen logo the right one.
        orchestrator.leftLogo = orchestrator.logoClientTexture.gameObject;
        orchestrator.rightLogo = orchestrator.fentaRenLogoTexture.gameObject;
        orchestrator.mainMenuController = BuildMainMenu(ui);
        orchestrator.contentMenuController = BuildContentMenu(ui, observer);
        BuildInitialization(ui);
    }

    /// <summary>The menu button slides the grid of the four buttons (hidden until the setup) in and out.</summary>
    static NGUIMainMenu BuildMainMenu(GameObject ui)
    {
        // At alpha 0 the menu starts hidden and appears through tweenAlpha.
        GameObject go = Widget<UIWidget>(ui, "MainMenu", 0f).gameObject;
        NGUIMainMenu menu = go.AddComponent<NGUIMainMenu>();
        menu.tweenAlpha = Fade(go);
        GameObject grid = Child(go, "MainMenuGrid");
        menu.grid = Grid(grid, UIGrid.Arrangement.Horizontal);
        menu.tween = Idle(grid.AddComponent<TweenPosition>());
        // The menu button sits outside the grid, so it stays in place while the grid's
        // TweenPosition slides, and its click toggles that tween directly.
        Button(go, "ButtonMenu", true, Kind.Primary, Call(menu.tween, "Toggle"));
        // The four grid buttons are created inactive.
        menu.buttonInstructions = Button(grid, "ButtonTutorial", false, Kind.Primary, Call(menu, "InstructionsWasPressed"));
        menu.buttonNative = Button(grid, "ButtonComplementaryView", false, Kind.Primary, Call(menu, "NativeWasPressed"));
        menu.buttonSync = Button(grid, "ButtonSync", false, Kind.Primary, Call(menu, "SyncWasPressed"));
        menu.buttonExit = Button(grid, "ButtonExit", false, Kind.Primary, Call(menu, "ExitWasPressed"));
        return menu;
    }

    static NGUIContentMenu BuildContentMenu(GameObject ui, ScreenOrientationObserver observer)
    {
        // Unlike the main menu, this root starts at alpha 1, while its grids, mask and share
        // button start at 0.
        GameObject go = Widget<UIWidget>(ui, "ContentMenu", 1f).gameObject;
        NGUIContentMenu menu = go.AddComponent<NGUIContentMenu>();
        menu.orientationObserver = observer;
        // One builder serves both grids, and the suffix keeps child names unique, e.g.
        // ButtonNextPortrait and ButtonNextLandscape, so `click NAME` can reach each one.
        menu.gridPortrait = BuildContentGrid(go, menu, "Portrait", UIGrid.Arrangement.Vertical);
        menu.gridLandscape = BuildContentGrid(go, menu, "Landscape", UIGrid.Arrangement.Horizontal);
        menu.userDefinedController = BuildUserDefined(go, menu, observer);
        // The info and skin chooser orchestrators sit on empty children, and each gets the
        // template it copies.
        menu.contentInfoOrchestrator = Child(go, "ContentInfo").AddComponent<NGUIContentInfoOrchestrator>();
        menu.contentInfoOrchestrator.infoTemplate = BuildInfoTemplate();
        menu.skinChooserOrchestrator = Child(go, "SkinChooser").AddComponent<NGUISkinChooserOrchestrator>();
        menu.skinChooserOrchestrator.skinChooserTemplate = BuildSkinChooserTemplate();

        UISprite share = Widget<UISprite>(go, "ButtonShare", 0f);
        menu.shareController = share.gameObject.AddComponent<NGUIShareController>();
        menu.shareController.tweenAlpha = Fade(share.gameObject);
        // Wired by hand rather than through Button: it starts at alpha 0 with its own fade and
        // takes no setup colour.
        share.gameObject.AddComponent<UIButton>().onClick.Add(Call(menu.shareController, "ShareButtonWasPressed"));
        share.gameObject.AddComponent<NGUIInputDetector>();
        return menu;
    }

    /// <summary>
    /// One orientation's grid: a column at the left edge in portrait, a row at the top in landscape,
    /// each sliding out of view when the other orientation's grid shows.
    /// </summary>
    static NGUIContentMenuGrid BuildContentGrid(GameObject parent, NGUIContentMenu menu, string suffix, UIGrid.Arrangement arrangement)
    {
        GameObject go = Widget<UIWidget>(parent, "ContentGrid" + suffix, 0f).gameObject;
        NGUIContentMenuGrid grid = go.AddComponent<NGUIContentMenuGrid>();
        grid.grid = Grid(go, arrangement);
        grid.tweenPosition = Idle(go.AddComponent<TweenPosition>());
        grid.tweenAlpha = Fade(go);
        // Every grid button starts inactive, takes the Background colour and calls the content
        // menu, not the grid component.
        grid.buttonNext = Button(go, "ButtonNext" + suffix, false, Kind.Background, Call(menu, "ButtonNextWasPressed"));
        // The next icon is a child of the next button, so it is shown and hidden with it.
        grid.nextSpriteIcon = Widget<UISprite>(grid.buttonNext, "NextIcon" + suffix, 1f);
        grid.buttonReset = Button(go, "ButtonReset" + suffix, false, Kind.Background, Call(menu, "ResetButtonWasPressed"));
        grid.buttonDescription = Button(go, "ButtonInfo" + suffix, false, Kind.Background, Call(menu, "DescriptionButtonWasPressed"));
        // Toggle adds its own click delegate after the menu's, so one press runs the menu method
        // and then calls Toggle on the icon and background components.
        grid.buttonDescriptionIcon = Toggle(grid.buttonDescription, "InfoIcon" + suffix);
        grid.buttonDescriptionBackground = Toggle(grid.buttonDescription, "InfoBackground" + suffix);
        grid.buttonSkinChooser = Button(go, "ButtonSkinChooser" + suffix, false, Kind.Background, Call(menu, "SkinChooserButtonWasPressed"));
        grid.buttonSkinChooserIcon = Toggle(grid.buttonSkinChooser, "SkinChooserIcon" + suffix);
        grid.buttonSkinChooserBackground = Toggle(grid.buttonSkinChooser, "SkinChooserBackground" + suffix);
        return grid;
    }

    /// <summary>The user-defined button in its portrait and landscape places, and the camera mask.</summary>
    static NGUIUserDefined BuildUserDefined(GameObject parent, NGUIContentMenu menu, ScreenOrientationObserver observer)
    {
        NGUIUserDefined userDefined = Child(parent, "UserDefined").AddComponent<NGUIUserDefined>();
        userDefined.orientationObserver = observer;
        // Both place textures call the same menu method, so a press acts alike in either
        // orientation.
        userDefined.texturePortrait = TextureButton(userDefined.gameObject, "ButtonUDPortrait", Call(menu, "UDButtonWasPressed"));
        userDefined.udPortrait = Fade(userDefined.texturePortrait.gameObject);
        userDefined.textureLandscape = TextureButton(userDefined.gameObject, "ButtonUDLandscape", Call(menu, "UDButtonWasPressed"));
        userDefined.udLandscape = Fade(userDefined.textureLandscape.gameObject);
        // The mask's fade is not stored in a field; it is reachable only as a component on the
        // mask.
        userDefined.textureMask = Widget<UITexture>(userDefined.gameObject, "UDMask", 0f);
        Fade(userDefined.textureMask.gameObject);
        return userDefined;
    }

    /// <summary>The description panel that the content info orchestrator copies for each step.</summary>
    static GameObject BuildInfoTemplate()
    {
        // Made through NewPrefab rather than Child, so it has no parent in the interface; the
        // sprite at alpha 0 keeps it hidden until the fade plays.
        GameObject go = EngineHost.NewPrefab("ContentInfoPanel");
        go.AddComponent<UISprite>().alpha = 0f;
        NGUIContentInfo info = go.AddComponent<NGUIContentInfo>();
        info.tweenAlpha = Fade(go);
        info.label = Label(go, "ContentInfoLabel", "");
        return go;
    }

    /// <summary>
    /// The skin chooser that the orchestrator copies for each bundle: a scrolled grid centred on the
    /// chosen item, and the item template it copies for each skin (a copy takes the skin's name).
    /// </summary>
    static GameObject BuildSkinChooserTemplate()
    {
        GameObject go = EngineHost.NewPrefab("SkinChooserPanel");
        go.AddComponent<UISprite>().alpha = 0f;
        NGUISkinChooser chooser = go.AddComponent<NGUISkinChooser>();
        chooser.tweenAlpha = Fade(go);
        GameObject view = Child(go, "SkinScrollView");
        // Horizontal scrolling matches the horizontal grid inside, and UICenterOnChild snaps the
        // view to the child nearest its centre.
        view.AddComponent<UIScrollView>().movement = UIScrollView.Movement.Horizontal;
        GameObject grid = Child(view, "SkinGrid");
        chooser.grid = Grid(grid, UIGrid.Arrangement.Horizontal);
        grid.AddComponent<UICenterOnChild>();

        // The item template is built as a child of the grid it is laid out in.
        chooser.itemTemplate = Widget<UISprite>(grid, "SkinItem", 1f).gameObject;
        NGUISkinChooserItem item = chooser.itemTemplate.AddComponent<NGUISkinChooserItem>();
        item.texture = Widget<UITexture>(chooser.itemTemplate, "SkinTexture", 1f);
        item.label = Label(chooser.itemTemplate, "SkinLabel", "");
        item.labelSelected = Label(chooser.itemTemplate, "SkinLabelSelected", "");
        // The selected marker starts at alpha 0 and gets a fade, so it stays hidden until that
        // fade plays.
        item.selected = Widget<UISprite>(chooser.itemTemplate, "SkinSelected", 0f).gameObject;
        Fade(item.selected);
        // Takes the place of the inspector click call: it ties this item to its chooser so that
        // OnClick can pass the index on.
        SkinItemClick click = chooser.itemTemplate.AddComponent<SkinItemClick>();
        click.chooser = chooser;
        click.item = item;
        chooser.itemTemplate.AddComponent<NGUIInputDetector>();
        return go;
    }

    /// <summary>The request, new-contents dialogue, download progress and loading widgets.</summary>
    static void BuildInitialization(GameObject ui)
    {
        NGUIInitializationOrchestrator init = Child(ui, "Initialization").AddComponent<NGUIInitializationOrchestrator>();

        // The request indicator gets a fade and a scale tween that grows it to 1.2 on X and Y,
        // with Z staying at 1.
        init.requestController = Widget<UISprite>(init.gameObject, "RequestIndicator", 0f).gameObject.AddComponent<NGUIRequest>();
        init.requestController.tweenAlpha = Fade(init.requestController.gameObject);
        init.requestController.tweenScale = Idle(init.requestController.gameObject.AddComponent<TweenScale>());
        init.requestController.tweenScale.to = new Vector3(1.2f, 1.2f, 1f);

        GameObject dialogue = Widget<UISprite>(init.gameObject, "DownloadDialogue", 0f).gameObject;
        init.dialogueController = dialogue.AddComponent<NGUIDownloadDialogue>();
        init.dialogueController.tween = Fade(dialogue);
        init.dialogueController.label = Label(dialogue, "DownloadDialogueLabel", "");
        // The yes and no buttons are created active; the dialogue around them is what starts at
        // alpha 0.
        Button(dialogue, "ButtonDownloadYes", true, Kind.Primary, Call(init.dialogueController, "ButtonYesWasPressed"));
        Button(dialogue, "ButtonDownloadNo", true, Kind.Primary, Call(init.dialogueController, "ButtonNoWasPressed"));

        GameObject download = Widget<UIWidget>(init.gameObject, "DownloadWidget", 0f).gameObject;
        init.downloadController = download.AddComponent<NGUIDownload>();
        init.downloadController.tween = Fade(download);
        init.downloadController.sprite = Widget<UISprite>(download, "DownloadFill", 1f);
        // Progress starts empty, with a fill amount of 0 and the label "0%".
        init.downloadController.sprite.fillAmount = 0f;
        init.downloadController.label = Label(download, "DownloadLabel", "0%");

        init.loadController = Widget<UISprite>(init.gameObject, "LoadIndicator", 0f).gameObject.AddComponent<NGUILoad>();
        init.loadController.tweenAlpha = Fade(init.loadController.gameObject);
    }

    // ---- widget helpers ----

    static GameObject Child(GameObject parent, string name, bool active = true)
    {
        // Every node goes through here, and active false hides the object together with its
        // children.
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    static T Widget<T>(GameObject parent, string name, float alpha, bool active = true) where T : UIWidget
    {
        T widget = Child(parent, name, active).AddComponent<T>();
        // Alpha 0 hides a widget until a tween raises it; alpha 1 shows it at once.
        widget.alpha = alpha;
        return widget;
    }

    static UILabel Label(GameObject parent, string name, string text)
    {
        UILabel label = Widget<UILabel>(parent, name, 1f);
        label.text = text;
        // Every label follows the setup's font colour through NGUIColorChanger.
        label.gameObject.AddComponent<NGUIColorChanger>().colorType = Kind.Font;
        return label;
    }

    /// <summary>A button tinted with the setup colour of its kind; a press on it is not a scene gesture.</summary>
    static GameObject Button(GameObject parent, string name, bool active, Kind colour, EventDelegate onClick)
    {
        // The active flag lets a button start hidden, while the sprite itself is always at alpha
        // 1.
        GameObject go = Widget<UISprite>(parent, name, 1f, active).gameObject;
        go.AddComponent<UIButton>().onClick.Add(onClick);
        go.AddComponent<NGUIButtonComponent>().colorType = colour;
        go.AddComponent<NGUIInputDetector>();
        return go;
    }

    static UITexture TextureButton(GameObject parent, string name, EventDelegate onClick)
    {
        // Texture buttons start at alpha 0 and get no colour kind, unlike Button.
        UITexture texture = Widget<UITexture>(parent, name, 0f);
        texture.gameObject.AddComponent<UIButton>().onClick.Add(onClick);
        texture.gameObject.AddComponent<NGUIInputDetector>();
        return texture;
    }

    /// <summary>A selected-state sprite on a button, flipped by the button's clicks.</summary>
    static NGUIToggleComponent Toggle(GameObject button, string name)
    {
        UISprite sprite = Widget<UISprite>(button, name, 0f);
        NGUIToggleComponent toggle = sprite.gameObject.AddComponent<NGUIToggleComponent>();
        toggle.toggle = sprite.gameObject.AddComponent<UIToggle>();
        // The toggle's active sprite is the sprite itself, so the toggle's state shows or hides
        // that sprite.
        toggle.toggle.activeSprite = sprite;
        button.GetComponent<UIButton>().onClick.Add(Call(toggle, "Toggle"));
        return toggle;
    }

    static UIGrid Grid(GameObject go, UIGrid.Arrangement arrangement)
    {
        UIGrid grid = go.AddComponent<UIGrid>();
        grid.arrangement = arrangement;
        // Every grid uses 44 by 44 cells, whatever its arrangement.
        grid.cellWidth = 44f;
        grid.cellHeight = 44f;
        return grid;
    }

    /// <summary>A fade from hidden to shown, waiting to be played.</summary>
    static TweenAlpha Fade(GameObject go)
    {
        TweenAlpha tween = go.AddComponent<TweenAlpha>();
        tween.from = 0f;
        tween.to = 1f;
        return Idle(tween);
    }

    static T Idle<T>(T tween) where T : UITweener
    {
        tween.duration = TweenTime;
        // While disabled, the tween does not run on its own; it waits for a controller to play or
        // toggle it.
        tween.enabled = false;
        return tween;
    }

    static EventDelegate Call(MonoBehaviour target, string method)
    {
        // The handler is bound by name as a string, so renaming a controller method means changing
        // the name passed to Call.
        return new EventDelegate(target, method);
    }
}
