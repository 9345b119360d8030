/*
 * Drives the content menu from NREventBus events for the next, info, user-defined, reset, skin
 * chooser and share buttons. Each change is applied to both the portrait and landscape grids, and
 * the grid that matches the current orientation is then faded in. The menu remembers the last id
 * shown for each button, so a hide event acts only when it names that same step, experience or
 * share. The description panel and the skin chooser are kept from being open together through
 * contentInfoIsOpen and skinChooserIsOpen. Initialize sets the tween targets that the orientation
 * fade later plays.
 */
using System;
using System.Collections.Generic;
using FentaRen.Events;
using FentaRen.NGUIGenericComponentes;
using UnityEngine;

public class NGUIContentMenu :MonoBehaviour
{
    #region COMPONENTS

    public ScreenOrientationObserver orientationObserver;

    public NGUIContentMenuGrid gridPortrait;

    public NGUIContentMenuGrid gridLandscape;

    public NGUIUserDefined userDefinedController;

    public NGUIContentInfoOrchestrator contentInfoOrchestrator;

    public NGUISkinChooserOrchestrator skinChooserOrchestrator;

    public NGUIShareController shareController;

    #endregion

    #region FIELDS

    /// <summary>
    /// Copied from Initialize's autoOpenInfo; when true, a newly shown info also opens its panel
    /// unless the skin chooser is already open.
    /// </summary>
    private bool autoOpenDescription;

    /// <summary>
    /// Mutually exclusive with skinChooserIsOpen: each path that opens one panel either checks the
    /// other flag first or closes the other panel.
    /// </summary>
    private bool contentInfoIsOpen;

    /// <summary>
    /// Step id of the last info shown; the description button and info hide events act on this id
    /// only.
    /// </summary>
    private Guid lastInfoId;

    /// <summary>
    /// Step id of the last next button shown; a hide event for any other step leaves the button
    /// visible.
    /// </summary>
    private Guid lastNextId;

    private bool autoOpenSkinChooser;

    private bool skinChooserIsOpen;

    private Guid lastSkinChooserId;

    private long lastExperienceId;

    private Guid lastShareId;

    #endregion

    #region UNITY

    /// <summary>
    /// The handlers added here are removed one for one in OnDestroy; if the two lists drift apart,
    /// the bus keeps calling a destroyed menu.
    /// </summary>
    private void Awake()
    {
        orientationObserver.OnOrientationHasChanged += OrientationHasChanged;
        NREventBus.Instance.OnShowButtonNext += HandleNREventBusInstanceOnShowButtonNext;
        NREventBus.Instance.OnHideButtonNext += HandleNREventBusInstanceOnHideButtonNext;
        NREventBus.Instance.OnShowButtonInfo += HandleNREventBusInstanceOnShowButtonInfo;
        NREventBus.Instance.OnShowUDButton += HandleNREventBusInstanceOnShowUDButton;
        NREventBus.Instance.OnHideUDButton += HideUDButton;
        NREventBus.Instance.OnShowButtonReset += ShowResetButton;
        NREventBus.Instance.OnHideButtonReset += HideResetButton;
        NREventBus.Instance.OnShowNGUISkinChooser += ShowNGUISkinChooser;
        NREventBus.Instance.OnHideSkinChooser += HideSkinChooser;
        NREventBus.Instance.OnShowShareButton += this.ShowShareButton;
        NREventBus.Instance.OnHideShareButton += this.HideShareButton;
    }

    private void OnDestroy()
    {
        orientationObserver.OnOrientationHasChanged -= OrientationHasChanged;
        NREventBus.Instance.OnShowButtonNext -= HandleNREventBusInstanceOnShowButtonNext;
        NREventBus.Instance.OnHideButtonNext -= HandleNREventBusInstanceOnHideButtonNext;
        NREventBus.Instance.OnShowButtonInfo -= HandleNREventBusInstanceOnShowButtonInfo;
        NREventBus.Instance.OnShowUDButton -= HandleNREventBusInstanceOnShowUDButton;
        NREventBus.Instance.OnHideUDButton -= HideUDButton;
        NREventBus.Instance.OnShowButtonReset -= ShowResetButton;
        NREventBus.Instance.OnHideButtonReset -= HideResetButton;
        NREventBus.Instance.OnShowNGUISkinChooser -= ShowNGUISkinChooser;
        NREventBus.Instance.OnHideSkinChooser -= HideSkinChooser;
        NREventBus.Instance.OnShowShareButton -= this.ShowShareButton;
        NREventBus.Instance.OnHideShareButton -= this.HideShareButton;
    }

    #endregion

    #region INIT

