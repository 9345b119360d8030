// Stand-in for the Vuforia plug-in: user-defined targets. The stand-in camera frame is always good
// (frame quality high while scanning); building a target from it gives a new trackable source whose
// target is in view of the camera.
using System.Collections.Generic;
using UnityEngine;

public interface IUserDefinedTargetEventHandler
{
    void OnInitialized();
    void OnFrameQualityChanged(ImageTargetBuilder.FrameQuality frameQuality);
    void OnNewTrackableSource(TrackableSource trackableSource);
}

public class TrackableSource
{
    internal TrackableSource(string name, float width)
    {
        Name = name;
        Width = width;
    }

    internal string Name { get; private set; }

    internal float Width { get; private set; }
}

public class ImageTargetBuilder
{
    public enum FrameQuality { FRAME_QUALITY_NONE, FRAME_QUALITY_LOW, FRAME_QUALITY_MEDIUM, FRAME_QUALITY_HIGH }

    private bool scanning;
    private TrackableSource trackableSource;

    internal ImageTargetBuilder()
    {
    }

    public bool StartScan()
    {
        scanning = true;
        return true;
    }

    public FrameQuality GetFrameQuality()
    {
        return scanning ? FrameQuality.FRAME_QUALITY_HIGH : FrameQuality.FRAME_QUALITY_NONE;
    }

    /// <summary>Builds a target from the current camera frame, which then stays in view.</summary>
    public bool Build(string targetName, float sceneSizeWidth)
    {
        if (!scanning)
            return false;
        trackableSource = new TrackableSource(targetName, sceneSizeWidth);
        Vuforia.DeviceStandIn.PutInView(targetName);
        return true;
    }

    public TrackableSource GetTrackableSource()
    {
        return trackableSource;
    }
}

/// <summary>
/// Once the AR camera has initialised it reports OnInitialized to its handlers and, if set, starts
/// scanning; each frame it reports frame quality changes and newly built trackable sources.
/// </summary>
public class UserDefinedTargetBuildingBehaviour : MonoBehaviour, ITrackerEventHandler
{
    public bool StartScanningAutomatically = true;

    private readonly List<IUserDefinedTargetEventHandler> handlers = new List<IUserDefinedTargetEventHandler>();
    private bool initialized;
    private ImageTargetBuilder.FrameQuality frameQuality = ImageTargetBuilder.FrameQuality.FRAME_QUALITY_NONE;
    private TrackableSource trackableSource;

    private static ImageTargetBuilder Builder
    {
        get
        {
            var tracker = TrackerManager.Instance.GetTracker<ImageTracker>();
            return tracker == null ? null : tracker.ImageTargetBuilder;
        }
    }

    public void RegisterEventHandler(IUserDefinedTargetEventHandler handler)
    {
        handlers.Add(handler);
        if (initialized)
            handler.OnInitialized();
    }

    public void OnInitialized()
    {
        initialized = true;
        foreach (var handler in handlers.ToArray())
            handler.OnInitialized();
        if (StartScanningAutomatically)
            StartScanning();
    }

    public void OnTrackablesUpdated()
    {
    }

    public void StartScanning()
    {
        if (Builder != null)
            Builder.StartScan();
    }

    public void BuildNewTarget(string targetName, float sceenSizeWidth)
    {
        if (Builder != null)
            Builder.Build(targetName, sceenSizeWidth);
    }

    void Start()
    {
        if (QCARBehaviour.Current != null)
            QCARBehaviour.Current.RegisterTrackerEventHandler(this);
        else
            Debug.LogError("UserDefinedTargetBuildingBehaviour needs a QCARBehaviour in the scene");
    }

    void Update()
    {
        var builder = Builder;
        if (!initialized || builder == null)
            return;
        var quality = builder.GetFrameQuality();
        if (quality != frameQuality)
        {
            frameQuality = quality;
            foreach (var handler in handlers.ToArray())
                handler.OnFrameQualityChanged(quality);
        }
        var source = builder.GetTrackableSource();
        if (source != null && source != trackableSource)
        {
            trackableSource = source;
            foreach (var handler in handlers.ToArray())
                handler.OnNewTrackableSource(source);
        }
    }
}
