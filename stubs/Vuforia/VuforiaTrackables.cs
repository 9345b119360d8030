// Stand-in for the Vuforia plug-in: data sets, trackables and trackable behaviours. A data set is
// loaded from its XML configuration (<QCARConfig><Tracking><ImageTarget name="..." size="w h"/>
// ...</Tracking></QCARConfig>); each image target gets a GameObject with an ImageTargetBehaviour.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;

public interface ITrackableEventHandler
{
    void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
}

public abstract class Trackable
{
    private static int lastId;

    protected Trackable(string name)
    {
        Name = name;
        ID = ++lastId;
    }

    public string Name { get; private set; }

    public int ID { get; private set; }
}

public class ImageTarget : Trackable
{
    private Vector2 size;

    internal ImageTarget(string name, Vector2 size) : base(name)
    {
        this.size = size;
    }

    internal bool ExtendedTracking { get; private set; }

    public Vector2 GetSize()
    {
        return size;
    }

    public void SetSize(Vector2 size)
    {
        this.size = size;
    }

    public bool StartExtendedTracking()
    {
        ExtendedTracking = true;
        return true;
    }

    public bool StopExtendedTracking()
    {
        ExtendedTracking = false;
        return true;
    }
}

public class DataSet
{
    /// <summary>
    /// Only absolute storage exists in this stub; Vuforia also has app and app-resource storage
    /// types that resolve the path against the app's own folders.
    /// </summary>
    public enum StorageType { STORAGE_ABSOLUTE }

    private readonly List<Trackable> trackables = new List<Trackable>();

    internal DataSet()
    {
        Path = "";
    }

    public string Path { get; private set; }

    /// <summary>
    /// The storage type is ignored and the path is checked as a plain file path; in Vuforia the
    /// storage type decides where the path is looked up.
    /// </summary>
    public static bool Exists(string path, StorageType storageType)
    {
        return System.IO.File.Exists(path);
    }

    /// <summary>Reads the data set's XML and creates a GameObject with an ImageTargetBehaviour per image target.</summary>
    public bool Load(string path, StorageType storageType)
    {
        // Only the XML is read and the storage type is ignored; Vuforia also loads the data set's
        // compiled target database that sits beside the XML.
        var targets = Qualcomm.Vuforia.UnityExtensions.DataSetConfig.ReadImageTargets(path);
        if (targets == null)
            return false;
        Path = path;
        foreach (var target in targets)
            AddTrackable(target, new GameObject(target.Name).AddComponent<ImageTargetBehaviour>());
        return true;
    }

    public IEnumerable<Trackable> GetTrackables()
    {
        return trackables.ToArray();
    }

    public bool Contains(Trackable trackable)
    {
        return trackables.Contains(trackable);
    }

    /// <summary>Turns a user-defined target source into an image target tracked on the given GameObject.</summary>
    public DataSetTrackableBehaviour CreateTrackable(TrackableSource trackableSource, GameObject gameObject)
    {
        if (TrackerManager.Instance.GetTracker<ImageTracker>()?.IsActiveDataSet(this) == true)
        {
            Debug.LogError("Cannot add a trackable to an active data set");
            return null;
        }
        var behaviour = gameObject.GetComponent<ImageTargetBehaviour>();
        if (behaviour == null)
            behaviour = gameObject.AddComponent<ImageTargetBehaviour>();
        var target = new ImageTarget(trackableSource.Name, new Vector2(trackableSource.Width, trackableSource.Width));
        AddTrackable(target, behaviour);
        return behaviour;
    }

    public bool DestroyAllTrackables(bool destroyGameObject)
    {
        var stateManager = TrackerManager.Instance.GetStateManager();
        foreach (var trackable in trackables)
            stateManager.DestroyTrackableBehavioursForTrackable(trackable, destroyGameObject);
        trackables.Clear();
        return true;
    }

    private void AddTrackable(Trackable trackable, TrackableBehaviour behaviour)
    {
        trackables.Add(trackable);
        behaviour.Attach(trackable, this);
        TrackerManager.Instance.GetStateManager().Register(behaviour);
    }
}