    /// <summary>
    /// Sets the off-screen target of each grid one BUTTON_SIZE*GRID_OFFSET away, along negative x
    /// for the portrait grid and positive y for the landscape grid.
    /// </summary>
    public void Initialize(bool autoOpenSkinChooser, bool autoOpenContentChooser, bool autoOpenInfo)
    {
        gridPortrait.tweenPosition.to = new Vector3(-NGUIOrchestrator.Instance.BUTTON_SIZE*NGUIOrchestrator.Instance.GRID_OFFSET, 0,0);
        gridLandscape.tweenPosition.to = new Vector3(0,NGUIOrchestrator.Instance.BUTTON_SIZE*NGUIOrchestrator.Instance.GRID_OFFSET, 0);
        this.autoOpenSkinChooser = autoOpenSkinChooser;
        autoOpenDescription = autoOpenInfo;
        Debug.Log("Auto open skin chooser: " + this.autoOpenSkinChooser);
    }

    /// <summary>
    /// Only ScreenOrientation.Landscape takes the first branch: the portrait grid fades out and
    /// slides to its target while the landscape grid fades in and slides back to its start. Every
    /// other orientation value does the reverse. The show handlers call this after changing buttons
    /// so the grid that should be visible is the one faded in.
    /// </summary>
    private void OrientationHasChanged(ScreenOrientation currentOrientation)
    {
        if (currentOrientation == ScreenOrientation.Landscape)
        {
            gridPortrait.tweenAlpha.PlayReverse();
            gridPortrait.tweenPosition.PlayForward();
            gridLandscape.tweenAlpha.PlayForward();
            gridLandscape.tweenPosition.PlayReverse();
        }
        else
        {
            gridPortrait.tweenAlpha.PlayForward();
            gridPortrait.tweenPosition.PlayReverse();
            gridLandscape.tweenAlpha.PlayReverse();
            gridLandscape.tweenPosition.PlayForward();
        }
    }
    #endregion

    #region BUTTON NEXT

    /// <summary>
    /// The stored step id lets a later hide from the same step remove the button; the sprite of the
    /// button is picked from the step type.
    /// </summary>
    private void HandleNREventBusInstanceOnShowButtonNext(ExperienceStepType experienceStepType, Guid stepId)
    {
        if (lastNextId != stepId)
        {
            lastNextId = stepId;
        }
        gridPortrait.ShowNext(experienceStepType);
        gridLandscape.ShowNext(experienceStepType);
        OrientationHasChanged(orientationObserver.currentOrientation);
    }

    private void HandleNREventBusInstanceOnHideButtonNext(Guid stepId)
    {
        if (lastNextId == stepId)
        {
            gridPortrait.HideNext();
            gridLandscape.HideNext();
        }
    }

    public void ButtonNextWasPressed()
    {
        NREventBus.Instance.RaiseButtonNextOnClick();
    }

    #endregion

    #region USER DEFINED BUTTON

    private void HandleNREventBusInstanceOnShowUDButton(Texture2D texture, Texture2D mask)
    {
        userDefinedController.Enable(texture, mask);
    }

    private void HideUDButton()
    {
        userDefinedController.Disable();
    }

    public void UDButtonWasPressed()
    {
        NREventBus.Instance.RaiseUDButtonPressed();
    }

    #endregion

    #region RESET BUTTON

    /// <summary>
    /// Records the experience so HideResetButton ignores hides that come from other experiences.
    /// </summary>
    private void ShowResetButton(long experienceId)
    {
        if (lastExperienceId != experienceId)
        {
            lastExperienceId = experienceId;
        }
        gridPortrait.ShowReset();
        gridLandscape.ShowReset();
    }

    private void HideResetButton(long experienceId)
    {
        if (experienceId == lastExperienceId)
        {
            gridPortrait.HideReset();
            gridLandscape.HideReset();
        }
    }

    public void ResetButtonWasPressed()
    {
        NREventBus.Instance.RaiseButtonResetPressed();
    }

    #endregion

    #region INFO

