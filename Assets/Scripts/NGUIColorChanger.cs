/*
 * Colors a single UISprite or UILabel with one palette entry from NGUIOrchestrator, picked by
 * colorType. Awake finds the widget and subscribes to OnSetupInitialized, and Start applies the
 * color once, so the widget is painted both before and after the setup's colors arrive. The
 * handler is detached in OnDestroy.
 */
using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
using UnityEngine;

public class NGUIColorChanger : MonoBehaviour
{
    public NGUIEnums.NGUIElementType colorType;
    public UISprite sprite;
    public UILabel label;

    private void Awake()
    {
        // A sprite on the same object is preferred over a label; when neither component is found,
        // whatever was assigned in the inspector is kept.
        if (GetComponent<UISprite>() != null)
        {
            sprite = GetComponent<UISprite>();
        }
        else if (GetComponent<UILabel>() != null)
        {
            label = GetComponent<UILabel>();
        }

        NREventBus.Instance.OnSetupInitialized += HandleNREventBusInstanceOnSetupInitialized;
    }

    private void OnDestroy()
    {
        NREventBus.Instance.OnSetupInitialized -= HandleNREventBusInstanceOnSetupInitialized;
    }

    private void Start()
    {
        // Null is enough here because the handler never reads the setup argument.
        HandleNREventBusInstanceOnSetupInitialized(null);
    }

    private void HandleNREventBusInstanceOnSetupInitialized(SetupModel setup)
    {
        // White is the starting value and is applied only when colorType matches no case.
        Color color = Color.white;

        switch (colorType)
        {
            case NGUIEnums.NGUIElementType.Background:
                color = NGUIOrchestrator.Instance.colorBackground;
                break;
            case NGUIEnums.NGUIElementType.BackgroundSelected:
                color = NGUIOrchestrator.Instance.colorBackgroundSelected;
                break;
            case NGUIEnums.NGUIElementType.Primary:
                color = NGUIOrchestrator.Instance.colorPrimary;
                break;
            case NGUIEnums.NGUIElementType.PrimarySelected:
                color = NGUIOrchestrator.Instance.colorPrimarySelected;
                break;
            case NGUIEnums.NGUIElementType.Font:
                color = NGUIOrchestrator.Instance.colorFont;
                break;
            case NGUIEnums.NGUIElementType.FontSelected:
                color = NGUIOrchestrator.Instance.colorFontSelected;
                break;
            // Featured reuses the background color but forces it opaque, e.g. a background with
            // alpha 0.4 is applied with alpha 1.
            case NGUIEnums.NGUIElementType.Featured:
                color = NGUIOrchestrator.Instance.colorBackground;
                color.a = 1f;
                break;
        }

        // Only one widget is colored: when both fields are set, the sprite wins and the label is
        // left alone.
        if (this.sprite != null)
        {
            this.sprite.color = color;
        }
        else if (this.label != null)
        {
            this.label.color = color;
        }
    }
}
