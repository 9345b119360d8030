/*
 * Draws a read-only overlay of timing, memory, orientation and Vuforia (QCAR) runtime state on
 * every OnGUI pass in debug builds. It also draws one button that flips the enabled flag of the
 * scene's QCARBehaviour.
 */
using UnityEngine;

public class DebugInfoComponent : MonoBehaviour 
{
    void OnGUI()
    {
        if (DebugHelper.IsDebugBuild())
        {
            // The area is inset by fractions of the screen, so on 1920x1080 it starts at (96,108)
            // and spans 1728x864; the labels stack top-down inside it.
            GUILayout.BeginArea(new Rect(Screen.width * 0.05f, Screen.height * 0.10f, Screen.width * 0.9f, Screen.height * 0.8f));

                GUILayout.Label("Time: " + Time.timeSinceLevelLoad);
                GUILayout.Label("System Memory: " + SystemInfo.systemMemorySize);
                GUILayout.Label("Graphics Memory: " + SystemInfo.graphicsMemorySize);
                GUILayout.Label("My Orientation: " + OrientationHelper.CurrentOrientation);

                GUILayout.Label("QCARRuntimeUtilities Enabled: " + QCARRuntimeUtilities.IsQCAREnabled());
                GUILayout.Label("QCARManager Initialized: " + QCARManager.Instance.Initialized);
                GUILayout.Label("QCARManager Draw Video Background: " + QCARManager.Instance.DrawVideoBackground);

                GUILayout.Label("QCARUnity Initialization Error: " + QCARUnity.CheckInitializationError());        
                GUILayout.Label("QCARUnity IsRendererDirty: " + QCARUnity.IsRendererDirty());
                GUILayout.Label("QCARUnity RequiresAlpha: " + QCARUnity.RequiresAlpha());

                GUILayout.Label("QCARRenderer IsVideoBackgroundInfoAvailable: " + QCARRenderer.Instance.IsVideoBackgroundInfoAvailable());
                GUILayout.Label("QCARRenderer DrawVideoBackground: " + QCARRenderer.Instance.DrawVideoBackground);

                // GUILayout.Button returns true only on the event pass where the click lands, so
                // the toggle runs once per click.
                if (GUILayout.Button("Toggle", GUILayout.Height(Screen.height*0.1f)))
                {
                    // The lookup happens only on a click and takes the first active QCARBehaviour
                    // that Unity finds.
                    QCARBehaviour QCARComp = (QCARBehaviour)FindObjectOfType(typeof(QCARBehaviour));
                    QCARComp.enabled = !QCARComp.enabled;
                }

            GUILayout.EndArea();
        }
    }
}
