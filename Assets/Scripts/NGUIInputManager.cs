using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Turns raw touches into tap, move, rotation and pinch events on the event bus.
/// </summary>
public class NGUIInputManager : MonoBehaviour
{
    /// <summary>
    /// Layer 8 is movable objects and layer 9 is touchable ones; each raycast uses only one of
    /// them.
    /// </summary>
    int layerMaskMovable = 1 << 8;
    int layerMaskActivated = 1 << 9;

    private Ray ray;
    private RaycastHit hit;
    private Vector3 hitTouchPosition;
    private bool isUsingGUI;
    private bool inputHastStarted;
    private bool hasMoved;
    private int firstTouchId = -1;
    private Vector2 lastPositionVectorDouble = Vector2.zero;
    private Vector2 lastPositionVector = Vector2.zero;
    
    private void Update()
    {
        // Input.touchCount > 0		Analyzes Device Touches.
        if (Input.touchCount > 0)
        {
            // Input.touchCount = 1     Analyzes One Touch Input.
            if (Input.touchCount == 1)
            {
                //BEGINS capturing touch input.
                if (Input.touches[0].phase == TouchPhase.Began)
                {
                    // The start point for the 25-pixel movement threshold that separates a tap
                    // from a drag.
                    lastPositionVector = Input.touches[0].position;
                }

                // Skips frame when input began (Only on next frame calculates movement).
                if (!inputHastStarted)
                {
                    // The first frame of contact only arms the detector; events start on the next
                    // frame.
                    inputHastStarted = true;
                }
                else
                {
                    // Clearing the two-finger baseline makes a later pinch start from its own
                    // first frame rather than a stale vector.
                    lastPositionVectorDouble = Vector2.zero;

                    // Calculate a ray from the camera towards this position.
                    ray = Camera.main.ScreenPointToRay(Input.touches[0].position);
                    // Cast the ray. Ignore Anything besides Layer 9 (Touchable).
                    Physics.Raycast(ray, out hit, Camera.main.farClipPlane, layerMaskActivated);

                    // A finger that moves more than 25 pixels from where it began is reported as
                    // moved on release, not as a tap.
                    if (Vector2.Distance(lastPositionVector, Input.touches[0].position) > 25)
                    {
                        hasMoved = true;
                    }

                    // Checks if Touch Input has changed to Ended or Cancelled (Example: Out of Bounds), then Triggers Tap event.
                    if ((Input.touches[0].phase == TouchPhase.Ended || Input.touches[0].phase == TouchPhase.Canceled) && !NGUIOrchestrator.Instance.INPUT_ON_NGUI_CONTROL)
                    {
                        // The hit comes from the touchable layer 9 raycast; the ray is cast again
                        // for layer 8 right after, so keep this order.
                        NREventBus.Instance.RaiseInputUp(Input.touches[0].position, hit, hasMoved);
                    }

                    // Cast the ray. Ignore Anything besides Layer 8 (Movable).
                    Physics.Raycast(ray, out hit, Camera.main.farClipPlane, layerMaskMovable);

                    // Checks if Single Touch Input changed finger (If continuous Single touch.)
                    if (firstTouchId != Input.touches[0].fingerId)
                    {
                        // A new finger, or the first frame after release, resets single-touch
                        // state before move events begin.
                        if (!NGUIOrchestrator.Instance.INPUT_ON_NGUI_CONTROL)
                        {
                            NREventBus.Instance.RaiseResetSingleInput(Input.touches[0].position, hit);
                        }

                        firstTouchId = Input.touches[0].fingerId;
                    }

                    // Triggers input moved when the touch is not on an NGUI control.
                    if (!NGUIOrchestrator.Instance.INPUT_ON_NGUI_CONTROL)
                    {
                        NREventBus.Instance.RaiseInputMoved(Input.touches[0].position, hit);
                    }
                }
            }

            #region Input.TouchCount = 2 (Double)
            // Input.TouchCount = 2 (Two Touch Inputs).
            if (Input.touchCount == 2)
            {
                // Resetting single-touch state means lifting one of two fingers starts a fresh
                // single touch.
                firstTouchId = -1;
                lastPositionVector = Vector2.zero;
                hasMoved = false;

                // Skips frame when input began (Only on next frame calculates movement)
                if (!inputHastStarted)
                {
                    inputHastStarted = true;
                }
                else
                {
                    // A zero vector is the marker for no baseline, so the first two-finger frame
                    // reports a zero angle and a pinch of 100.
                    if (lastPositionVectorDouble == Vector2.zero)
                    {
                        lastPositionVectorDouble = Input.touches[1].position - Input.touches[0].position;
                    }

                    Vector3 newVector = Input.touches[1].position - Input.touches[0].position;
                    float angle = Vector2.Angle(newVector, lastPositionVectorDouble);
                    // The sign of the cross product's z tells the rotation direction, since
                    // Vector2.Angle is always unsigned.
                    Vector3 cross = Vector3.Cross(newVector, lastPositionVectorDouble);

                    if (!NGUIOrchestrator.Instance.INPUT_ON_NGUI_CONTROL)
                    {
                        NREventBus.Instance.RaiseRotationDetected(angle, cross);
                    }

                    // The percentage of the previous finger spread, for example 110 when 200
                    // pixels grows to 220; frames are compared one to the next, not to the start.
                    float pinch = (newVector.magnitude * 100) / lastPositionVectorDouble.magnitude;

                    if (!NGUIOrchestrator.Instance.INPUT_ON_NGUI_CONTROL)
                    {
                        NREventBus.Instance.RaisePinchDetected(pinch);
                    }

                    // The baseline rolls forward each frame, so every rotation and pinch value is
                    // a per-frame delta.
                    lastPositionVectorDouble = newVector;
                }
            }
            #endregion
        }
        else
        {
            // With no touches, all gesture state resets so the next touch starts with a skipped
            // frame.
            firstTouchId = -1;
            lastPositionVector = Vector2.zero;
            lastPositionVectorDouble = Vector2.zero;

            inputHastStarted = false;
            isUsingGUI = false;
            hasMoved = false;
        }
    }
}
