/*
 * Places an image content item for a step and, in debug builds, adds on-screen controls for
 * adjusting its transform by hand. The shared content manager returns the loaded instance through
 * a callback. ContentInstanceIsReady applies the step's stored transformations, then enables or
 * deactivates the instance depending on whether the step is active. In debug builds it keeps the
 * instance and records its starting transform before the transformations. The debug model
 * refreshes after each manual change, so the Values panel shows the current pose.
 */
using UnityEngine;
using System;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;


public class StepOrchestratorImage : StepOrchestratorBase
{
	/// <summary>
	/// This is set only in debug builds, and OnGUI draws nothing while it is null.
	/// </summary>
	GameObject contentInstance;
	
	// Debug Purpose
	float buttonSize;
	float buttonMargin;
	int currentTransformation;
	int currentAxis;
	bool showTransformations;
	/// <summary>
	/// Filled by UpdateDebugTransformation and read through .Value by the Values panel.
	/// </summary>
	TransformationSDKModel DebugTransformation = new TransformationSDKModel();
	
	Vector3 initialPosition;
	Vector3 initialScale;
	Quaternion initialRotation;
	
	public StepOrchestratorImage()
	{
		
	}
	
	protected override void LoadContentInstance (MarkerComponent markerComponent)
	{
		base.LoadContentInstance(markerComponent);
		
		// Loading is asynchronous, and the callback passes the object to ContentInstanceIsReady
		// with the same marker.
		SharedContentManager.Instance.GetImage(markerComponent, this.contentItemMCId, obj => {
			ContentInstanceIsReady(markerComponent, obj);
		});
	}
	
	protected override void ContentInstanceIsReady (MarkerComponent markerComponent, GameObject instance)
	{
		base.ContentInstanceIsReady(markerComponent, instance);
		
		if (DebugHelper.IsDebugBuild()) {
			contentInstance = instance;
		}
		
		if (DebugHelper.IsDebugBuild()) {
			// The initial transform is captured before ApplyTransformations, so the debug scale
			// ratios compare against the untransformed size.
			SetDebugInitialValues(this.step);
		}
		
		TransformationsHelper.ApplyTransformations(step, markerComponent, instance);
		
		if (DebugHelper.IsDebugBuild()) {
			UpdateDebugTransformation();
		}
		
		if (!isActive) {
			DeactivateContentInstance(markerComponent);
		} else {
			EnableContentInstance(instance);
		}
	}
	
	public override void Reset()
	{
		// Auto-start experiences destroy every cached instance and empty the dictionary, so the
		// next load builds fresh objects. Other experiences use the base reset.
		if (orchestrator.currentExperience.ExperienceActivationType == ExperienceActivationType.AutoStart) {
			
			foreach (GameObject obj in this.contentInstances.Values) {
				if (obj != null) {
					UnityEngine.Object.Destroy(obj);
				}
			}
			contentInstances.Clear();
			
		} else {
			base.Reset();
		}
	}
	
	void SetDebugInitialValues(ExperienceStep step)
	{
		initialPosition = contentInstance.transform.position;
		initialScale = contentInstance.transform.localScale;
		initialRotation = contentInstance.transform.rotation;
	}
	
