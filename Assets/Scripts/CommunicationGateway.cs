/*
 * Bridges the event bus and the native Android layer in both directions. Outgoing events arrive
 * through bus subscriptions made in Start, and each handler wraps its native call in a closure
 * that is queued under a lock rather than run at once. Update then sends at most one queued
 * message per frame. The Android bridge is created lazily on the first send, not when this
 * component loads. The remaining public methods take no closure: they log and re-raise a bus event
 * directly, or start the tracker.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class CommunicationGateway : MonoBehaviour 
{
    #region Native Methods

    #region String constants

    /// <summary>
    /// Method names invoked on the Java object; each must match a method there, otherwise
    /// AndroidCall logs the exception and that message is lost.
    /// </summary>
    private const string MESSAGE_ONSTART = "Started";
    private const string MESSAGE_ONERROR = "Error";
    private const string MESSAGE_ON_DOWNLOADNEWCONTENTS = "GetNewContentAlertWithTotalSize";
    private const string MESSAGE_ONSHOWCONTENT = "ShowContentGroup";
    private const string MESSAGE_BACKTOMAIN = "BackToPlay";
    private const string MESSAGE_DISPOSE_COMPLETE = "DisposeIsComplete";
    private const string MESSAGE_ONREADY = "Ready";
    private const string MESSAGE_ONENDED = "Ended";
    private const string MESSAGE_ONEXPERIENCEACTIVATED = "ExperienceActivated";
    private const string MESSAGE_SHOWTUTORIAL = "ShowTutorial";
    private const string MESSAGE_PRELOAD_DONE = "PreloadIsDone";
    private const string MESSAGE_SHOW_COMPLEMENTARYVIEW = "ShowComplementaryView";
    private const string MESSAGE_SHARE = "Share";

    #endregion

    #endregion

    /// <summary>
    /// Pending native calls in arrival order; filled by AddNewMessageToQueue and drained by Update,
    /// both under lockObject.
    /// </summary>
    private Queue<NativeMessage> messageQueue = new Queue<NativeMessage>();

    /// <summary>
    /// Guards messageQueue so that enqueues from any thread do not race the dequeue in Update.
    /// </summary>
    private object lockObject = new object();

    #region Singleton

    void Awake()
    {
        // Lets the screen rotate freely as the device turns.
        Screen.orientation = ScreenOrientation.AutoRotation;

    }

    /// <summary>
    /// Cached on the first Instance access and reused for every later call.
    /// </summary>
    private static CommunicationGateway instance = null;

	public static CommunicationGateway Instance
	{
		get
		{
			if (instance == null)
			{
				// This needs a scene object tagged "fentaren" that carries this component. If
				// there is none, FindGameObjectWithTag returns null and GetComponent throws.
				instance = GameObject.FindGameObjectWithTag ("fentaren").GetComponent<CommunicationGateway> ();
			}

			return instance;
		}
	}

    #endregion

    #region For Callbacks

    /// <summary>
    /// Subscribes each outgoing handler to its bus event; OnDestroy removes the same twelve
    /// subscriptions, and the two lists must be kept in step or the bus keeps a handler pointing at
    /// a destroyed object.
    /// </summary>
    void Start()
    {
        NREventBus.Instance.OnShowContentsOnNative += ShowContent;
        NREventBus.Instance.OnThrowError += Error;
        NREventBus.Instance.OnNRDisposeIsComplete += DisposeIsComplete;
        NREventBus.Instance.OnUnityStarted += Started;
        NREventBus.Instance.OnRuntimeIsReady += Ready;
        NREventBus.Instance.OnRuntimeEnded += Ended;
        NREventBus.Instance.OnExperienceActivated += ExperienceActivated;
        NREventBus.Instance.OnShowTutorial += ShowTutorial;
        NREventBus.Instance.OnPreloadIsDone += PreloadIsDone;
        NREventBus.Instance.OnShowComplementaryView += ShowComplementaryView;
        NREventBus.Instance.OnShare += Share;
        NREventBus.Instance.OnNewContentsDownloadAlertWithTotalSize += GetNewContentAlertWithTotalSize;
    }

    void Update()
    {
        // Only one message is sent per frame, so three events queued in one frame reach the native
        // side over the next three frames. Sending happens inside the lock, so a slow native call
        // also holds up any handler trying to enqueue.
        lock (lockObject)
        {
           if (messageQueue.Count > 0)
           {
                var message = messageQueue.Dequeue();

                message.Send();
            }
        }
    }

    void OnDestroy()
    {
        NREventBus.Instance.OnShowContentsOnNative -= ShowContent;
        NREventBus.Instance.OnThrowError -= Error;
        NREventBus.Instance.OnNRDisposeIsComplete -= DisposeIsComplete;
        NREventBus.Instance.OnUnityStarted -= Started;
        NREventBus.Instance.OnRuntimeIsReady -= Ready;
        NREventBus.Instance.OnRuntimeEnded -= Ended;
        NREventBus.Instance.OnExperienceActivated -= ExperienceActivated;
        NREventBus.Instance.OnShowTutorial -= ShowTutorial;
        NREventBus.Instance.OnPreloadIsDone -= PreloadIsDone;
        NREventBus.Instance.OnShowComplementaryView -= ShowComplementaryView;
        NREventBus.Instance.OnShare -= Share;
        NREventBus.Instance.OnNewContentsDownloadAlertWithTotalSize -= GetNewContentAlertWithTotalSize;
    }
    #endregion

    #region Native Method implementations

    /// <summary>
    /// Holds one deferred native call; the closure captures the handler's arguments.
    /// </summary>
    class NativeMessage
    {
        public Action Send { get; set; }
    }

    private void AddNewMessageToQueue(Action send)
    {
        // In a debug build nothing is queued, so the closure, including its log line, is discarded
        // and no call reaches the Java object.
        if (!DebugHelper.IsDebugBuild())
        {
            lock (lockObject)
            {
                var message = new NativeMessage();

                message.Send = send;

                messageQueue.Enqueue(message);
            }
        }
    }

    #endregion

    #region FROM UNITY TO NATIVE

    #region Temp FROM UNITY TO NATIVE IMPLEMENTATION

    public void Started()
    {
        // Each outgoing handler goes through Instance rather than this, so the message lands on
        // the tagged gateway's queue; the closure runs later from Update, where the Java bridge is
        // created on first use.
        Instance.AddNewMessageToQueue(
            () =>
            {
                DebugHelper.Log("Unity has started");

                AndroidComm.Instance.AndroidCall(MESSAGE_ONSTART);
            });
    }

    public void GetNewContentAlertWithTotalSize(int size)
    {
        Instance.AddNewMessageToQueue(
            () =>
            {
                DebugHelper.Log("Ask to download new contents with " + size + " MB");

                // The size crosses as an int; the log text labels it in MB.
                AndroidComm.Instance.AndroidCall(MESSAGE_ON_DOWNLOADNEWCONTENTS, size);
            });
    }

    public void Error(ErrorEnum error)
    {
        Instance.AddNewMessageToQueue(
            () =>
            {
                DebugHelper.Log("Error Message: " + error);

                // The enum crosses JNI as its underlying integer, so the native side must number
                // its errors the same way.
                AndroidComm.Instance.AndroidCall(MESSAGE_ONERROR, (int)error);
            });
    }

    public void ShowContent(string json, string markerID, string contentGroupID)
    {
        Instance.AddNewMessageToQueue(
            () =>
            {
                DebugHelper.Log("ShowContent " + json + ", " + markerID + ", " + contentGroupID);

                // Arguments go in this order: content JSON, marker ID, then content-group ID.
                AndroidComm.Instance.AndroidCall(MESSAGE_ONSHOWCONTENT, json, markerID, contentGroupID);
            });
    }

    public void BackToMain()
    {
        Instance.AddNewMessageToQueue(
            () =>
            {
                DebugHelper.Log("Unity is going back to main");

                AndroidComm.Instance.AndroidCall(MESSAGE_BACKTOMAIN);
            });
    }

    public void DisposeIsComplete()
    {
        Instance.AddNewMessageToQueue(
            () =>
            {
                DebugHelper.Log("Dispose is Complete");

                AndroidComm.Instance.AndroidCall(MESSAGE_DISPOSE_COMPLETE);
            });
    }

    public void Ready()
    {
        Instance.AddNewMessageToQueue(
            () =>
            {
                DebugHelper.Log("Runtime is Ready");

                AndroidComm.Instance.AndroidCall(MESSAGE_ONREADY);
            });
    }

    public void ShowTutorial()
    {
        Instance.AddNewMessageToQueue(
            () =>
            {
                DebugHelper.Log("Show Tutorial");

                AndroidComm.Instance.AndroidCall(MESSAGE_SHOWTUTORIAL);
            });      
    }

    public void Ended()
    {
        Instance.AddNewMessageToQueue(
            () =>
            {
                DebugHelper.Log("Runtime is Ended");

                AndroidComm.Instance.AndroidCall(MESSAGE_ONENDED);
            });
    }

    public void ExperienceActivated(long experienceId)
    {
        Instance.AddNewMessageToQueue(
            () =>
            {
                DebugHelper.Log("Experience " + experienceId + " was Activated");

                // Passed as a long, so the Java side receives a 64-bit value.
                AndroidComm.Instance.AndroidCall(MESSAGE_ONEXPERIENCEACTIVATED, experienceId);
            });      
    }

    public void LockOrientationToLandscape(bool locked)
    {
        Instance.AddNewMessageToQueue(
            () =>
            {
                DebugHelper.Log("Orientation was locked");
            });
    }

    public void PreloadIsDone()
    {
        Instance.AddNewMessageToQueue(
            () =>
            {
                DebugHelper.Log("Preload is Done");

                AndroidComm.Instance.AndroidCall(MESSAGE_PRELOAD_DONE);
            });
    }

    public void ShowComplementaryView()
    {
        Instance.AddNewMessageToQueue(
            () =>
            {
                DebugHelper.Log("Show Complementary View");

                AndroidComm.Instance.AndroidCall(MESSAGE_SHOW_COMPLEMENTARYVIEW);
            });
    }

    public void Share(string text, string path)
    {
        Instance.AddNewMessageToQueue(
            () =>
            {
                DebugHelper.Log(MESSAGE_SHARE);

                // Text and file path are forwarded unchanged to the Java Share method.
                AndroidComm.Instance.AndroidCall(MESSAGE_SHARE, text, path);
            });
    }

    #endregion
    #endregion NativeMessages

    #region FROM NATIVE TO UNITY

    /// <summary>
    /// Passes the setup string unchanged to bus listeners; it is not queued, so it runs on
    /// whichever thread invokes it.
    /// </summary>
    public void Setup(string setup)
    {
        DebugHelper.Log("Setup was called");

        NREventBus.Instance.RaiseSetupReceived(setup);
    }

    public void ApproveNewContentsDownload()
    {
        DebugHelper.Log("New contents download approved");

        NREventBus.Instance.RaiseNewContentsDownloadApproved();
    }

    public void RejectNewContentsDownload()
    {
        DebugHelper.Log("New contents download rejected");

        NREventBus.Instance.RaiseNewContentsDownloadRejected();
    }

    /// <summary>
    /// Raises the bus dispose event; completion, when raised on OnNRDisposeIsComplete, is sent back
    /// through DisposeIsComplete above.
    /// </summary>
    public void Dispose()
    {
        DebugHelper.Log("Received message of Dispose");

        NREventBus.Instance.RaiseNRDispose();
    }

    /// <summary>
    /// Unlike the other incoming calls this goes straight to the tracker helper instead of the bus.
    /// </summary>
    public void EnableTracking()
    {
        DebugHelper.Log("Vuforia Tracker will be enabled");

        VuforiaHelper.StartVuforiaTracker();
    }

    public void MemoryWarningReceived()
    {
        DebugHelper.Log("Received a Memory Warning");

        NREventBus.Instance.RaiseMemoryWarning();
    }

    public void OrientationHasChanged()
    {
        DebugHelper.Log("Orientation has changed");

        NREventBus.Instance.RaiseOrientationHasChanged();
    }

    #endregion
}