public abstract class TrackableBehaviour : MonoBehaviour
{
    public enum Status { UNKNOWN, NOT_FOUND, DETECTED, TRACKED, EXTENDED_TRACKED }

    [SerializeField]
    protected string mTrackableName = "";

    private List<ITrackableEventHandler> handlers = new List<ITrackableEventHandler>();
    private int seenGeneration;

    public string TrackableName { get { return mTrackableName; } }

    public Status CurrentStatus { get; private set; }

    public Trackable Trackable { get; private set; }

    internal DataSet DataSet { get; private set; }

    /// <summary>The new handler hears the current status at once, so a late registration misses nothing.</summary>
    public void RegisterTrackableEventHandler(ITrackableEventHandler handler)
    {
        handlers.Add(handler);
        handler.OnTrackableStateChanged(CurrentStatus, CurrentStatus);
    }

    internal void Attach(Trackable trackable, DataSet dataSet)
    {
        Trackable = trackable;
        DataSet = dataSet;
        mTrackableName = trackable.Name;
        CurrentStatus = Status.UNKNOWN;
        handlers = new List<ITrackableEventHandler>();
    }

    /// <summary>Applies one camera frame; a tracker restarted since the target was seen loses it first.</summary>
    internal void Observe(bool tracking, int generation)
    {
        bool found = CurrentStatus == Status.DETECTED || CurrentStatus == Status.TRACKED || CurrentStatus == Status.EXTENDED_TRACKED;
        if (found && generation != seenGeneration)
        {
            SetStatus(Status.NOT_FOUND);
            found = false;
        }
        var imageTarget = Trackable as ImageTarget;
        if (tracking && Vuforia.DeviceStandIn.IsInView(TrackableName))
        {
            seenGeneration = generation;
            SetStatus(found ? Status.TRACKED : Status.DETECTED);
        }
        else if (tracking && found && imageTarget != null && imageTarget.ExtendedTracking)
            SetStatus(Status.EXTENDED_TRACKED);
        else
            SetStatus(Status.NOT_FOUND);
    }

    private void SetStatus(Status status)
    {
        if (status == CurrentStatus)
            return;
        var previous = CurrentStatus;
        CurrentStatus = status;
        foreach (var handler in handlers.ToArray())
            handler.OnTrackableStateChanged(previous, status);
    }
}

public abstract class DataSetTrackableBehaviour : TrackableBehaviour
{
}

public class ImageTargetBehaviour : DataSetTrackableBehaviour
{
    /// <summary>Size of a template that has no image target yet (the user-defined target template).</summary>
    [SerializeField]
    protected Vector2 mSize = new Vector2(1f, 1f);

    public ImageTarget ImageTarget { get { return Trackable as ImageTarget; } }

    public Vector2 GetSize()
    {
        return ImageTarget != null ? ImageTarget.GetSize() : mSize;
    }
}

namespace Qualcomm.Vuforia.UnityExtensions
{
    /// <summary>Reader of a data set's XML configuration.</summary>
    internal static class DataSetConfig
    {
        /// <summary>The image targets the file names, or null if it is missing or not a data set configuration.</summary>
        internal static List<ImageTarget> ReadImageTargets(string path)
        {
            try
            {
                var root = XDocument.Load(path).Root;
                if (root == null || root.Name.LocalName != "QCARConfig" || root.Element("Tracking") == null)
                    return null;
                return root.Element("Tracking").Elements("ImageTarget").Select(e =>
                {
                    var size = ((string)e.Attribute("size") ?? "0 0").Split((char[])null, System.StringSplitOptions.RemoveEmptyEntries)
                        .Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
                    return new ImageTarget((string)e.Attribute("name"), new Vector2(size[0], size[1]));
                }).ToList();
            }
            catch (System.Exception e)
            {
                Debug.LogError("Data set " + path + " could not be read: " + e.Message);
                return null;
            }
        }
    }
}
