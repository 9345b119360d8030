using UnityEngine;

/// <summary>
/// This class manauges the global button press, both Android back button (Unity maps this to the ESC key)
/// as well as the Windows Phone back button
/// </summary>
public class NRInputReceiver : MonoBehaviour
{
	private const float BACK_KEY_COOLDOWN = 0.5f;

	private float backButtonPressedTime;
	/// <summary>
	/// Stops one key release from ending the runtime more than once within the cooldown.
	/// </summary>
	private bool backButtonReady = true; //use this flag because we should ignore key presses during the cooldown time

	/// <summary>
	/// On GUI loop, we check for back key pressed
	/// </summary>
	private void OnGUI()
	{
		if (Input.GetKeyUp(KeyCode.Escape) && backButtonReady)
		{
			DebugHelper.Log("NRInputReceiver: Back Button Pressed");
			backButtonReady = false;
			backButtonPressedTime = Time.time;
			// The Escape key ends the runtime; the debug "Back" button below raises the
			// back-button event instead.
			NREventBus.Instance.RaiseRuntimeEnded();
		}

		// Re-arms the key once 0.5 seconds have passed since the last accepted press.
		if (!backButtonReady && Time.time > backButtonPressedTime + BACK_KEY_COOLDOWN) //check for back btn cooldown
		{
			backButtonReady = true;
			backButtonPressedTime = 0;
		}

		// Debug buttons are drawn over the scene only in debug builds.
		if (DebugHelper.IsDebugBuild()) // important! this code is only executed if debug mode is enabled
		{
			GUILayout.BeginHorizontal();
			if (GUILayout.Button("Back", GUILayout.Height(Screen.height * 0.1f)))
			{
				NREventBus.Instance.RaiseAndroidBackButtonPressed();
			}

			if (GUILayout.Button("Back To Main", GUILayout.Height(Screen.height * 0.1f)))
			{
				CommunicationGateway.Instance.Dispose();
			}

			if (GUILayout.Button("Memory Warning", GUILayout.Height(Screen.height * 0.1f)))
			{
				CommunicationGateway.Instance.MemoryWarningReceived();
			}
			GUILayout.EndHorizontal();
		}
	}
}
