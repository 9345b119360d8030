// Stand-in for the Vuforia plug-in (the Unity extension of the QCAR SDK): the camera behaviour, the
// tracker manager, the image tracker and the state manager. The public API sits in the global
// namespace, as the project's scripts use it with and without "using Vuforia;". The camera is the
// stand-in device of Vuforia.DeviceStandIn: a target is seen while it is "in view" there.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public interface ITrackerEventHandler
{
    void OnInitialized();
    void OnTrackablesUpdated();
}

/// <summary>
/// The AR camera. On Start it initialises and starts the image tracker and reports OnInitialized to
/// its tracker event handlers; every frame it updates the trackables from the camera.
/// </summary>
public class QCARBehaviour : MonoBehaviour
{
    internal static QCARBehaviour Current;

    private readonly List<ITrackerEventHandler> handlers = new List<ITrackerEventHandler>();
    private bool initialized;

    internal static bool CameraRunning
    {
        get { return Current != null && Current.initialized && Current.enabled; }
    }

    public void RegisterTrackerEventHandler(ITrackerEventHandler handler, bool earlyRegister = false)
    {
        handlers.Add(handler);
        if (initialized)
            handler.OnInitialized();
    }

    void Awake()
    {
        Current = this;
    }

    void Start()
    {
        TrackerManager.Instance.InitTracker<ImageTracker>().Start();
        initialized = true;
        QCARManager.Instance.Initialized = true;
        foreach (var handler in handlers.ToArray())
            handler.OnInitialized();
    }

    void Update()
    {
        if (!initialized)
            return;
        TrackerManager.Instance.GetStateManager().UpdateStatuses();
        foreach (var handler in handlers.ToArray())
            handler.OnTrackablesUpdated();
    }

    void OnDestroy()
    {
        if (ReferenceEquals(Current, this))
            Current = null;
    }
}

public class QCARManager
{
    internal static QCARManager instance = new QCARManager();

    public static QCARManager Instance { get { return instance; } }

    public bool Initialized { get; internal set; }

    public bool DrawVideoBackground { get; set; } = true;
}

public class QCARRenderer
{
    private static readonly QCARRenderer instance = new QCARRenderer();

    public static QCARRenderer Instance { get { return instance; } }

    public bool DrawVideoBackground { get; set; } = true;

    public bool IsVideoBackgroundInfoAvailable()
    {
        return QCARBehaviour.CameraRunning;
    }
}

public static class QCARUnity
{
    public enum InitError { INIT_SUCCESS = 0 }

    /// <summary>The stand-in device always initialises.</summary>
    public static InitError CheckInitializationError()
    {
        return InitError.INIT_SUCCESS;
    }

    public static bool IsRendererDirty()
    {
        return false;
    }

    public static bool RequiresAlpha()
    {
        return false;
    }
}

public static class QCARRuntimeUtilities
{
    /// <summary>The stand-in device supports Vuforia.</summary>
    public static bool IsQCAREnabled()
    {
        return true;
    }

    /// <summary>True only in the Unity editor's play mode; the stand-in is a device.</summary>
    public static bool IsPlayMode()
    {
        return false;
    }
}

public class TrackerManager
{
    private static TrackerManager instance;

    private readonly Dictionary<System.Type, Tracker> trackers = new Dictionary<System.Type, Tracker>();
    private readonly StateManager stateManager = new StateManager();

    public static TrackerManager Instance
    {
        get { return instance ?? (instance = new TrackerManager()); }
    }

    internal static void Reset()
    {
        instance = null;
    }

    public T GetTracker<T>() where T : Tracker
    {
        Tracker tracker;
        return trackers.TryGetValue(typeof(T), out tracker) ? (T)tracker : null;
    }

    public T InitTracker<T>() where T : Tracker
    {
        Tracker tracker;
        if (!trackers.TryGetValue(typeof(T), out tracker))
            trackers[typeof(T)] = tracker = (T)System.Activator.CreateInstance(typeof(T), true);
        return (T)tracker;
    }

