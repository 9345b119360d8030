/*
 * Turns presses, drags and releases of the primary mouse button into world-space gesture events
 * for a cover-flow strip. Each frame Update casts a ray from the camera through the pointer. A
 * press that hits a collider records the press point and raises OnInitialTouch. While the button
 * is held, each hit more than MIN_DRAG_DISTANCE pixels from the press point raises OnDrag. On
 * release, a gesture that never dragged raises OnSelection with the last hit object; otherwise it
 * raises OnRelease. wasTouched and hasMoved carry the gesture's state between frames.
 */
using UnityEngine;

public class CoverFlowController : MonoBehaviour
{
		/// <summary>
		/// Measured in screen pixels against the press point, not the previous drag point.
		/// </summary>
		private const float MIN_DRAG_DISTANCE = 1f;

		public Camera camera;
		public LayerMask myLayerMask;

		private Ray ray;
		/// <summary>
		/// Kept across frames, so on release it still holds the last object the held ray hit.
		/// </summary>
		private RaycastHit hit;
		private Vector2 screenInitialPosition;
		private Vector3 worldInitialPosition;
		private Vector2 screenDragPosition;
		private Vector3 worldDragPosition;
		private Vector2 screenReleasePosition;
		private Vector3 worldReleasePosition;

		/// <summary>
		/// Set only by a press whose ray hit a collider and cleared on button up; drag and release
		/// handling run only while it is set.
		/// </summary>
		private bool wasTouched = false;
		/// <summary>
		/// Decides on release whether the gesture counts as a selection or as the end of a drag.
		/// </summary>
		private bool hasMoved = false;


		public delegate void OnInitialTouchEvent (Vector3 touchPosition);

		public event OnInitialTouchEvent OnInitialTouch;

		public delegate void OnDragEvent (Vector3 dragPosition);

		public event OnDragEvent OnDrag;

		public delegate void OnReleaseEvent ();

		public event OnReleaseEvent OnRelease;

		public delegate void OnSelectionEvent (GameObject selectedObject);

		public event OnSelectionEvent OnSelection;

		/// <summary>
		/// Raises the initial touch event.
		/// </summary>
		public void RaiseInitialTouch (Vector3 touchPosition)
		{
				if (OnInitialTouch != null) {
						OnInitialTouch (touchPosition);
				}
		}

		/// <summary>
		/// Raises the drag event.
		/// </summary>
		/// <param name="dragPosition">Drag position.</param>
		public void RaiseDrag (Vector3 dragPosition)
		{
				if (OnDrag != null) {
						OnDrag (dragPosition);
				}
		}

		/// <summary>
		/// Raises the release event.
		/// </summary>
		public void RaiseRelease ()
		{
				if (OnRelease != null) {
						OnRelease ();
				}
		}

		/// <summary>
		/// Raises the selection event.
		/// </summary>
		public void RaiseSelection (GameObject selectedObject)
		{
				if (OnSelection != null) {
						OnSelection (selectedObject);
				}
		}




		// Use this for initialization
		void Awake ()
		{
				// Replaces any camera assigned in the Inspector with the main camera.
				camera = Camera.main;
		}

		void Start ()
		{
		}
	
		// Update is called once per frame
		void Update ()
		{
				ray = this.camera.ScreenPointToRay (Input.mousePosition);

				// A press that hits nothing leaves wasTouched false, so the whole gesture is
				// ignored.
				if (Input.GetMouseButtonDown (0)
						&& Physics.Raycast (ray, out (hit), camera.farClipPlane)) {

						screenInitialPosition = Input.mousePosition;
						worldInitialPosition = new Vector3 (hit.point.x, hit.point.y, hit.point.z);
				
						RaiseInitialTouch (worldInitialPosition);

						wasTouched = true;
				}

				// if the touch was detected before, ...drag the "filmstrip"
				if (wasTouched) {
						RaycastHit heldHit;
						if (Input.GetMouseButton (0)
								&& Physics.Raycast (ray, out (heldHit), camera.farClipPlane)) {
								// If the pointer leaves every collider while held, hit keeps the
								// last object and no drag is raised.
								hit = heldHit;

								screenDragPosition = Input.mousePosition;
					
								// Example: a press at (100,200) and the pointer at (101,200) give
								// a distance of 1, which is not greater than 1, so no drag; at
								// (102,200) the distance is 2 and OnDrag fires.
								if (Vector2.Distance (screenDragPosition, screenInitialPosition) > MIN_DRAG_DISTANCE) {
										worldDragPosition = new Vector3 (hit.point.x, hit.point.y, hit.point.z);

										RaiseDrag (worldDragPosition);
										hasMoved = true;
								}
						}
			
						if (Input.GetMouseButtonUp (0)
								&& wasTouched) {
			
								// select the item in focus!
								if (!hasMoved) {

										// On the release frame GetMouseButton is already false, so
										// hit is the object from the press or the last held frame.
										RaiseSelection (hit.transform.gameObject);
								} else {
					
										RaiseRelease ();
										hasMoved = false;
								}
				
								wasTouched = false;
						}
				}
		}

		void ScreenOrientationHasChanged ()
		{
		}

		void OnDestroy ()
		{
		}
}
