/*
 * Resets a scroll view's position whenever the linked item's orientation observer reports a
 * change, and logs on awake, destroy and each reset.
 */
using UnityEngine;

public class UpdateScrollViewFC : MonoBehaviour
{
		public UIScrollView scrollView;
		public ItemFC item;

		void Awake ()
		{
				DebugHelper.Log ("Awaking ScrollView..." + scrollView.name);

				// item.screenOrientationObserver must be set before this Awake; OnDestroy removes
				// the same handler.
				item.screenOrientationObserver.OnOrientationHasChanged += UpdateView;
		}

		void OnDestroy ()
		{
				DebugHelper.Log ("Destroying ScrollView..." + scrollView.name);

				item.screenOrientationObserver.OnOrientationHasChanged -= UpdateView;
		}

		void UpdateView (ScreenOrientation currentOrientation)
		{
				DebugHelper.Log ("Updating ScrollView..." + scrollView.name);
				scrollView.ResetPosition ();
		}
}
