using UnityEngine;

[System.Serializable]
public class ActivationComponent : MonoBehaviour {
		
	/// <summary>
	/// Must be assigned in the inspector; when it is null, Activate does nothing in any mode.
	/// </summary>
	public ActivationHelper activationHelper;
	/// <summary>
	/// Order matches the cases in Activate: 0 immediate, 1 delayed, 2 on touch.
	/// </summary>
	public string[] activationMode = {"Immediately", "OnDelay", "OnTouch"};
	public string[] callMode = {"Up", "Self", "Self and Down"};
	
	public string methodToCall; // name of the method that should be called
	public GameObject sender; // the object that send the method
	public int activationModeIndex; // activation mode index
	public int callModeIndex; // callMode index
	public float delay; // delay before method activation
	public Transform collider; // collider to touch to activate method
	
	public void Awake () {
		// check if there is a target specified
		if (sender == null) {
			sender = gameObject;
		}
	}

	public void Activate () {
		// An index outside 0 to 2 falls through the switch and nothing is sent.
		switch (activationModeIndex) {
		case 0:
			// immediately send method with specified call mode
			if (activationHelper != null) {
				activationHelper.ActivateImmediately (methodToCall, callModeIndex, sender);
			}
			break;
		case 1:
			// wait for delay before sending method with specified call mode
			if (activationHelper != null) {
				activationHelper.ActivateOnDelay (methodToCall, callModeIndex, delay, sender);
			}
			break;
		case 2:
			// wait for touch before sending method with with specified call mode
			if (activationHelper != null) {
				activationHelper.ActivateOnTouch (methodToCall, callModeIndex, collider, sender);
			}
			break;
		}
	}
	
	// helper function to check for components of type ActivationComponent
	public static void PerformActivation (GameObject obj) {
		// Every ActivationComponent on the object fires, in component order, so several actions
		// can chain from one trigger.
		if (obj.GetComponents<ActivationComponent>() != null) {
			ActivationComponent[] activations = obj.GetComponents<ActivationComponent> ();		
			if (activations.Length > 0) {
				for (int i=0; i < activations.Length; i++) {
					activations[i].Activate ();
				}
			}
		}
	}
}
