/*
 * Tints an NGUI button's normal and pressed colors from the palette held by NGUIOrchestrator,
 * picked by colorType. It applies them once in Start and again each time the event bus raises
 * OnSetupInitialized, so the button shows the configured colors even when it exists before the
 * setup arrives.
 */
using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
using UnityEngine;

public class NGUIButtonComponent : MonoBehaviour
{
    public NGUIEnums.NGUIElementType colorType;
    public string message;
    private UIButton button;

    private void Awake()
    {
        button = GetComponent<UIButton>();

        NREventBus.Instance.OnSetupInitialized += HandleNREventBusInstanceOnSetupInitialized;
    }

    private void OnDestroy()
    {
        NREventBus.Instance.OnSetupInitialized -= HandleNREventBusInstanceOnSetupInitialized;
    }

    private void Start()
    {
        // Start passes null because the handler reads only NGUIOrchestrator's colors, never its
        // setup argument.
        HandleNREventBusInstanceOnSetupInitialized(null);
    }

    private void HandleNREventBusInstanceOnSetupInitialized(SetupModel setup)
    {
        // Only Background, Primary and Font are mapped here; any other colorType leaves the
        // button's colors as they are.
        switch (colorType)
        {
            case NGUIEnums.NGUIElementType.Background:
                this.button.defaultColor = NGUIOrchestrator.Instance.colorBackground;
                this.button.pressed = NGUIOrchestrator.Instance.colorBackgroundSelected;
                break;
            case NGUIEnums.NGUIElementType.Primary:
                this.button.defaultColor = NGUIOrchestrator.Instance.colorPrimary;
                this.button.pressed = NGUIOrchestrator.Instance.colorPrimarySelected;
                break;
            case NGUIEnums.NGUIElementType.Font:
                this.button.defaultColor = NGUIOrchestrator.Instance.colorFont;
                this.button.pressed = NGUIOrchestrator.Instance.colorFontSelected;
                break;
        }
    }
}