    /// <summary>
    /// With show true, this records the step, shows the description button and creates or reuses
    /// the panel for the step. With show false, only the step last shown hides the button, and it
    /// closes the panel if it was open.
    /// </summary>
    private void HandleNREventBusInstanceOnShowButtonInfo(bool show, string description, Guid stepId)
    {
        if (show)
        {
            lastInfoId = stepId;
            gridPortrait.ShowDescription();
            gridLandscape.ShowDescription();
            bool autorun = false;
            // Auto-opening also selects the description button on both grids, so the button state
            // matches the open panel.
            if (!skinChooserIsOpen && autoOpenDescription)
            {
                contentInfoIsOpen = true;
                autorun = true;
                gridPortrait.SelectButtonDescription();
                gridLandscape.SelectButtonDescription();
            }
            // Called on every show: the orchestrator builds a panel only for a new stepId and
            // opens it only when autorun is true.
            contentInfoOrchestrator.Initialize(description, stepId, autorun);
        }
        else
        {
            if (stepId == lastInfoId)
            {
                gridPortrait.HideDescription();
                gridLandscape.HideDescription();
                if (contentInfoIsOpen)
                {
                    contentInfoIsOpen = false;
                    contentInfoOrchestrator.Disable(lastInfoId);
                }
            }
        }
        OrientationHasChanged(orientationObserver.currentOrientation);
    }

    /// <summary>
    /// Toggles the panel for lastInfoId. Opening it also closes the skin chooser and deselects its
    /// button on both grids, so only one panel is visible at a time.
    /// </summary>
    public void DescriptionButtonWasPressed()
    {
        if (!contentInfoIsOpen)
        {
            contentInfoIsOpen = true;
            contentInfoOrchestrator.Enable(lastInfoId);
            if (skinChooserIsOpen)
            {
                skinChooserIsOpen = false;
                skinChooserOrchestrator.Disable(lastSkinChooserId);
                gridPortrait.DeSelectSkinChooser();
                gridLandscape.DeSelectSkinChooser();
            }
        }
        else
        {
            contentInfoIsOpen = false;
            contentInfoOrchestrator.Disable(lastInfoId);
        }
    }

    #endregion

    #region SKINCHOOSER

    /// <summary>
    /// Unlike the info handler there is no show flag. The chooser id is always stored, and
    /// auto-open happens only if the description panel is closed.
    /// </summary>
    private void ShowNGUISkinChooser(List<SkinChooserItem> skinItems, Guid skinChooserId)
    {
        lastSkinChooserId = skinChooserId;
        gridPortrait.ShowSkinChooser();
        gridLandscape.ShowSkinChooser();
        bool autorun = false;
        if (!contentInfoIsOpen && autoOpenSkinChooser)
        {
            Debug.Log("Should auto open skin chooser");
            skinChooserIsOpen = true;
            autorun = true;
            gridPortrait.SelectSkinChooser();
            gridLandscape.SelectSkinChooser();
        }
        skinChooserOrchestrator.Initialize(skinItems, skinChooserId, autorun);
        OrientationHasChanged(orientationObserver.currentOrientation);
    }

    /// <summary>
    /// Acts only for the chooser last shown. It also closes any open description panel and
    /// deselects its button, then re-applies the orientation fade.
    /// </summary>
    private void HideSkinChooser(Guid skinChooserId)
    {
        if (lastSkinChooserId == skinChooserId)
        {
            skinChooserIsOpen = false;
            skinChooserOrchestrator.Disable(skinChooserId);
            gridPortrait.HideSkinChooser();
            gridLandscape.HideSkinChooser();
            if (contentInfoIsOpen)
            {
                contentInfoIsOpen = false;
                contentInfoOrchestrator.Disable(lastInfoId);
                gridPortrait.DeSelectButtonDescription();
                gridLandscape.DeSelectButtonDescription();
            }
            OrientationHasChanged(orientationObserver.currentOrientation);
        }
    }

    /// <summary>
    /// Counterpart of DescriptionButtonWasPressed for the chooser of lastSkinChooserId; opening it
    /// closes the description panel.
    /// </summary>
    public void SkinChooserButtonWasPressed()
    {
        if (!skinChooserIsOpen)
        {
            skinChooserIsOpen = true;
            skinChooserOrchestrator.Enable(lastSkinChooserId);
            if (contentInfoIsOpen)
            {
                contentInfoIsOpen = false;
                contentInfoOrchestrator.Disable(lastInfoId);
                gridPortrait.DeSelectButtonDescription();
                gridLandscape.DeSelectButtonDescription();
            }
        }
        else
        {
            skinChooserIsOpen = false;
            skinChooserOrchestrator.Disable(lastSkinChooserId);
        }
    }
    #endregion


    #region Share
    /// <summary>
    /// Stores the share id so HideShareButton reacts only to the same id, then fades the share
    /// button in with the new text and flags.
    /// </summary>
    public void ShowShareButton(string text, bool shareImage, bool shareLocation,Guid shareId)
    {
        if (this.lastShareId != shareId)
        {
            this.lastShareId = shareId;
        }
        shareController.Enable(text, shareImage, shareLocation);
    }

    public void HideShareButton(Guid shareId)
    {
        if (shareId == this.lastShareId)
        {
            shareController.Disable();
        }
    }
    #endregion

}
