/*
 * Skin chooser panel. Initialize clones the item template once per SkinChooserItem under the grid,
 * gives each clone its index and name, then destroys the template, so it can build items only
 * once. After the grid has laid out, each item view is filled in, and the first item is selected
 * and centred. A click toggles the clicked item and the one selected before, then raises the skin
 * selection on the bus.
 */
using System.Collections.Generic;
using FentaRen.Events;
using UnityEngine;

public class NGUISkinChooser : MonoBehaviour
{

    #region COMPONENTS

    public GameObject itemTemplate;
    
    public UIGrid grid;
    
    public TweenAlpha tweenAlpha;

    #endregion

    #region FIELDS

    public List<SkinChooserItem> items;

    public SkinChooserItem lastSelectedItem;
    #endregion

    #region INIT
    
    public void Initialize(List<SkinChooserItem> skinItems)
    {
        items = skinItems;
        itemTemplate.SetActive(false);
        for (int i = 0; i < skinItems.Count; i++)
        {
            items[i].instance = NGUITools.AddChild(grid.gameObject,itemTemplate);
            items[i].instance.GetComponent<NGUISkinChooserItem>().index = i;
            items[i].instance.name = items[i].name;
            items[i].instance.SetActive(true);
        }

        Destroy(itemTemplate);
        grid.onReposition += GridHasRepositioned;
        grid.Reposition();
    }
    #endregion

    #region ENABLE/DISABLE

    public void Enable()
    {
        tweenAlpha.PlayForward();
    }

    public void Disable()
    {
        tweenAlpha.PlayReverse();
    }
    #endregion

    #region UIEVENTS

    /// <summary>
    /// Toggle flips state rather than setting it: the clicked item turns on and the previous one
    /// turns off. Clicking the already selected item toggles it twice, so it stays selected.
    /// </summary>
    public void ItemWasClicked(int index)
    {
        if (items[index] != null)
        {
            items[index].instance.GetComponent<NGUISkinChooserItem>().Toggle();
        }

        if (this.lastSelectedItem != null)
        {
            this.lastSelectedItem.instance.GetComponent<NGUISkinChooserItem>().Toggle();
        }
        this.lastSelectedItem = this.items[index];
        NREventBus.Instance.RaiseSkinSelected(index);
    }

    protected virtual void GridHasRepositioned()
    {
        grid.onReposition -= GridHasRepositioned;
        if (items.Count > 0)
        {
            foreach (SkinChooserItem item in items)
            {
                item.instance.GetComponent<NGUISkinChooserItem>().Initialize(item);
            }
        }
        // Needs at least one item, since items[0] is used for the first selection and for
        // centring.
        ItemWasClicked(0);
        grid.GetComponent<UICenterOnChild>().CenterOn(items[0].instance.transform);
    }

    #endregion
}