	void OnGUI()
	{
		if (DebugHelper.IsDebugBuild() && contentInstance != null) {
			// Buttons are 9% and margins 1% of screen width in portrait, or of height otherwise; a
			// 1080-wide portrait screen gives 97.2 and 10.8.
			if (OrientationHelper.CurrentOrientation == OrientationHelper.Orientation.Portrait) {
				buttonSize = Screen.width * 0.09f;
				buttonMargin = Screen.width * 0.01f;
			} else {
				buttonSize = Screen.height * 0.09f;
				buttonMargin = Screen.height * 0.01f;
			}
			// The transformation selector sits bottom left above "+", and the axis selector bottom
			// right above "-". The indices they return drive MakeTransformation.
			currentTransformation = GUI.SelectionGrid (new Rect (buttonMargin, Screen.height-(buttonSize*4 + buttonMargin*4), buttonSize, buttonSize*3 + buttonMargin*2), currentTransformation, new string[]{ "Translation","Rotation","Scale" }, 1);
			currentAxis = GUI.SelectionGrid (new Rect (Screen.width-(buttonMargin+ buttonSize), Screen.height-(buttonSize*5 + buttonMargin*5), buttonSize, buttonSize*4 + buttonMargin*3), currentAxis, new string[]{ "X","Y","Z","XYZ" }, 1);
			// RepeatButton returns true on every frame it is held, so holding it applies the step
			// again each frame.
			if (GUI.RepeatButton (new Rect (buttonMargin, Screen.height - (buttonMargin + buttonSize), buttonSize, buttonSize), "+")) {
				MakeTransformation(true);
			}
			if (GUI.RepeatButton (new Rect (Screen.width - (buttonMargin + buttonSize), Screen.height - (buttonMargin + buttonSize), buttonSize, buttonSize), "-")) {
				MakeTransformation(false);
			}
			if (GUI.Button (new Rect (Screen.width/2 - (buttonSize / 2), Screen.height - (buttonMargin + buttonSize), buttonSize, buttonSize), "Values")) {
				showTransformations = !showTransformations;
			}
			if (GUI.Button (new Rect (Screen.width/2 - ((buttonSize / 2)+buttonMargin+ buttonSize), Screen.height - (buttonMargin + buttonSize), buttonSize, buttonSize), "Mask")) {
				NREventBus.Instance.RaiseToggleMask();
			}
			if (showTransformations) {
				// The box and the layout area share one rect between the two selector columns.
				GUI.Box(new Rect(buttonMargin*2+buttonSize, Screen.height-(buttonSize*4 + buttonMargin*4), Screen.width-(buttonSize*2 + buttonMargin*4), buttonSize*3 + buttonMargin*2), string.Empty);
				GUILayout.BeginArea(new Rect(buttonMargin*2+buttonSize, Screen.height-(buttonSize*4 + buttonMargin*4), Screen.width-(buttonSize*2 + buttonMargin*4), buttonSize*3 + buttonMargin*2));
				GUILayout.Label("Scale X: " + DebugTransformation.ScaleX.Value);
				GUILayout.Label("Scale Y: " + DebugTransformation.ScaleY.Value);
				GUILayout.Label("Scale Z: " + DebugTransformation.ScaleZ.Value);
				GUILayout.Label("Translation X: " + DebugTransformation.TranslationX.Value);
				GUILayout.Label("Translation Y: " + DebugTransformation.TranslationY.Value);
				GUILayout.Label("Translation Z: " + DebugTransformation.TranslationZ.Value);
				GUILayout.Label("Yaw: " + DebugTransformation.Yaw.Value);
				GUILayout.Label("Pitch: " + DebugTransformation.Pitch.Value);
				GUILayout.Label("Roll: " + DebugTransformation.Roll.Value);
				GUILayout.EndArea();
			}
		}
	}
	
	void MakeTransformation(bool increment)
	{
		// Each call moves 0.5 units along a local axis, rotates 1 degree about it, or scales by
		// 1%. With XYZ selected only scaling acts, because the translation and rotation switches
		// leave the axis at zero.
		float delta = 0;
		Vector3 axis = Vector3.zero;
		switch (currentTransformation) {
		case 0:
			delta = (increment)?0.5f:-0.5f;
			switch (currentAxis) {
			case 0:
				axis = new Vector3(delta,0,0);
				break;
			case 1:
				axis = new Vector3(0,delta,0);
				break;
			case 2:
				axis = new Vector3(0,0,delta);
				break;
			}
			contentInstance.transform.Translate(axis, Space.Self);
			break;
		case 1:
			delta = (increment)?1:-1;
			switch (currentAxis) {
			case 0:
				axis = new Vector3(delta,0,0);
				break;
			case 1:
				axis = new Vector3(0,delta,0);
				break;
			case 2:
				axis = new Vector3(0,0,delta);
				break;
			}
			contentInstance.transform.Rotate(axis, Space.Self);
			break;
		case 2:
			delta = (increment)?0.01f:-0.01f;
			switch (currentAxis) {
			case 0:
				axis = new Vector3(delta,0,0);
				break;
			case 1:
				axis = new Vector3(0,delta,0);
				break;
			case 2:
				axis = new Vector3(0,0,delta);
				break;
			case 3:
				axis = new Vector3(delta,delta,delta);
				break;
			}
			// Adding scale times delta per axis multiplies the scale by 1.01 or 0.99, so an X
			// scale of 2 becomes 2.02.
			contentInstance.transform.localScale = contentInstance.transform.localScale + Vector3.Scale(contentInstance.transform.localScale, axis);
			break;
		}
		UpdateDebugTransformation();
	}
	
	
	void UpdateDebugTransformation()
	{
		// The values are remapped from Unity axes: TranslationY takes world z, TranslationZ is the
		// negated world y, and Roll, Pitch and Yaw take Euler x, y and z.
		DebugTransformation.TranslationX = contentInstance.transform.position.x;
		DebugTransformation.TranslationY = contentInstance.transform.position.z;
		DebugTransformation.TranslationZ = -1 * contentInstance.transform.position.y;
		DebugTransformation.Roll = contentInstance.transform.rotation.eulerAngles.x;
		DebugTransformation.Pitch = contentInstance.transform.rotation.eulerAngles.y;
		DebugTransformation.Yaw = contentInstance.transform.rotation.eulerAngles.z;
		// Scale is reported as a ratio to the captured initial scale, so 2.02 against an initial 2
		// shows 1.01.
		DebugTransformation.ScaleX = contentInstance.transform.localScale.x/initialScale.x;
		DebugTransformation.ScaleY = contentInstance.transform.localScale.y/initialScale.y;
		DebugTransformation.ScaleZ = contentInstance.transform.localScale.z/initialScale.z;
	}
}
