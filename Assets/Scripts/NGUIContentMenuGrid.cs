/*
 * One button grid of the content menu; NGUIContentMenu holds a portrait and a landscape instance
 * and calls both alike. Show and Hide methods change a button's active state only when it differs,
 * then lay out the grid again so the buttons that remain close up. Select and DeSelect change the
 * toggle visuals of the description and skin chooser buttons without changing whether they are
 * shown. The next button's sprite is chosen from the step type.
 */
using FentaRen.Events;
using FentaRen.Serialization.Content.Experiences.Steps;
using FentaRen.Serialization.Content.Experiences.Steps.Target;
using UnityEngine;

public class NGUIContentMenuGrid : MonoBehaviour
{
    #region TEXTURE FILENAMES

    /// <summary>
    /// Sprite names assigned to nextSpriteIcon by ShowNext, one per group of step types.
    /// </summary>
    private const string BUTTON_NEXT_TEXTURE_3D = "contentmenu-button-next-3d";
    
    private const string BUTTON_NEXT_TEXTURE_GALLERY = "contentmenu-button-next-gallery";
    
    private const string BUTTON_NEXT_TEXTURE_IMAGE = "contentmenu-button-next-image";
    
    private const string BUTTON_NEXT_TEXTURE_VIDEO = "contentmenu-button-next-video";
    
    private const string BUTTON_NEXT_TEXTURE_WEB = "contentmenu-button-next-web";
    
    private const string BUTTON_NEXT_TEXTURE_YOUTUBE = "contentmenu-button-next-youtube";

    private const string BUTTON_NEXT_TEXTURE_DEFAULT = "contentmenu-button-next-default";

    #endregion

    #region COMPONENTS

    public UIGrid grid;
    
    /// <summary>
    /// Its target position is set by NGUIContentMenu.Initialize, and it is played forward or in
    /// reverse on orientation changes together with tweenAlpha.
    /// </summary>
    public TweenPosition tweenPosition;
    
    public TweenAlpha tweenAlpha;
    
    public GameObject buttonDescription;
    
    public NGUIToggleComponent buttonDescriptionIcon;
    
    public NGUIToggleComponent buttonDescriptionBackground;
    
    public GameObject buttonReset;
    
    public GameObject buttonSkinChooser;
    
    public NGUIToggleComponent buttonSkinChooserIcon;
    
    public NGUIToggleComponent buttonSkinChooserBackground;
    
    public GameObject buttonContentChooser;
    
    public GameObject buttonNext;
    
    public UISprite nextSpriteIcon;

    public GameObject shareButton;

    #endregion

    #region DESCRIPTION

    /// <summary>
    /// The grid is laid out again even when the button was already active, so repeated calls are
    /// harmless.
    /// </summary>
    public void ShowDescription()
    {
        if (!buttonDescription.activeSelf)
        {
            buttonDescription.SetActive(true);
        }

        RepositionGrid();
    }

    public void HideDescription()
    {
        if (buttonDescription.activeSelf)
        {
            buttonDescription.SetActive(false);
        }

        RepositionGrid();
    }

    public void SelectButtonDescription()
    {
        buttonDescriptionIcon.Select();
        buttonDescriptionBackground.Select();
    }

    public void DeSelectButtonDescription()
    {
        buttonDescriptionIcon.DeSelect();
        buttonDescriptionBackground.DeSelect();
    }

    #endregion

    #region RESET BUTTON

    public void ShowReset()
    {
        if (!buttonReset.activeSelf)
        {
            buttonReset.SetActive(true);
        }
        RepositionGrid();
    }

    public void HideReset()
    {
        if (buttonReset.activeSelf)
        {
            buttonReset.SetActive(false);
        }
        RepositionGrid();
    }

    #endregion

    #region SKINCHOOSER

    public void ShowSkinChooser()
    {
        if (!buttonSkinChooser.activeSelf)
        {
            buttonSkinChooser.SetActive(true);
        }

        RepositionGrid();
    }

    public void HideSkinChooser()
    {
        if (buttonSkinChooser.activeSelf)
        {
            buttonSkinChooser.SetActive(false);
        }

        RepositionGrid();
    }

    public void SelectSkinChooser()
    {
        buttonSkinChooserIcon.Select();
        buttonSkinChooserBackground.Select();
    }

    public void DeSelectSkinChooser()
    {
        buttonSkinChooserIcon.DeSelect();
        buttonSkinChooserBackground.DeSelect();
    }

    #endregion

    #region CONTENT CHOOSER

    public void ShowContentChooser()
    {
        DebugHelper.Log("Show Content Chooser - Not Supported Yet");
    }

    public void HideContenChooser()
    {
        DebugHelper.Log("Hide Content Chooser - Not Supported Yet");
    }

    #endregion

    #region BUTTON NEXT

    /// <summary>
    /// Obj3D, Bundle and CydaVel share the 3D sprite, and Url and WebLocal share the web sprite.
    /// Any value not listed falls to the default sprite, so filename is never empty after the
    /// switch.
    /// </summary>
    public void ShowNext(ExperienceStepType experienceStepType)
    {
        string filename = string.Empty;

        switch (experienceStepType)
        {
            case ExperienceStepType.Obj3D:
            case ExperienceStepType.Bundle:
            case ExperienceStepType.CydaVel:
                filename = BUTTON_NEXT_TEXTURE_3D;
                break;
            case ExperienceStepType.Gallery:
                filename = BUTTON_NEXT_TEXTURE_GALLERY;
                break;
            case ExperienceStepType.Image:
                filename = BUTTON_NEXT_TEXTURE_IMAGE;
                break;
            case ExperienceStepType.Url:
            case ExperienceStepType.WebLocal:
                filename = BUTTON_NEXT_TEXTURE_WEB;
                break;
            case ExperienceStepType.Youtube:
                filename = BUTTON_NEXT_TEXTURE_YOUTUBE;
                break;
            default:
                filename = BUTTON_NEXT_TEXTURE_DEFAULT;
                break;
        }

        if (!string.IsNullOrEmpty(filename))
        {
            nextSpriteIcon.spriteName = filename;
            if (!buttonNext.activeSelf)
            {
                buttonNext.SetActive(true);
            }

            RepositionGrid();
        }
        else
        {
            DebugHelper.LogError("There was an error loading the Button Next Texture. Not showing the button");
        }
    }

    public void HideNext()
    {
        if (buttonNext.activeSelf)
        {
            buttonNext.SetActive(false);
        }

        RepositionGrid();
    }

    #endregion

    #region OTHERS

    /// <summary>
    /// Every show and hide path ends here, so the grid positions its children again after each
    /// change in visibility.
    /// </summary>
    private void RepositionGrid()
    {
        grid.Reposition();
    }

    #endregion
}
