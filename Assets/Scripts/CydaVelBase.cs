using UnityEngine;

public class CydaVelBase : MonoBehaviour {
	
	public string[] detectionMode = {"Hide On Lost", "Always Show"};
	
	/// <summary>
	/// 0 hides the bundle on loss; 1 keeps it pinned in front of the camera.
	/// </summary>
	public int detectionModeIndex;
	public float showPositionZ;
	
	ActivationHelper activationHelper;
	Transform bundle;
	
	Vector3 currentPosition, currentScale;
	Quaternion currentRotation;
	
	bool wasDetected;
	
	void Awake () {
       // make sure child is a bundle
       if (transform.childCount > 0) {
            // Only the first child is treated as the content bundle; with no children, detection
            // and loss handlers fail.
            bundle = transform.GetChild(0);
        }
		
		// make sure that the ActivationHelper is attached
		if (GetComponent<ActivationHelper>() != null) {
			activationHelper = GetComponent<ActivationHelper>();
		}
	}
	
	void Update () {
	
	}
	
	// public functions
	
	public void MarkerIsDetected () {		
		// toggle bundle
		ToggleObject (bundle.gameObject, true);
		
		// detection mode: hide on lost
		switch (detectionModeIndex) {
		// Hide mode runs activations on every detection.
		case 0:
			// perform activation components
			ActivationComponent.PerformActivation (gameObject);
			break;
			
		case 1:
			// detection mode: always show
			ChangeParent (bundle, transform);
			// Always-show mode runs activations only on the first detection, since the content
			// never goes away.
			if (wasDetected == false) {
				wasDetected = true;
			// perform activation components
			ActivationComponent.PerformActivation (gameObject);
			}
				
			break;
		}
	}
	
	public void MarkerIsLost () {
		// detection mode
		switch (detectionModeIndex) {
		case 0:
			ToggleObject (bundle.gameObject, false);
			// stop all coroutines
			activationHelper.StopAllCoroutines ();
			break;
			
		case 1:
			// Parenting to the camera keeps the content on screen while the marker is out of view.
			ChangeParent (bundle, Camera.main.transform);
			break;
		}
	}
	
	void ToggleObject (GameObject obj, bool toggle) {
		obj.SetActive(toggle);
	}
	
	void ChangeParent (Transform obj, Transform parent) {
		// get current position, scale, rotation
		currentRotation = obj.localRotation;
		currentPosition = obj.localPosition;
		currentScale = obj.localScale;
		
		// set as new parent
		obj.parent = parent;
		
		// check for z variations
		if (parent != transform) {
			// Under the camera, z is showPositionZ, the distance in front of it; back on the
			// marker, z returns to 0.
			obj.localPosition = new Vector3 (currentPosition.x, currentPosition.y, showPositionZ);
		} else {
			obj.localPosition = new Vector3 (currentPosition.x, currentPosition.y, 0);
		}
			
		// readjust rotation an scale
		obj.localRotation = currentRotation;
		obj.localScale = currentScale;	
	}
}
