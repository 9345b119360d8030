/*
 * Builds a scrollable gallery: Initialize sets the background and starts LoadImages, which clones
 * a hidden template under the grid once per item, waits a frame, then repositions the grid. When
 * the grid reports it has repositioned, GridHasRepositioned centers on the item at itemToStart.
 * From then on, each finished centering moves the isCentered flag from the previous item's texture
 * to the newly centered one.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GalleryOrchestrator : MonoBehaviour 
{   
 
	public GameObject itemTemplate;
	public UIGrid grid;
	public UITexture textureBackground;
	public BoxCollider scrollCollider;
	public List<GalleryItem> items;
	public ScreenOrientationObserver screenOrientationObserver;
	
	private GalleryItemComponent centeredItem;
	private int itemToStart;
    
    private void Awake()
	{
		if(GetComponent<ScreenOrientationObserver>() == null)
		{
			screenOrientationObserver = this.gameObject.AddComponent<ScreenOrientationObserver>();
		}
		
		grid.GetComponent<UICenterOnChild>().onFinished += ItemIsCentered;
	}
	
	private void OnDestroy()
	{
		grid.GetComponent<UICenterOnChild>().onFinished -= ItemIsCentered;
	}
	
	protected virtual	void GridHasRepositioned()
	{
		// One-shot: the handler unsubscribes itself so later repositions do not re-center on the
		// start item.
		grid.onReposition -= GridHasRepositioned;
		grid.GetComponent<UICenterOnChild>().onFinished += GridIsReady;
		// itemToStart must be a valid index into items, or this throws.
		grid.GetComponent<UICenterOnChild>().CenterOn(items[itemToStart].Instance.transform);
		
	}
	
	private void GridIsReady()
	{
		grid.GetComponent<UICenterOnChild>().onFinished -= GridIsReady;
	}
	
	protected virtual void ItemIsCentered()
	{
		if(centeredItem != null)
		{
			centeredItem.texture.isCentered = false;
		}
		
		if(grid.GetComponent<UICenterOnChild>().centeredObject != null)
		{
			centeredItem = grid.GetComponent<UICenterOnChild>().centeredObject.GetComponent<GalleryItemComponent>();

			centeredItem.texture.isCentered = true;   
		}
		
	}
	
    public void Initialize(bool cameraOn, Texture2D background, List<GalleryItem> items, int itemToStart)
    {
		this.items = items;
		
		this.itemToStart = itemToStart;
    	
        // With the camera off, a non-null background is shown; with the camera on, the background
        // is cleared and hidden; camera off with a null background leaves the widget unchanged.
        if (!cameraOn && background != null)
            textureBackground.mainTexture = background;
        else if(cameraOn)
        {
            textureBackground.mainTexture = null;
            textureBackground.alpha = 0;
        }
            
        itemTemplate.SetActive(false);
		
		StartCoroutine(LoadImages(items)); 
    }
    
	public IEnumerator LoadImages(List<GalleryItem> items)
    {      
        
        for(int i = 0; i < items.Count; i++)
        {
			items[i].Instance = NGUITools.AddChild(grid.gameObject, itemTemplate);
			items[i].Instance.name = "Item" + i;
			// The template was deactivated in Initialize, so each clone is activated explicitly.
			items[i].Instance.SetActive(true);
			items[i].Instance.GetComponent<GalleryItemComponent>().Initialize(items[i]);
		   
        }
		
		
       // Waits one frame before destroying the template and laying out the grid.
       yield return 0;

       Destroy(itemTemplate);
	   
	   grid.onReposition += GridHasRepositioned;
	   grid.Reposition();
    }
    
	public IEnumerator CenterOnItem()
	{
		int i = items.Count;
		while(i-- > 0)
		{
			yield return items[i];
		}
		
	}
	
    
}
