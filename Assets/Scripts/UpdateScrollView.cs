/*
 * Resets the scroll view's position whenever itemDetail's orientation observer reports a change.
 */
using UnityEngine;

public class UpdateScrollView : MonoBehaviour
{

	public UIScrollView scrollView;
	public ItemDetail itemDetail;
	
	private void Awake()
	{
	
		DebugHelper.Log("Awaking ScrollView..." + scrollView.name);
		// itemDetail.screenOrientationObserver must already be assigned when this Awake runs.
		itemDetail.screenOrientationObserver.OnOrientationHasChanged += UpdateView;
		
	}
	
	private void OnDestroy()
	{
		DebugHelper.Log("Destroying ScrollView..." + scrollView.name);
		itemDetail.screenOrientationObserver.OnOrientationHasChanged -= UpdateView;
		
	}
	
	void UpdateView (ScreenOrientation currentOrientation)
	{
		DebugHelper.Log("Updating ScrollView..." + scrollView.name);
		
		scrollView.ResetPosition();
	}
	
}
