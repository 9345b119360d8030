/*
 * Receives NGUI press and drag messages and sets NGUIOrchestrator's INPUT_ON_NGUI_CONTROL while a
 * press or drag is on this object, clearing it on release or drag end.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class NGUIInputDetector : MonoBehaviour
{
    private void OnPress(bool isPressed)
    {
        NGUIOrchestrator.Instance.INPUT_ON_NGUI_CONTROL = isPressed;
    }

    private void OnDrag(Vector2 delta)
    {
        NGUIOrchestrator.Instance.INPUT_ON_NGUI_CONTROL = true;
    }

    private void OnDragEnd()
    {
        NGUIOrchestrator.Instance.INPUT_ON_NGUI_CONTROL = false;
    }
}
