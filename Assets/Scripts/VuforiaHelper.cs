/*
 * Wraps Vuforia's TrackerManager for the image tracker: checking that it exists, starting,
 * stopping, restarting or deinitialising it, listing and deactivating active datasets, and
 * destroying trackable behaviours. Each method looks the tracker up afresh; the null-guarded ones
 * do nothing when no image tracker exists, while GetAllActiveDataSets and DeactivateDataSet
 * dereference it directly. DisposeVuforia chains these to tear tracking down: datasets first, then
 * behaviours with their GameObjects, then stopping the tracker.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class VuforiaHelper : MonoBehaviour
{
	public VuforiaHelper()
	{
	}

	public static bool IsVuforiaEnabled()
	{
		// True only once an image tracker has been created.
		bool enabled = false;
		var imageTracker = TrackerManager.Instance.GetTracker<ImageTracker>();
		if (imageTracker != null)
		{
			enabled = true;
		}

		return enabled;
	}

	public static void StartVuforiaTracker()
	{
		var imageTracker = TrackerManager.Instance.GetTracker<ImageTracker>();
		if (imageTracker != null)
		{
			imageTracker.Start();
		}
	}

	public static void StopVuforiaTracker()
	{
		var imageTracker = TrackerManager.Instance.GetTracker<ImageTracker>();
		if (imageTracker != null)
		{
			imageTracker.Stop();
		}
	}

	public static void ResetVuforiaTracker()
	{
		var imageTracker = TrackerManager.Instance.GetTracker<ImageTracker>();
		if (imageTracker != null)
		{
			imageTracker.Stop();
			imageTracker.Start();
		}
	}

	public static void DeinitVuforiaTracker()
	{
		TrackerManager.Instance.DeinitTracker<ImageTracker>();
	}

	public static void ActivateExtendedTracking(GameObject trackable)
	{
		// The GameObject must carry an ImageTargetBehaviour, or GetComponent returns null and this
		// throws.
		trackable.GetComponent<ImageTargetBehaviour>().ImageTarget.StartExtendedTracking();
	}

	public static ImageTracker GetImageTracker()
	{
		return (TrackerManager.Instance.GetTracker<ImageTracker>());
	}

	public static List<DataSet> GetAllActiveDataSets()
	{
		ImageTracker tracker = GetImageTracker();
		IEnumerable<DataSet> activeDataSetsEnumerable = tracker.GetActiveDataSets();
		// ToList materialises the sequence before callers start deactivating its entries.
		return activeDataSetsEnumerable.ToList();
	}

	public static bool DeactivateDataSet(DataSet dataSet)
	{
		ImageTracker tracker = GetImageTracker();
		return tracker.DeactivateDataSet(dataSet);
	}

	public static List<TrackableBehaviour> GetAllTrackableBehaviours()
	{
		IEnumerable<TrackableBehaviour> behavioursEnumerable = TrackerManager.Instance.GetStateManager().GetTrackableBehaviours();
		return behavioursEnumerable.ToList();
	}

	public static void DestroyTrackableBehaviour(TrackableBehaviour trackableBehaviour)
	{
		TrackerManager.Instance.GetStateManager().DestroyTrackableBehavioursForTrackable(trackableBehaviour.Trackable, true);
	}

	public static void DisposeVuforia()
	{
		//Get the set of active datasets and deactivate them. 
		List<DataSet> activeDataSets = GetAllActiveDataSets();
		foreach (DataSet dataSet in activeDataSets)
		{
			DeactivateDataSet(dataSet);
		}
		//Get a list of all the tarckable behaviours and remove them. 
		List<TrackableBehaviour> behaviours = GetAllTrackableBehaviours();
		foreach (TrackableBehaviour trackableBehaviour in behaviours)
		{
			// The behaviour list was copied beforehand, so destroying entries does not disturb
			// this loop; Destroy removes the GameObject at the end of the frame.
			DestroyTrackableBehaviour(trackableBehaviour);
			Destroy(trackableBehaviour.gameObject);
		}
		//Shutdown the tracker
		StopVuforiaTracker();
	}
}
