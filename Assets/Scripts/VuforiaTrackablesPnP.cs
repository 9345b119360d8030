/*
 * Attaches content objects to detected markers by name. Initialize stores two maps keyed by
 * trackable name, one of content objects and one of trackable GameObjects, and the bus handlers
 * subscribed in OnEnable read them. A detected marker whose name has content becomes that
 * content's parent, and a lost marker's content is moved back to the scene root.
 */
using System;
using System.Collections.Generic;
using Vuforia;
using UnityEngine;

public class VuforiaTrackablesPnP : NRComponentBase
{

    private Dictionary<string, GameObject> contents;
    private Dictionary<string, GameObject> trackables;


    #region DELEGATES

    /// <summary>
    /// OnInitializationIsDone Delegate
    /// </summary>
    public delegate void OnInitializationIsDoneEvent();
    /// <summary>
    /// OnInitializationIsDone Event
    /// </summary>
    public event OnInitializationIsDoneEvent OnInitializationIsDone;

    #endregion

    #region PUBLIC_METHODS

    /// <summary>
    /// Raises the initialization is done event.
    /// </summary>
    public void RaiseInitializationIsDone()
    {
        if (OnInitializationIsDone != null)
        {
            OnInitializationIsDone();
        }
    }

    #endregion

    #region PROTECTED_MEMBERS

    /// <summary>
    /// Called when [start].
    /// </summary>
    protected override void Start()
    {

        base.Start();
    }

    /// <summary>
    /// Called when [enable].
    /// </summary>
    private void OnEnable()
    {
        NREventBus.Instance.OnMarkerWasDetected += this.MarkerIsDetected;
        NREventBus.Instance.OnMarkerWasLost += this.MarkerIsLost;
    }

    /// <summary>
    /// Called when [disable].
    /// </summary>
    protected override void OnDisable()
    {

        // Unsubscribing here pairs with the subscription in OnEnable, so re-enabling subscribes
        // again.
        NREventBus.Instance.OnMarkerWasDetected -= this.MarkerIsDetected;
        NREventBus.Instance.OnMarkerWasLost -= this.MarkerIsLost;

        base.OnDisable();
    }
    #endregion

    #region PUBLIC_METHODS
    public void Initialize(Dictionary<string, GameObject> contents, Dictionary<string, GameObject> trackables)
    {
        // Both maps must be set before any marker event arrives, since the handlers read contents
        // without a null check, and trackables must hold every name that contents holds.
        this.contents = contents;
        this.trackables = trackables;

        RaiseInitializationIsDone();
    }
    #endregion

    #region PRIVATE_METHODS
    private void MarkerIsDetected(GameObject target)
    {
        if (contents.ContainsKey(target.name))
        {
            GameObject content = contents[target.name];
            // Setting transform.parent keeps the content's world pose at the moment it is
            // attached; from then on it moves with the trackable.
            content.transform.parent = trackables[target.name].transform;

            ConfigureTrackable(trackables[target.name], content);
        }
    }

    private void MarkerIsLost(GameObject target)
    {
        if (contents.ContainsKey(target.name))
        {
            GameObject content = contents[target.name];
            // Unparented content stays at its last world pose.
            content.transform.parent = null;
        }
    }

    private void ConfigureTrackable(GameObject trackable, GameObject contentOrchestrator)
    {
        // isExtended is fixed at false here, so each detection only logs that extended tracking is
        // off.
        bool isExtended = false;

        if (isExtended)
        {
            VuforiaHelper.ActivateExtendedTracking(trackable);
        }
        else
        {
            DebugHelper.Log("Trackable " + trackable.name + " is not using extended tracking");
        }
    }
	#endregion
}
