/*
 * Listens for tracking-status changes of the TrackableBehaviour on its own GameObject and turns
 * them into marker found and lost events on NREventBus. Repeated statuses collapse into one event
 * per transition.
 */
using UnityEngine;

/// <summary>
/// A custom handler that implements the ITrackableEventHandler interface.
/// </summary>
public class NRVuforiaTrackableEventHandler : MonoBehaviour,
                                                ITrackableEventHandler
{
    #region PRIVATE_MEMBER_VARIABLES

    private TrackableBehaviour mTrackableBehaviour;

    /// <summary>
    /// Remembers whether found was the last state reported, so that found and lost events alternate
    /// on the bus.
    /// </summary>
    private bool isDetected;

    #endregion // PRIVATE_MEMBER_VARIABLES



    #region UNTIY_MONOBEHAVIOUR_METHODS

    void Start()
    {
        mTrackableBehaviour = GetComponent<TrackableBehaviour>();
        // Without a TrackableBehaviour on this GameObject no handler is registered, and no events
        // are ever raised.
        if (mTrackableBehaviour)
        {
            mTrackableBehaviour.RegisterTrackableEventHandler(this);
        }
    }

    #endregion // UNTIY_MONOBEHAVIOUR_METHODS



    #region PUBLIC_METHODS

    /// <summary>
    /// Implementation of the ITrackableEventHandler function called when the
    /// tracking state changes.
    /// </summary>
    public void OnTrackableStateChanged(
                                    TrackableBehaviour.Status previousStatus,
                                    TrackableBehaviour.Status newStatus)
    {
        // All three visible statuses count as found; every other status, such as NOT_FOUND, counts
        // as lost.
        if (newStatus == TrackableBehaviour.Status.DETECTED ||
            newStatus == TrackableBehaviour.Status.TRACKED ||
            newStatus == TrackableBehaviour.Status.EXTENDED_TRACKED)
        {
            OnTrackingFound();
        }
        else
        {
            OnTrackingLost();
        }
    }
    #endregion // PUBLIC_METHODS



    #region PRIVATE_METHODS


    private void OnTrackingFound()
    {

        // Moving from DETECTED to TRACKED to EXTENDED_TRACKED calls this three times but raises
        // the bus event only once.
        if (!isDetected)
        {
            DebugHelper.Log("Trackable " + gameObject.name + " found");
            isDetected = true;
            NREventBus.Instance.RaiseMarkerWasDetected(this.gameObject);
        }
    }


    private void OnTrackingLost()
    {
        if (isDetected)
        {
            DebugHelper.Log("Trackable " + gameObject.name + " lost");
            isDetected = false;
            NREventBus.Instance.RaiseMarkerWasLost(this.gameObject);
        }
    }

    #endregion // PRIVATE_METHODS
}
