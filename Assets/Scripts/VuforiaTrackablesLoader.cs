using System.Collections;
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Reflection;
using Vuforia;

/// <summary>
/// Loads a Vuforia data set from an absolute path, names each trackable's GameObject after its
/// trackable and reports them by name.
/// </summary>
public class VuforiaTrackablesLoader : NRComponentBase
{
    #region DELEGATES

    /// <summary>
    /// OnLoadingTrackablesIsDone Delegate
    /// </summary>
    public delegate void OnLoadingTrackablesIsDoneEvent(Dictionary<string, GameObject> trackables);
    /// <summary>
    /// OnLoadingTrackablesError Delegate
    /// </summary>
    public delegate void OnLoadingTrackablesErrorEvent();

    /// <summary>
    /// OnLoadingTrackablesIsDone Event
    /// </summary>
    public event OnLoadingTrackablesIsDoneEvent OnLoadingTrackablesIsDone;
    /// <summary>
    /// OnLoadingTrackablesError Event
    /// </summary>
    public event OnLoadingTrackablesErrorEvent OnLoadingTrackablesError;
    #endregion

    #region PUBLIC_METHODS
    /// <summary>
    /// Raises the loading trackables is done event.
    /// </summary>
    public void RaiseLoadingTrackablesIsDone(Dictionary<string, GameObject> trackables)
    {
        if (OnLoadingTrackablesIsDone != null)
        {
            OnLoadingTrackablesIsDone(trackables);
        }
    }
    /// <summary>
    /// Raises the loading trackables error event.
    /// </summary>
    public void RaiseLoadingTrackablesError()
    {
        if (OnLoadingTrackablesError != null)
        {
            OnLoadingTrackablesError();
        }
    }
    /// <summary>
    /// Loads the trackables.
    /// </summary>
    public void LoadTrackables(DataFile dataFile)
    {

        if (!QCARRuntimeUtilities.IsQCAREnabled())
        {
            RaiseLoadingTrackablesError();
            return;
        }

        if (QCARRuntimeUtilities.IsPlayMode())
        {
            // on device this is done by the QCARInitialization behaviour
            QCARUnity.CheckInitializationError();
        }

        imageTracker = TrackerManager.Instance.GetTracker<ImageTracker>();
        // The tracker is stopped before the data set is created and activated.
        imageTracker.Stop();

        // localpath must end with a separator, since the two parts are joined without one.
        string dataSetPath = dataFile.localpath + dataFile.name;

        if (!DataSet.Exists(dataSetPath, DataSet.StorageType.STORAGE_ABSOLUTE))
        {
            DebugHelper.LogError("DataSetLoadBehaviour: Data Set Does Not Exist: " + dataSetPath);
            RaiseLoadingTrackablesError();
            return;
        }
        

        this.dataSet = imageTracker.CreateDataSet();
        if (!this.dataSet.Load(dataSetPath, DataSet.StorageType.STORAGE_ABSOLUTE))
        {
            DebugHelper.LogError("DataSetLoadBehaviour: Data Set Load Failed: " + dataSetPath);
            imageTracker.DestroyDataSet(this.dataSet, false);
            RaiseLoadingTrackablesError();
            return;
        }

        this.FixDataSet(this.dataSet);

        if (imageTracker.ActivateDataSet(this.dataSet))
        {

            IEnumerable<TrackableBehaviour> trackableBehaviours = TrackerManager.Instance.GetStateManager().GetTrackableBehaviours();

            Dictionary<string, GameObject> trackables = new Dictionary<string, GameObject>();

            foreach (TrackableBehaviour trackableBehaviour in trackableBehaviours)
            {
				// Renaming lets marker events match these GameObjects by name against content
				// keys.
				trackableBehaviour.gameObject.name = trackableBehaviour.TrackableName;

                // Add the Handler to the GameObject
                trackableBehaviour.gameObject.AddComponent<NRVuforiaTrackableEventHandler>();

				// Dictionary.Add throws if two trackable behaviours share a name.
				trackables.Add(trackableBehaviour.TrackableName, trackableBehaviour.gameObject);
            }

            RaiseLoadingTrackablesIsDone(trackables);
        }
        else
        {
            DebugHelper.LogError("DataSetLoadBehaviour: Data Set Activation Failed: " + this.dataSet.Path);
            imageTracker.DestroyDataSet(this.dataSet, false);
            RaiseLoadingTrackablesError();
            return;
        }
        
        //Destroy itself after the initialization is done.
        Destroy(this);

    }

	/// <summary>
    /// We must fix the size of the trackables given that UAP is using inches by default
    /// thus making our measurements inconsistents with the ones used in the editor.
    /// 
    /// </summary>
    /// <param name="dataSet"></param>
	private void FixDataSet(DataSet dataSet)
	{

        foreach (var trackable in dataSet.GetTrackables())
        {

			// GetSize and SetSize are called through reflection, so a trackable type lacking
			// either method throws here.
			Vector2 oldSize = (Vector2)trackable.GetType().GetMethod("GetSize").Invoke(trackable, null);

			//Width and height of the trackable in pixels
			float ratio = (oldSize.x / oldSize.y);

			oldSize.y = oldSize.x;
			// The height becomes the old width and the width is scaled by the aspect ratio; for
			// example 20x10 becomes 40x20. A zero height gives an infinite ratio.
			oldSize.x = oldSize.x * ratio;

            trackable.GetType().GetMethod("SetSize").Invoke(trackable, new object[] { oldSize });
        }

    }
    #endregion //PUBLIC_METHODS

    #region PRIVATE_MEMBERS
    private DataSet dataSet;
    private ImageTracker imageTracker;
    #endregion //PRIVATE_MEMBERS
}
