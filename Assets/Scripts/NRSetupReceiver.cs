using UnityEngine;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;

/// <summary>
/// This class is used to listen to the NRSetupReceived event and to create
/// the orchestrators for the configured backend.
/// </summary>
public class NRSetupReceiver : MonoBehaviour
{
	/// <summary>
	/// On start we subscribe to the NRSetupReceived event
	/// </summary>
	private void Start()
	{
		NREventBus.Instance.OnSetupReceived += DoSetup;
	}

	private void OnDisable()
	{
		NREventBus.Instance.OnSetupReceived -= DoSetup;
	}

	public void DoSetup(string setupJson)
	{
		DebugHelper.Log("NR Setup Receiver received the following setup string " + setupJson);
		//converts the constructors strings into a formalized setup model
		SetupModel setup = new SetupModel(new JSONObject(setupJson, -2, false, false));
		if (setup.URL != null)
		{
			// Removes the backslashes left in the URL by escaping in the setup JSON.
			setup.URL = setup.URL.Replace("\\", string.Empty);
		}

		// The version check runs before the orchestrators are created, so any cleanup of stored
		// files and prefs finishes before content work starts.
		NRVersionChecker versionChecker = (NRVersionChecker)ComponentsHelper.AddComponent<NRVersionChecker>(gameObject);
		versionChecker.Initialize();

		CreateOrchestrators(setup);
	}

	private void CreateOrchestrators(SetupModel setup)
	{
		switch (setup.Backend)
		{
			case BackendType.Lansato:
			NGUIOrchestrator.Instance.Initialize(setup); //Starts the UI Orchestrator
			// The UI orchestrator is initialized first, and then the backend orchestrator.
			LansatoOrchestrator lansatoOrchestrator = (LansatoOrchestrator)ComponentsHelper.AddComponent<LansatoOrchestrator>(gameObject);
			lansatoOrchestrator.Initialize(setup);
				break;

			// Any other backend gets no orchestrator, but setup-initialized is still raised below.
			default: //We test only innovagrid
				DebugHelper.Log("Missing Backend Configuration");
				break;
		}
		// Raised for every setup, whichever backend was configured.
		NREventBus.Instance.RaiseSetupInitialized(setup);
	}
}
