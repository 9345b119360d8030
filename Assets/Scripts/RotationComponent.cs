/*
 * Rotates this object each frame once ActivateRotation is called, in one of three modes chosen by
 * rotationModeIndex: endless spin, spin for duration seconds, or turn to angleToRotate. The timed
 * and angle modes end by clearing the flag and passing this object to
 * ActivationComponent.PerformActivation.
 */
using UnityEngine;

public class RotationComponent : MonoBehaviour {

	public float speed;

	public int rotationModeIndex;
	public string[] rotationMode = new string[]{"Loop", "Time", "To Angle"};
	
	public int rotationAxesIndex;
	public string[] rotationAxes = new string[]{"X", "Y", "Z"};
	
	public Vector3 angleToRotate;
	
	public float duration;
	public bool activateOnComplete;

	private bool isRotating;
	private float startTime;

	void Update() {

		if (isRotating) {
			switch(rotationModeIndex) {
				// Loop
				case 0:
					switch (rotationAxesIndex) {
						case 0:
							// speed is in degrees per second about the local axis chosen by
							// rotationAxesIndex, so 90 gives a quarter turn per second; an index
							// outside 0 to 2 rotates nothing.
							transform.Rotate(Vector3.right * Time.deltaTime * speed, Space.Self);
							break;
						case 1:
							transform.Rotate(Vector3.up * Time.deltaTime * speed, Space.Self);
							break;
						case 2:
							transform.Rotate(Vector3.forward * Time.deltaTime * speed, Space.Self);
							break;
					}
				break;
				
				// Time
				case 1:
				switch (rotationAxesIndex) {
						case 0:
							transform.Rotate(Vector3.right * Time.deltaTime * speed, Space.Self);
							break;
						case 1:
							transform.Rotate(Vector3.up * Time.deltaTime * speed, Space.Self);
							break;
						case 2:
							transform.Rotate(Vector3.forward * Time.deltaTime * speed, Space.Self);
							break;
					}
				
				if (Time.time > (startTime + duration)) {
					RotationIsComplete();
				}
				break;
				
				// To Angle
				case 2:
					// RotateTowards moves at most deltaTime times speed degrees and never
					// overshoots, so it reaches the target and the check below ends the turn.
					transform.localRotation = Quaternion.RotateTowards(transform.localRotation, Quaternion.Euler(angleToRotate), Time.deltaTime * speed);
					if (transform.localRotation == Quaternion.Euler(angleToRotate)) {
						RotationIsComplete();
					}
				break;
			}	
		}
		
	}
	
	public void ActivateRotation() {
		print("Rotation is activated");
		
		startTime = Time.time;
		isRotating = true;
	}
	
	private void RotationIsComplete() {
		isRotating = false;

		ActivationComponent.PerformActivation(gameObject);
	}

}
