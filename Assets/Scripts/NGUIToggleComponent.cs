/*
 * Gives UI events simple calls to flip, set or clear the UIToggle taken from the same object in
 * Awake.
 */
using UnityEngine;

public class NGUIToggleComponent : MonoBehaviour
{
    public UIToggle toggle;

    private void Awake()
    {
        this.toggle = GetComponent<UIToggle>();
    }

    public void Toggle()
    {
        this.toggle.value = !this.toggle.value;
    }

    public void Select()
    {
        this.toggle.value = true;
    }

    public void DeSelect()
    {
        this.toggle.value = false;
    }
}
