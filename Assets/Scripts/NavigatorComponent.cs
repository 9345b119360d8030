/*
 * Draws an on-screen control bar with Unity's immediate-mode GUI that lets the user reset,
 * recolor, move, rotate and scale this object. Awake and Start record the inspector step sizes and
 * the starting transform. OnGUI then rebuilds the layout on every GUI pass and calls the private
 * helpers when a button fires. The move, rotate and resize buttons are RepeatButtons, so their
 * helpers run again on each pass while a button is held. Move and resize steps are scaled by the
 * current x scale, so the object moves and grows in proportion to its size.
 */
using UnityEngine;

public class NavigatorComponent : MonoBehaviour {

	private const string BAR_BACKGROUND_STYLE = "bar_background";
	private const string BAR_BACKGROUND_OPAQUE_STYLE = "bar_background_opaque";
	private const string CLEAN_STYLE = "clean";
	
	/// <summary>
	/// Fraction of the screen used both as the bar width and as the height of the large buttons; at
	/// 1024x768 the bar is 128 px wide and a large button is 96 px high.
	/// </summary>
	private const float GUI_BAR_WIDTH = 0.125f;
	private const float BAR_BACKGROUND_OPAQUE_HEIGHT = 0.025f;
	
	public GUISkin skin;
	public string url = "http://www.product-store.example/en/catalog";

	public Texture2D logo;
	
	public Texture2D reset;
	public Texture2D material;

	public Texture2D moveUp;
	public Texture2D moveDown;
	public Texture2D moveRight;
	public Texture2D moveLeft;
	
	public Texture2D rotateRight;
	public Texture2D rotateLeft;
	
	public Texture2D scaleUp;
	public Texture2D scaleDown;
	
	public Texture2D shop;
	public Texture2D video;
	
	public GameObject board;
	public Material[] materialsList;

	public float scaleModifier;
	public float rotationModifier;
	public float translationModifier;
	public Texture2D customTexture1;
	public Texture2D customTexture2;
	public Texture2D customTexture3;
	public Texture2D customTexture4;
	public Texture2D customTexture5;
	public float customFloat1;
	public float customFloat2;
	public float customFloat3;
	public float customFloat4;
	public float customFloat5;
	public float customString1;
	public float customString2;
	public float customString3;
	public float customString4;
	public float customString5;

	private Vector3 originalScale;
	private Vector3 originalPosition;
	private Vector3 originalRotation;
	private int currentMaterialIndex;
	private float offsetLocalPositionX;
	private float offsetLocalPositionZ;
	private float offsetLocalRotationY;

	/// <summary>
	/// These hold the step sizes as set in the inspector, because scaleModifier and
	/// translationModifier are overwritten on every move or resize.
	/// </summary>
	private float initialScaleModifier;
	private float initialTranslationModifier;

	void Awake() {
		initialScaleModifier = scaleModifier;
		initialTranslationModifier = translationModifier;
	}

	// Use this for initialization
	void Start () {
		// Starting transform restored by the reset button; the rotation is kept as Euler angles
		// and rebuilt with Quaternion.Euler.
		originalScale = transform.localScale;
		originalPosition = transform.localPosition;
		originalRotation = transform.localRotation.eulerAngles;
	}
	
