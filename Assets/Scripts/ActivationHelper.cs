/*
 * Sends a named message from a sender GameObject to itself, its parents, or itself and its
 * children, either at once, after a delay, or when the player taps or clicks a chosen collider.
 * Delays run as coroutines on this helper, so calling StopAllCoroutines on it cancels every
 * pending delayed message. A touch request is stored in the fields below and checked by Update
 * each frame; it stays armed after firing, so every later hit sends again, and a newer request
 * replaces the old one.
 */
using UnityEngine;
using System.Collections;

public class ActivationHelper : MonoBehaviour {

	bool activateOnTouch;
	Ray ray;
	RaycastHit hit;
	Transform touchCollider;
	string touchMethodName;
	int touchCallModeIndex;
	GameObject touchSender;
	
	void Update () {		
		if (activateOnTouch) {
			if ((Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Began) || Input.GetMouseButtonDown (0)) { // was either touch or mouse button 0 detected
				if (Input.touchCount > 0) {
					ray = Camera.main.ScreenPointToRay (Input.touches[0].position); // fire a ray from the touch position
				}
				
				// In a frame with both a touch and a mouse click, this overwrites the touch ray,
				// so the mouse position is used.
				if (Input.GetMouseButtonDown (0)) {					
					ray = Camera.main.ScreenPointToRay (Input.mousePosition); // fire a ray from the mouse position
				}
				
				// The ray reaches only as far as the main camera's far clip plane, so a collider
				// beyond it is never hit.
				if (Physics.Raycast (ray, out hit, Camera.main.farClipPlane)) {
					if (touchCollider != null) {						
						if (hit.transform == touchCollider.transform) {
							ActivateImmediately (touchMethodName, touchCallModeIndex, touchSender);
						}
					}
				}
			}
		}
	}
	
	// public interface
	
	public void ActivateImmediately (string methodName, int callMode, GameObject sender) {
		// Any callMode other than 0, 1 or 2 sends nothing.
		switch (callMode) {
		case 0: // send method upwards
			print ("Sending Message " + methodName + " upwards");
			sender.SendMessageUpwards (methodName, SendMessageOptions.DontRequireReceiver);
			break;
		case 1: // send method
			print ("Sending Message " + methodName);
			sender.SendMessage (methodName, SendMessageOptions.DontRequireReceiver);
			break;
		case 2: // send method downwards
			print ("Broadcast Message " + methodName);
			sender.BroadcastMessage (methodName, SendMessageOptions.DontRequireReceiver);
			break;
		default:
			break;
		}
	}

	public void ActivateOnDelay (string methodName, int callMode, float delay, GameObject sender) {
		StartCoroutine (ActivateOnDelayInBackground (methodName, callMode, delay, sender));
	}	
	
	public void ActivateOnTouch (string methodName, int callMode, Transform collider, GameObject sender) {		
		touchMethodName = methodName;
		touchCallModeIndex = callMode;
		touchCollider = collider;
		touchSender = sender;
		
		activateOnTouch = true;
	}
	
	// background function for time delay
	
	IEnumerator ActivateOnDelayInBackground (string methodName, int callMode, float delay, GameObject sender) {
		// wait for delay
		yield return new WaitForSeconds (delay);
		
		ActivateImmediately (methodName, callMode, sender);
	}
}
