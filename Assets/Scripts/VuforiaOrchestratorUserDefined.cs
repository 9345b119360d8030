/*
 * Builds one user-defined Vuforia image target at a time from the camera view and announces it.
 * Initialize registers this object as the handler of a UserDefinedTargetBuildingBehaviour on the
 * same GameObject; Vuforia then calls OnInitialized, which creates and activates this object's own
 * dataset, and OnFrameQualityChanged, which records the current frame quality. BuildNewTarget
 * stores the id and target name and starts a build only at medium or high quality.
 * OnNewTrackableSource uses that stored name and id, so it relies on BuildNewTarget having run
 * first. Reset and Unload clear the targets again.
 */
using UnityEngine;
using Vuforia;
using System.Linq;

public class VuforiaOrchestratorUserDefined : NRGameObjectBase, IUserDefinedTargetEventHandler
{
    private const string USER_DEFINED_TARGET_NAME = "UserDefinedTarget";
    
	/// <summary>
	/// Can be set in the Unity inspector to reference a ImageTargetBehaviour that is used for user-defined target 
	/// building.
	/// </summary>
	public ImageTargetBehaviour userDefinedTargetTemplate;

    private UserDefinedTargetBuildingBehaviour targetBuildingBehaviour;
    private ImageTracker imageTracker;
    private DataSet dataSet;
    private string targetName;
    private long markerId;
    /// <summary>
    /// Starts at none, so BuildNewTarget does nothing until a frame-quality callback reports medium
    /// or high.
    /// </summary>
    private ImageTargetBuilder.FrameQuality mFrameQuality = ImageTargetBuilder.FrameQuality.FRAME_QUALITY_NONE;


    #region DELEGATES

    /// <summary>
    /// OnVuforiaInitIsDoneEvent Delegate
    /// </summary>
    public delegate void OnVuforiaInitIsDoneEvent();
    /// <summary>
    /// OnVuforiaInitIsDone Event
    /// </summary>
    public event OnVuforiaInitIsDoneEvent OnVuforiaInitIsDone;
    public delegate void OnUserDefinedTargetCreatedEvent(string name, GameObject target);
    public event OnUserDefinedTargetCreatedEvent OnUserDefinedTargetCreated;

    #endregion

    #region PUBLIC_METHODS

    private static VuforiaOrchestratorUserDefined instance = null;

    /// <summary>
    /// Returns the component recorded by Awake, or creates a new GameObject carrying only this
    /// component; such an object has no UserDefinedTargetBuildingBehaviour, so Initialize registers
    /// nothing there.
    /// </summary>
    public static VuforiaOrchestratorUserDefined Instance
    {
        get {
            if (instance == null)
            {
                instance = new GameObject("VuforiaUserDefinedOrchestrator", typeof(VuforiaOrchestratorUserDefined)).GetComponent<VuforiaOrchestratorUserDefined>();
            }
            return instance;
        }
    }

    /// <summary>
    /// Raises the vuforia init is done event.
    /// </summary>
    public void RaiseVuforiaInitIsDone()
    {
        if (OnVuforiaInitIsDone != null)
        {
            OnVuforiaInitIsDone();
        }
    }

    public void RaiseUserDefinedTargetCreated(string name, GameObject target)
    {
        if (OnUserDefinedTargetCreated != null)
        {
            OnUserDefinedTargetCreated(name, target);
        }
    }

    #endregion


    void Awake()
    {
        // A scene-placed instance becomes the one Instance returns, replacing any earlier one.
        instance = GetComponent<VuforiaOrchestratorUserDefined>();
    }

    protected override void Unload()
    {
        NREventBus.Instance.RaiseHideUDButton();
        imageTracker = TrackerManager.Instance.GetTracker<ImageTracker>();
        // dataSet is null until OnInitialized has run with a tracker; then there is nothing to
        // release.
        if (dataSet != null)
        {
            imageTracker.DeactivateDataSet(dataSet);
            dataSet.DestroyAllTrackables(true);
            // After destroying this dataset's trackables, every dataset on the tracker is
            // destroyed, not only this component's.
            imageTracker.DestroyAllDataSets(true);
        }
        base.Unload();
    }

    public void Initialize()
    {
        RegisterAsTrackableEventHandler();
        RaiseVuforiaInitIsDone();
    }