    public bool DeinitTracker<T>() where T : Tracker
    {
        var tracker = GetTracker<T>();
        if (tracker == null)
            return false;
        tracker.Stop();
        return trackers.Remove(typeof(T));
    }

    public StateManager GetStateManager()
    {
        return stateManager;
    }
}

public abstract class Tracker
{
    /// <summary>Counts starts, so a stop and start within one frame still makes targets re-detected.</summary>
    internal int Generation;

    public bool IsActive { get; private set; }

    public bool Start()
    {
        if (!IsActive)
        {
            IsActive = true;
            Generation++;
        }
        return true;
    }

    public void Stop()
    {
        IsActive = false;
    }
}

public class ImageTracker : Tracker
{
    private readonly List<DataSet> dataSets = new List<DataSet>();
    private readonly List<DataSet> activeDataSets = new List<DataSet>();

    internal ImageTracker()
    {
        ImageTargetBuilder = new ImageTargetBuilder();
    }

    public ImageTargetBuilder ImageTargetBuilder { get; private set; }

    public DataSet CreateDataSet()
    {
        var dataSet = new DataSet();
        dataSets.Add(dataSet);
        return dataSet;
    }

    public bool ActivateDataSet(DataSet dataSet)
    {
        if (dataSet == null || !dataSets.Contains(dataSet))
            return false;
        if (!activeDataSets.Contains(dataSet))
            activeDataSets.Add(dataSet);
        return true;
    }

    public bool DeactivateDataSet(DataSet dataSet)
    {
        return dataSet != null && activeDataSets.Remove(dataSet);
    }

    public IEnumerable<DataSet> GetActiveDataSets()
    {
        return activeDataSets;
    }

    public bool DestroyDataSet(DataSet dataSet, bool destroyGameObjects)
    {
        if (dataSet == null || activeDataSets.Contains(dataSet))
            return false;
        dataSet.DestroyAllTrackables(destroyGameObjects);
        return dataSets.Remove(dataSet);
    }

    public bool DestroyAllDataSets(bool destroyGameObjects)
    {
        foreach (var dataSet in dataSets)
            dataSet.DestroyAllTrackables(destroyGameObjects);
        activeDataSets.Clear();
        dataSets.Clear();
        return true;
    }

    internal bool IsActiveDataSet(DataSet dataSet)
    {
        return activeDataSets.Contains(dataSet);
    }
}

public class StateManager
{
    private readonly List<TrackableBehaviour> behaviours = new List<TrackableBehaviour>();

    public IEnumerable<TrackableBehaviour> GetTrackableBehaviours()
    {
        behaviours.RemoveAll(b => b == null);
        return behaviours.ToArray();
    }

    public void DestroyTrackableBehavioursForTrackable(Trackable trackable, bool destroyGameObject = true)
    {
        foreach (var behaviour in behaviours.Where(b => b != null && b.Trackable == trackable).ToArray())
        {
            behaviours.Remove(behaviour);
            if (destroyGameObject)
                Object.Destroy(behaviour.gameObject);
            else
                Object.Destroy(behaviour);
        }
    }

    internal void Register(TrackableBehaviour behaviour)
    {
        behaviours.Add(behaviour);
    }

    /// <summary>
    /// One camera frame: a trackable of an active data set is found while its target is in view of
    /// the running camera and tracker, and lost otherwise (extended tracking keeps it).
    /// </summary>
    internal void UpdateStatuses()
    {
        var tracker = TrackerManager.Instance.GetTracker<ImageTracker>();
        bool running = QCARBehaviour.CameraRunning && tracker != null && tracker.IsActive;
        foreach (var behaviour in GetTrackableBehaviours())
            behaviour.Observe(running && tracker.IsActiveDataSet(behaviour.DataSet), tracker == null ? 0 : tracker.Generation);
    }
}
