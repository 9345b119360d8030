/*
 * Sets up a bundle's optional behaviours from its content and its JSON config, then switches them
 * together. Initialize adds a gesture navigator with an invisible ground collider when any content
 * configuration asks for gesture navigation. It then reads the text of a child
 * BundleConfigComponent to add a skin chooser and one timeline orchestrator per timeline. Activate
 * and Deactivate switch whichever of these exist on or off, and Reset calls Reset on the
 * navigator, skin chooser and orchestrators; each step is guarded by a null check, so a bundle
 * with none of them is fine. SetOnObjectClickFinishEvent links touches on a named scene object to
 * OnClickFinishEvent.
 */
using UnityEngine;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
using System.Linq;

public class BundleComponent : MonoBehaviour
{
    #region DELEGATES

    /// <summary>
    /// OnClickFinishEvent Delegate
    /// </summary>
    public delegate void OnClickFinishEventEvent();
    /// <summary>
    /// OnClickFinishEvent Event
    /// </summary>
    public event OnClickFinishEventEvent OnClickFinishEvent;
    #endregion //DELEGATES

    #region PUBLIC_METHODS

    public void RaiseClickFinishEvent()
    {
        // A field-like event is null while nothing is subscribed, so the check keeps the raise
        // from throwing when no listener is attached.
        if (OnClickFinishEvent != null)
        {
            OnClickFinishEvent();
        }
    }

    #endregion //PUBLIC_METHODS


    #region PRIVATE_MEMBERS
    private GameObject finishTouchReceiver;
    private GameObject navigatorCollider;
    private NavigatorComponentGesture navigator;
    private BundleSkinChooserComponent skinChooser;
    /// <summary>
    /// Holds only the last orchestrator added and serves as a marker that at least one exists; the
    /// loops in Activate, Deactivate and Reset fetch the orchestrators with GetComponents instead
    /// of using this field.
    /// </summary>
    private BundleTimelineOrchestrator timelineOrchestrator;
    #endregion //PRIVATE_MEMBERS

    #region MONO_BEHAVIOUR

    public void Initialize(ContentSDKModel content)
    {
            // One gesture-navigator configuration is enough; the navigator is first initialized
            // with null and may be initialized again below with the config's root object id.
            if (content.Configurations.Any(c => c.NavigatorMode == NavigatorModeType.GestureNavigator))
            {
                this.navigator = gameObject.AddComponent<NavigatorComponentGesture>();
                this.navigator.Initialize(null);
            
            // CreatePrimitive gives the quad a MeshCollider, so with its renderer off it stays
            // invisible but can still be hit; the 90 degree X rotation and the huge scale lay it
            // flat as an effectively unbounded horizontal plane.
            navigatorCollider = GameObject.CreatePrimitive(PrimitiveType.Quad);
            navigatorCollider.GetComponent<MeshRenderer>().enabled = false;
            navigatorCollider.layer = 8;
            navigatorCollider.transform.rotation = Quaternion.Euler(new Vector3(90, 0, 0));
            navigatorCollider.transform.localScale = new Vector3(1000000, 1000000, 1000000);

            }

        // Everything below is optional; with no config component, file or text, only the
        // navigator, if any, is set up, and it moves this object.
        if (GetComponentInChildren<BundleConfigComponent>() != null)
        {
            BundleConfigComponent bundleConfigComponent = GetComponentInChildren<BundleConfigComponent>(); 

            if (bundleConfigComponent.bundleConfigFile != null)
            {
                string json = bundleConfigComponent.bundleConfigFile.text;

                if(!string.IsNullOrEmpty(json))
                {
                	// The JSON is parsed only when the asset has text; an empty asset leaves skins
                	// and timelines off and the navigator at its null root.
                	JSONObject jsonObject = new JSONObject(json);
                	BundleConfigModel bundleConfig = new BundleConfigModel(jsonObject);

                    // A second Initialize call, so a navigator created above ends up rooted at the
                    // configured object when RootObjectId is set and at null otherwise.
                    if (navigator != null && bundleConfig.Navigator.RootObjectId != null)
                    {
                        navigator.Initialize(bundleConfig.Navigator.RootObjectId);
                    }
                    else if(navigator != null)
                    {
                        navigator.Initialize(null);
                    }

                    if (bundleConfig.HasSkinChooser)
                    {
                        skinChooser = this.gameObject.AddComponent<BundleSkinChooserComponent>();
                        skinChooser.Initialize(bundleConfig.Skins, bundleConfig.SkinContainerName);
                    }

                    if (bundleConfig.HasTimelines)
                    {
                        // HasTimelines with a null or empty list only logs, so no orchestrator is
                        // added and the timeline steps in Activate, Deactivate and Reset are
                        // skipped.
                        if (bundleConfig.Timelines != null && bundleConfig.Timelines.Count > 0)
                        {
                            foreach (BundleTimelineModel timeline in bundleConfig.Timelines)
                            {
								// One orchestrator is added per timeline; Activate, Deactivate and
								// Reset reach each of them on this object.
								timelineOrchestrator = this.gameObject.AddComponent<BundleTimelineOrchestrator>();
                                timelineOrchestrator.Initialize(timeline);
                            }
                        }
                        else
                        {
                            DebugHelper.LogError("Bundle Configuration HasTimelines but No Timelines Are Defined");
                        }
                    }
                }
            }
        }
    }