    public void BuildNewTarget(long id)
    {
        if (mFrameQuality == ImageTargetBuilder.FrameQuality.FRAME_QUALITY_MEDIUM || mFrameQuality == ImageTargetBuilder.FrameQuality.FRAME_QUALITY_HIGH)
        {
            this.markerId = id;
            // Example: id 42 gives the target name "UserDefinedMarker-42", which
            // OnNewTrackableSource later gives to the new target object.
            this.targetName = string.Format("{0}-{1}", "UserDefinedMarker", id.ToString());
            // The template's width is passed as the target width, so a built target has the same
            // width as the template.
            this.GetComponent<UserDefinedTargetBuildingBehaviour>().BuildNewTarget(this.targetName, userDefinedTargetTemplate.GetSize().x);
        }
    }

    private void RegisterAsTrackableEventHandler()
    {
        targetBuildingBehaviour = GetComponent<UserDefinedTargetBuildingBehaviour>();
        // Register it as a handler of User Defined Target building callbacks:
        if (targetBuildingBehaviour)
        {
            // Without the building behaviour no callbacks are routed here, so OnInitialized,
            // OnFrameQualityChanged and OnNewTrackableSource are not called for this object.
            targetBuildingBehaviour.RegisterEventHandler(this);
        }
    }

    public void OnInitialized()
    {
        this.imageTracker = TrackerManager.Instance.GetTracker<ImageTracker>();
        if (this.imageTracker != null)
        {
            // The dataset exists only if a tracker was available; OnNewTrackableSource and Unload
            // use this.dataSet afterwards.
            this.dataSet = this.imageTracker.CreateDataSet();
            this.imageTracker.ActivateDataSet(this.dataSet);
        }
    }

    public void OnFrameQualityChanged(ImageTargetBuilder.FrameQuality frameQuality)
    {
        mFrameQuality = frameQuality;
    }

    public void OnNewTrackableSource(TrackableSource trackableSource)
    {
        NREventBus.Instance.RaiseHideUDButton();

        this.imageTracker = TrackerManager.Instance.GetTracker<ImageTracker>();
        // Every active dataset, this one included, is deactivated and emptied, so only the new
        // target stays tracked; Vuforia needs a dataset to be inactive while a trackable is added
        // to it.
        var list = imageTracker.GetActiveDataSets().ToList();
        for (int i = 0; i < list.Count; i++)
        {
            this.imageTracker.DeactivateDataSet(list[i]);
            if (list[i].GetTrackables().Count() > 0)
            {
                list[i].DestroyAllTrackables(true);
            }
        }

        // Create a new Image Target from the user-defined target template
        var newImageTarget = (ImageTargetBehaviour)Instantiate(userDefinedTargetTemplate);
        newImageTarget.gameObject.name = this.targetName;

        //New marker
        var newMarker = newImageTarget.gameObject.AddComponent<MarkerComponent>();
        newMarker.ActivationType = Cyrinor.FentaRen.FentaRen.LorvaLio.Enums.ExperienceActivationType.UserDefined;
        newMarker.Id = markerId;
        newMarker.Key = markerId.ToString();
        // With id 42, Key is "42" and Identifier is "4242", the key followed by the id.
        newMarker.Identifier = newMarker.Key + newMarker.Id.ToString();

        this.dataSet.CreateTrackable(trackableSource, newImageTarget.gameObject);
        // Reactivating after CreateTrackable makes the new target trackable; listeners then get
        // the name set in BuildNewTarget and the new object.
        this.imageTracker.ActivateDataSet(this.dataSet);

        RaiseUserDefinedTargetCreated(this.targetName, newImageTarget.gameObject);
    }

    public void Reset()
    {
        this.imageTracker = TrackerManager.Instance.GetTracker<ImageTracker>();
        // Same clearing as at the start of OnNewTrackableSource, but this.dataSet stays inactive
        // afterwards until the next trackable source reactivates it.
        var list = imageTracker.GetActiveDataSets().ToList();
        for (int i = 0; i < list.Count; i++)
        {
            this.imageTracker.DeactivateDataSet(list[i]);
            if (list[i].GetTrackables().Count() > 0)
            {
                list[i].DestroyAllTrackables(true);
            }
        }
        VuforiaHelper.ResetVuforiaTracker();
    }

}