	void OnGUI () {
		
		GUI.skin = skin;
		
		// The bar fills the right edge at full screen height, starting one eighth of the screen
		// width from the right.
		GUILayout.BeginArea(new Rect(Screen.width - (Screen.width * GUI_BAR_WIDTH), 0.0f, Screen.width * GUI_BAR_WIDTH, Screen.height), skin.GetStyle(BAR_BACKGROUND_STYLE));

		
		GUILayout.FlexibleSpace();
		
		GUILayout.Box(logo, skin.GetStyle(CLEAN_STYLE), GUILayout.Height(Screen.height * GUI_BAR_WIDTH));
		
		GUILayout.FlexibleSpace();
		
		if (GUILayout.Button(reset, skin.GetStyle(CLEAN_STYLE), GUILayout.Height(Screen.height * GUI_BAR_WIDTH))) {	
			ResetValues();
		}
		
		GUILayout.FlexibleSpace();
		
		// The material button is greyed out when there is nothing to cycle, and GUI.enabled is set
		// back to true right after so later controls stay active.
		if (materialsList.Length == 0) {
			GUI.enabled = false;
		}

		if (GUILayout.Button(material, skin.GetStyle(CLEAN_STYLE), GUILayout.Height(Screen.height * GUI_BAR_WIDTH))) {
			ChangeMaterial();
		}
		
		GUI.enabled = true; 
		
		GUILayout.FlexibleSpace();

		GUILayout.BeginHorizontal(GUILayout.Height(Screen.height * GUI_BAR_WIDTH / 2));
			GUILayout.FlexibleSpace();
			
			// RepeatButton returns true on every GUI pass while it is held, so the object keeps
			// moving as long as the button is pressed.
			if (GUILayout.RepeatButton(moveUp, skin.GetStyle(CLEAN_STYLE), GUILayout.Height(Screen.height * GUI_BAR_WIDTH / 2), GUILayout.MinWidth(GUI_BAR_WIDTH / 3))) {	
				ChangePosition(Vector3.up);
			}
			
			GUILayout.FlexibleSpace();
		
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal(GUILayout.Height(Screen.height * GUI_BAR_WIDTH / 2));
			if (GUILayout.RepeatButton(moveLeft, skin.GetStyle(CLEAN_STYLE), GUILayout.Height(Screen.height * GUI_BAR_WIDTH / 2), GUILayout.MinWidth(GUI_BAR_WIDTH / 3))) {	
				ChangePosition(Vector3.left);
			}
			
			GUILayout.FlexibleSpace();
			
			if (GUILayout.RepeatButton(moveRight, skin.GetStyle(CLEAN_STYLE), GUILayout.Height(Screen.height * GUI_BAR_WIDTH / 2), GUILayout.MinWidth(GUI_BAR_WIDTH / 3))) {	
				ChangePosition(Vector3.right);
			}
		GUILayout.EndHorizontal();
		
		GUILayout.BeginHorizontal(GUILayout.Height(Screen.height * GUI_BAR_WIDTH / 2));
			GUILayout.FlexibleSpace();
			
			if (GUILayout.RepeatButton(moveDown, skin.GetStyle(CLEAN_STYLE), GUILayout.Height(Screen.height * GUI_BAR_WIDTH / 2), GUILayout.MinWidth(GUI_BAR_WIDTH / 3))) {	
				ChangePosition(Vector3.down);
			}
			
			GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		
		GUILayout.FlexibleSpace();
		
		GUILayout.BeginHorizontal(GUILayout.Height(Screen.height * GUI_BAR_WIDTH / 2));
			// Both rotation buttons turn about the local z axis; forward and back give opposite
			// directions.
			if (GUILayout.RepeatButton(rotateLeft, skin.GetStyle(CLEAN_STYLE), GUILayout.Height(Screen.height * GUI_BAR_WIDTH / 2), GUILayout.MinWidth(GUI_BAR_WIDTH / 2))) {	
				ChangeRotation(Vector3.forward);
			}
			
			if (GUILayout.RepeatButton(rotateRight, skin.GetStyle(CLEAN_STYLE), GUILayout.Height(Screen.height * GUI_BAR_WIDTH / 2), GUILayout.MinWidth(GUI_BAR_WIDTH / 2))) {	
				ChangeRotation(Vector3.back);
			}
		GUILayout.EndHorizontal();
		
		GUILayout.FlexibleSpace();
		
		GUILayout.BeginHorizontal(GUILayout.Height(Screen.height * GUI_BAR_WIDTH / 2));
			if (GUILayout.RepeatButton(scaleDown, skin.GetStyle(CLEAN_STYLE), GUILayout.Height(Screen.height * GUI_BAR_WIDTH / 2), GUILayout.MinWidth(GUI_BAR_WIDTH / 2))) {	
				ChangeSize(-Vector3.one);
			}
			
			if (GUILayout.RepeatButton(scaleUp, skin.GetStyle(CLEAN_STYLE), GUILayout.Height(Screen.height * GUI_BAR_WIDTH / 2), GUILayout.MinWidth(GUI_BAR_WIDTH / 2))) {	
				ChangeSize(Vector3.one);
			}
		GUILayout.EndHorizontal();
		
		GUILayout.FlexibleSpace();
		
		GUILayout.Space(Screen.height * GUI_BAR_WIDTH);
		
		GUILayout.FlexibleSpace();
		
		// The video button is disabled when the root object's TrackableContents has an empty files
		// list; without that component it stays enabled.
		if (transform.root.GetComponent<TrackableContents>() != null){
			if (transform.root.GetComponent<TrackableContents>().files.Count == 0) {
				GUI.enabled = false;
				DebugHelper.Log("transform.root.GetComponent<TrackableContents>().files.Count: " + transform.root.GetComponent<TrackableContents>().files.Count);
			}
		}

			if (GUILayout.Button(video, skin.GetStyle(CLEAN_STYLE), GUILayout.Height(Screen.height * GUI_BAR_WIDTH))) {
			// Sends ShowContentGroup to this object and its ancestors, with no error if none of
			// them handles it.
			SendMessageUpwards("ShowContentGroup", SendMessageOptions.DontRequireReceiver);
			}
		
			
		GUILayout.FlexibleSpace();
		
		GUILayout.EndArea();
		
	}
	
	
	void ResetValues () {
		transform.localScale = originalScale;
		transform.localPosition = originalPosition;
		transform.localRotation = Quaternion.Euler(originalRotation);
	}

	void ChangeMaterial() {
		if (materialsList.Length > 0) {
			// The index wraps to 0, so with three materials it goes 0, 1, 2, 0; because it starts
			// at 0, the first press shows the second material.
			if (currentMaterialIndex < (materialsList.Length - 1)) {
				currentMaterialIndex++;
			} else {
				currentMaterialIndex = 0;
			}	

			board.renderer.material = materialsList[currentMaterialIndex];
		}
	}
	
	void ChangePosition(Vector3 offset) {
		// The step grows with size: a base of 0.01 at x scale 2 gives 0.02 per call.
		translationModifier = transform.localScale.x * initialTranslationModifier;
		transform.localPosition += (offset * translationModifier);
	}
	
	void ChangeRotation(Vector3 offset) {
		// Adds rotationModifier degrees per call about the given axis to the current Euler angles.
		transform.localRotation = Quaternion.Euler(transform.localRotation.eulerAngles + (offset * rotationModifier));
	}
	
	void ChangeSize(Vector3 offset) {
		// The step is proportional to x scale, so growth is geometric: a base of 0.1 at scale 1
		// gives 1.1, then a step of 0.11 gives 1.21. The same amount is added to all three axes.
		scaleModifier = transform.localScale.x * initialScaleModifier;
		transform.localScale += offset * scaleModifier;
		// Clamping with the value itself as the maximum only raises negative components to 0, so
		// shrinking stops at zero scale.
		transform.localScale = new Vector3(
			Mathf.Clamp(transform.localScale.x, 0, transform.localScale.x), 
			Mathf.Clamp(transform.localScale.y, 0, transform.localScale.y),
			Mathf.Clamp(transform.localScale.z, 0, transform.localScale.z)
		);
	}
}
