using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// INSTRUCTIONS:
/// In order to load trackables from a source once, add this script to a QCARBehaviour
/// component which is always present in a scene.
/// </summary>
public class VuforiaOrchestratorImageTarget : NRGameObjectBase, ITrackerEventHandler
{
    /// <summary>
    /// Awake overwrites this, so the most recently awakened component becomes the instance.
    /// </summary>
    private static VuforiaOrchestratorImageTarget instance = null;

    public delegate void OnVuforiaInitIsDoneEvent();

    public event OnVuforiaInitIsDoneEvent OnVuforiaInitIsDone;

    public void RaiseVuforiaInitIsDone()
    {
        if (OnVuforiaInitIsDone != null)
            OnVuforiaInitIsDone();
    }

    public delegate void OnVuforiaInitErrorEvent();

    public event OnVuforiaInitErrorEvent OnVuforiaInitError;

    public static VuforiaOrchestratorImageTarget Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameObject("VuforiaOrchestratorImage", typeof(VuforiaOrchestratorImageTarget)).
                    GetComponent<VuforiaOrchestratorImageTarget>();
            }
            return instance;
        }
    }

    public void RaiseVuforiaInitError()
    {
        if (OnVuforiaInitError != null)
            OnVuforiaInitError();
    }

    public QCARBehaviour mQCARBehaviour;

    /// <summary>
    /// Initialize must set this before QCAR calls OnInitialized. Otherwise it is null and init is
    /// reported done with nothing loaded.
    /// </summary>
    List<long> datamcids;

    public void OnInitialized()
    {
        DebugHelper.Log("QCAR is Initiliazed");

        LoadTrackables(datamcids);
    }

    public void OnTrackablesUpdated() { }

    void Awake()
    {
        instance = this;
        // OnInitialized, the callback that starts loading, only arrives after this registration.
        mQCARBehaviour.RegisterTrackerEventHandler(this, true);
    }

    public void Initialize(List<long> datamcids)
    {
        this.datamcids = datamcids;
    }

    /// <summary>
    /// Error is raised once per data set that fails; done is raised once for the list, when its last
    /// data set is active. A null or empty list raises done exactly once.
    /// </summary>
    void LoadTrackables(List<long> datmcids)
    {
        if (datmcids != null && datmcids.Count > 0)
        {
            foreach (var datamcid in datmcids)
            {
                string dataFileLocalPath = SharedContentManager.Instance.GetDataFilePath(datamcid);
                LoadTrackable(datamcid, dataFileLocalPath);
            }
        }
        else
        {
            RaiseVuforiaInitIsDone();
        }
    }

    public void LoadTrackable(long datmcid, string dataFileLocalPath)
    {

        // Fails before any data set is created.
        if (!QCARRuntimeUtilities.IsQCAREnabled())
        {
            RaiseVuforiaInitError();
            return;
        }

        if (QCARRuntimeUtilities.IsPlayMode())
        // QCAR-Unity will not be initialized unless a scene using Vuforia is loaded
        // this is to prevent Vuforia from consuming resources before it is needed
        // This is an Editor related workaround, Device initialization is triggered
        // by QCARBehaviour Awake function.
            QCARUnity.CheckInitializationError();

        // Get the image tracker:
        var imageTracker = TrackerManager.Instance.
                               GetTracker<ImageTracker>();

        // Checked first so a missing file never creates an empty data set in the tracker.
        if (!DataSet.Exists(dataFileLocalPath, DataSet.StorageType.STORAGE_ABSOLUTE))
        {
            DebugHelper.LogError("Data Set Does Not Exist: " + dataFileLocalPath);
            RaiseVuforiaInitError();
            return;
        }

        // Create the data set:
        var dataSet = imageTracker.CreateDataSet();

        DebugHelper.Log("Data File Local Path: " + dataFileLocalPath);

        // Load the data set:
        if (!dataSet.Load(dataFileLocalPath,
                     DataSet.StorageType.STORAGE_ABSOLUTE))
        {
            DebugHelper.LogError("Data Set Load Failed: " + dataFileLocalPath);
            imageTracker.DestroyDataSet(dataSet, false);
            RaiseVuforiaInitError();
            return;
        }

        // Activate the data set:
        if (imageTracker.ActivateDataSet(dataSet))
        {
            // The state manager holds the trackables of every data set loaded so far; only this
            // data set's get a handler and a marker component.
            var trackableBehaviours = TrackerManager.Instance.GetStateManager().GetTrackableBehaviours();

            foreach (TrackableBehaviour trackableBehaviour in trackableBehaviours)
            {
                if (!dataSet.Contains(trackableBehaviour.Trackable))
                    continue;
                trackableBehaviour.gameObject.name = "IMG-" + trackableBehaviour.TrackableName;

                // Add the Default Event Handler for changes in tracking status:
                trackableBehaviour.gameObject.AddComponent<NRVuforiaTrackableEventHandler>();

                var markercomp = trackableBehaviour.gameObject.AddComponent<MarkerComponent>();
                markercomp.ActivationType = Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.ExperienceActivationType.Img;
                markercomp.Key = trackableBehaviour.TrackableName;
                markercomp.Id = 0;
                // The identifier is the key with the id appended; for example, key "poster" gives
                // "poster0".
                markercomp.Identifier = markercomp.Key + markercomp.Id;
            }

            if (datmcid == datamcids[datamcids.Count - 1])
                RaiseVuforiaInitIsDone();
        }
        else
        {
            DebugHelper.LogError("Data Set Activation Failed: " + dataSet.Path);
            imageTracker.DestroyDataSet(dataSet, false);
            RaiseVuforiaInitError();
            return;
        }

        // Reached only after successful activation. Every failure path returns before this line.
        base.Unload();
    }
}
