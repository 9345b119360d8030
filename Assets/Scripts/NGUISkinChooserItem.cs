/*
 * View for one skin: Initialize puts the item's name in both labels and its texture in the
 * UITexture, and Toggle flips the label's optional toggle component and the fade of the selection
 * highlight.
 */
using UnityEngine;

public class NGUISkinChooserItem : MonoBehaviour
{
    public UITexture texture;
    public UILabel label;
    public UILabel labelSelected;

    public GameObject selected;

    public int index;

    public void Initialize(SkinChooserItem item)
    {
        label.text = item.name;
        labelSelected.text = item.name;

        texture.mainTexture = item.texture;
    }

    public void Toggle()
    {
        if (this.label.GetComponent<NGUIToggleComponent>() != null)
        {
            this.label.GetComponent<NGUIToggleComponent>().Toggle();
        }

        this.selected.GetComponent<TweenAlpha>().Toggle();
    }
}