    public void Activate()
    {
        if (navigator != null)
        {
            this.navigator.Toggle(true);
        }

        // The collider exists only when the gesture navigator was created, and is shown or hidden
        // along with it.
        if (navigatorCollider != null)
        {
            this.navigatorCollider.SetActive(true);
        }

        if (skinChooser != null)
        {
            this.skinChooser.ToggleSkinChooser(true);
        }

        if (timelineOrchestrator != null)
        {
            foreach (BundleTimelineOrchestrator orchestrator in GetComponents<BundleTimelineOrchestrator>())
            {
                orchestrator.Activate();
            }
        }
    }

    public void Deactivate()
    {
        if (navigator != null)
        {
            this.navigator.Toggle(false);
        }

        if (navigatorCollider != null)
        {
            this.navigatorCollider.SetActive(false);
        }

        if (skinChooser != null)
        {
            this.skinChooser.ToggleSkinChooser(false);
        }

        if(timelineOrchestrator != null)
        {
            foreach (BundleTimelineOrchestrator orchestrator in GetComponents<BundleTimelineOrchestrator>())
            {
                orchestrator.Deactivate();
            }
        }
    }

    public void SetOnObjectClickFinishEvent(string objectName)
    {
        // GameObject.Find only finds active objects and returns null otherwise, so the named
        // object must exist and be active when this is called; an existing BundleTouchReceiver is
        // reused, else one is added.
        finishTouchReceiver = GameObject.Find(objectName);
        BundleTouchReceiver touchReceiver = finishTouchReceiver.GetComponent<BundleTouchReceiver>();
        if (touchReceiver == null)
        {
            touchReceiver = finishTouchReceiver.AddComponent<BundleTouchReceiver>();
        }
        // Each call adds one more subscription, so calling it twice for the same object raises
        // OnClickFinishEvent twice per touch.
        touchReceiver.OnTouchReceived += TouchReceived;
    }

    /// <summary>
    /// The touched object is ignored; any touch on the receiver raises the finish event.
    /// </summary>
    private void TouchReceived(GameObject receiver)
    {
        RaiseClickFinishEvent();
    }

    public void Reset()
    {
        // Reset leaves the collider's active state as it is.
        if (this.navigator != null)
        {
            this.navigator.Reset();
        }

        if (this.skinChooser != null)
        {
            this.skinChooser.Reset();
        }

        if (this.timelineOrchestrator != null)
        {
            foreach (BundleTimelineOrchestrator orchestrator in GetComponents<BundleTimelineOrchestrator>())
            {
                orchestrator.Reset();
            }
        }
    }
    #endregion //MONO_BEHAVIOUR
}
