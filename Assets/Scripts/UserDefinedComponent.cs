/*
 * Shows the user-defined target button through NREventBus. On a press it raises
 * OnOnCreateNewMarker and waits for VuforiaOrchestratorUserDefined to report a created target.
 * Once a target is created both subscriptions are dropped, so presses are ignored until Reset
 * subscribes again and shows the button anew.
 */
using UnityEngine;

public class UserDefinedComponent : NRGameObjectBase
{
    public Texture2D button;
    public Texture2D MaskTexture { get; set; }

	public delegate void OnOnCreateNewMarkerEvent();
	public event OnOnCreateNewMarkerEvent OnOnCreateNewMarker;
	
	
	public void RaiseOnCreateNewMarker()
	{
		if (OnOnCreateNewMarker != null)
		{
			OnOnCreateNewMarker();
		}
	}

    public void Initialize()
    {
        NREventBus.Instance.RaiseShowUDButton(button, MaskTexture);
        NREventBus.Instance.OnUDButtonPressed += ButtonUDWasPressed;
    }

    private void ButtonUDWasPressed()
    {
        VuforiaOrchestratorUserDefined.Instance.OnUserDefinedTargetCreated += HandleVuforiaOrchestratorUserDefinedInstanceOnUserDefinedTargetCreated;
        RaiseOnCreateNewMarker();
    }

    void HandleVuforiaOrchestratorUserDefinedInstanceOnUserDefinedTargetCreated(string name, GameObject target)
    {
        NREventBus.Instance.OnUDButtonPressed -= ButtonUDWasPressed;
        VuforiaOrchestratorUserDefined.Instance.OnUserDefinedTargetCreated -= HandleVuforiaOrchestratorUserDefinedInstanceOnUserDefinedTargetCreated;
    }

    public void Reset()
    {
		DebugHelper.Log("UserDefinedComponent RESET");
        NREventBus.Instance.OnUDButtonPressed += ButtonUDWasPressed;
        NREventBus.Instance.RaiseShowUDButton(button, MaskTexture);
    }
}
