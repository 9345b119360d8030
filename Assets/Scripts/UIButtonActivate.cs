using UnityEngine;

/// <summary>
/// Attaching this script to a button will activate another game object when it's clicked.
/// It also works with checkboxes. One of the game object's children can contain the "unchecked" sprite,
/// while the other can contain the "checked" sprite.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Button Activate")]
public class UIButtonActivate : MonoBehaviour
{
	public GameObject target;
	public bool state = true;

	/// <summary>
	/// Sets the target to state on every click rather than toggling it. A null target is ignored.
	/// </summary>
	void OnClick ()
	{
		if (target != null) NGUITools.SetActive(target, state);
	}
}
