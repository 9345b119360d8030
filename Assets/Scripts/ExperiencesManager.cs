/*
 * Drives the startup of the experiences runtime from a service descriptor and signals when
 * everything is ready. Initialize picks the experience list, stores the number of expected
 * asynchronous completions in numberOfPendingInits, optionally starts a SharedContentManager, and
 * loads one Vuforia scene. Once that scene has loaded, the matching Vuforia orchestrator is
 * initialized and an orchestrator GameObject is created for each experience. Every completion
 * callback decrements the shared counter, and InitializationDone raises RuntimeIsReady on the
 * event bus when the counter reaches zero. Unload resets the tracker and disposes the
 * orchestrators that were created.
 */
using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Enums;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using Cyrinor.FentaRen.FentaRen.LorvaLio.Messages.Responses;

public class ExperiencesManager : LansatoGameObjectBase {

	private GetExperiencesServiceResponse descriptor;

	private SharedContentManager sharedContentManager;

	private VuforiaOrchestratorImageTarget imageTargetOrchestrator;

	private VuforiaOrchestratorUserDefined userDefinedOrchestrator;

	/// <summary>
	/// Counts outstanding async setups: one for bundle preload when media exists, one for tracker
	/// init, and one per experience that gets an orchestrator (all but Geo ones). Three experiences
	/// with media and image markers start at 5.
	/// </summary>
	public int numberOfPendingInits;

	private List<ExperienceSDKModel> experiences = new List<ExperienceSDKModel>();

	/// <summary>
	/// Orchestrator GameObjects keyed by experience name. InitExperienceOrchestrators fills it and
	/// Unload walks it to dispose each orchestrator.
	/// </summary>
	private Dictionary<string, GameObject> experiencesOrchestrators = new Dictionary<string, GameObject>();

	private bool shareEnabled = true;


	protected override void Start ()
	{
		base.Start ();
	}

	protected override void OnDestroy ()
	{
		base.OnDestroy ();
	}

	/// <summary>
	/// DontDestroyOnLoad keeps this manager alive across the scene loads it triggers further down.
	/// </summary>
	public void Initialize(GetExperiencesServiceResponse descriptor, SetupModel setup)
	{
		DontDestroyOnLoad (this.gameObject);

		this.descriptor = descriptor;

		// A missing YesILikeEnabled value counts as enabled. The flag is passed to every
		// experience orchestrator this manager creates.
		shareEnabled = setup.YesILikeEnabled.HasValue ? setup.YesILikeEnabled.Value : true;
		experiences = GetListOfExperiences (descriptor);

		// The count is set before any setup starts, so a completion callback that fires early
		// still finds the full total.
		numberOfPendingInits = GetNumberOfInitializations (descriptor, experiences);

		//Initialize SharedContentManager
		if (descriptor.MediaContents != null &&
			descriptor.MediaContents.Count > 0) {
			InitContentManager(descriptor.MediaContents, setup.BehaviorConfiguration.LoadBundlesOnDemand, setup.BehaviorConfiguration.MaximumAllowedBundles);
		}

		//Initialize Vuforia Orchestrators
		if (CheckForUserDefinedMarkers (experiences)) {
			InitVuforiaUserDefined ();
		} else if (CheckForImageMarkers (experiences)) {
			InitVuforiaImageTargets ();
		} else {
            InitVuforiaImageTargets();
		}
	}

	private List<ExperienceSDKModel> GetListOfExperiences(GetExperiencesServiceResponse descriptor){
		List<ExperienceSDKModel> experiences = new List<ExperienceSDKModel> ();

		if (descriptor.ExperienceGroups != null && 
			descriptor.ExperienceGroups.Count > 0) {
			// When groups exist, only the first group's experiences are used; the top-level list
			// is the fallback.
			experiences = descriptor.ExperienceGroups [0].Experiences;
		}else
			experiences = descriptor.Experiences;

		// A descriptor without an experience list gives an empty list.
		return experiences ?? new List<ExperienceSDKModel> ();
	}

	private int GetNumberOfInitializations(GetExperiencesServiceResponse descriptor, List<ExperienceSDKModel> experiences){
	
		int numberOfPendingInits = 0;

		//Pending init for preload asset bundles
		if (descriptor.MediaContents != null && 
			descriptor.MediaContents.Count > 0) {
			numberOfPendingInits ++;
		}

		//Pending init for vuforia initialization (Initialize always starts one)
		numberOfPendingInits ++;

		//Pending init for Experiences Initialization
		numberOfPendingInits += experiences.Count (ex => ex.ExperienceActivationType != ExperienceActivationType.Geo);


		return numberOfPendingInits;
	}

	private void InitializationDone(){
		// RuntimeIsReady is raised only when the counter is exactly zero. For example, with media
		// and three image experiences the count starts at 5, and the event fires on the fifth
		// callback.
		if (numberOfPendingInits == 0) {
			NREventBus.Instance.RaiseRuntimeIsReady ();
		}
	}


	#region CONTENT MANAGER
	private void InitContentManager(List<MediaContentSDKModel> mediaContents, bool loadBundlesOnDemand, int? maximumAllowedBundles)
	{
		sharedContentManager = new GameObject ("SharedContentManager", typeof(SharedContentManager)).GetComponent<SharedContentManager>();
		// The handler is attached before Initialize so that a completion raised during
		// initialization is not missed.
		sharedContentManager.OnInitializationIsDone += ContentManagerIsInit;
		sharedContentManager.Initialize (mediaContents, loadBundlesOnDemand, maximumAllowedBundles);
	}

	private void ContentManagerIsInit(){
		numberOfPendingInits --;
		InitializationDone ();
	}
	#endregion


	#region USER DEFINED
	private bool CheckForUserDefinedMarkers(List<ExperienceSDKModel> experiences){

		bool hasUserDefined = false;

		if (experiences.Any (ex => ex.ExperienceActivationType == ExperienceActivationType.UserDefined))
			hasUserDefined = true;
		
		return hasUserDefined;
	}

	private void InitVuforiaUserDefined(){
		//We start a Scene Load of the Vuforia Stuff, so we know that its loaded
		NRScenesManager.Instance.OnVuforiaUserDefinedSceneWasLoaded += VuforiaUserDefinedSceneIsLoaded;
		// Setup continues in VuforiaUserDefinedSceneIsLoaded once the scene manager raises its
		// loaded event.
		NRScenesManager.Instance.LoadVuforiaUserDefinedScene ();
	}

	/// <summary>
	/// Experience orchestrators are created only from here or from VuforiaImageSceneIsLoaded, that
	/// is, after a Vuforia scene exists.
	/// </summary>
	private void VuforiaUserDefinedSceneIsLoaded(){
		//Initialize the Vuforia Orchestrator for user defined targets
		VuforiaOrchestratorUserDefined.Instance.OnVuforiaInitIsDone += VuforiaUserDefinedIsInit;
		VuforiaOrchestratorUserDefined.Instance.Initialize();

		//Initialize the ExperiencesOrchestrator's
		InitExperienceOrchestrators (experiences);
	}

	private void VuforiaUserDefinedIsInit(){
		numberOfPendingInits --;
		InitializationDone ();
	}
	#endregion USER DEFINED


	#region IMAGE MARKERS (VUFORIA TARGETS)
	private bool CheckForImageMarkers(List<ExperienceSDKModel> experiences){

		bool hasImageMarker = false;

		if (experiences.Any (ex => ex.ExperienceActivationType == ExperienceActivationType.Img))
			hasImageMarker = true;

		return hasImageMarker;
	}

	private void InitVuforiaImageTargets(){
		//We start a Scene Load of the Vuforia Stuff, so we know that its loaded
		NRScenesManager.Instance.OnVuforiaImageSceneWasLoaded += VuforiaImageSceneIsLoaded;
		NRScenesManager.Instance.LoadVuforiaImageScene ();
	}

	private void VuforiaImageSceneIsLoaded(){

		// Gathers the marker ids of image experiences only; this is the list of target data handed
		// to the image orchestrator.
		List<long> imageMarkersIds = new List<long> ();
		foreach (ExperienceSDKModel experience in experiences) {
			if (experience.ExperienceActivationType == ExperienceActivationType.Img) {
				foreach (ContentSDKModel content in experience.Contents) {
					// Contents with no markers are skipped, and markers without an XmlMCId are
					// left out.
					if (content.Markers != null && content.Markers.Count > 0)
						imageMarkersIds.AddRange (content.Markers.Where (m => m.XmlMCId.HasValue).Select (m => m.XmlMCId.Value));
				}
			}
		}

		// Ids shared between experiences are passed only once: markers 7, 7 and 9 give [7, 9].
		imageMarkersIds = imageMarkersIds.Distinct ().ToList ();

		//Initialize the Vuforia Orchestrator with the ImageMarkers (XMLs)
		VuforiaOrchestratorImageTarget.Instance.OnVuforiaInitIsDone += VuforiaImageIsInit;
		VuforiaOrchestratorImageTarget.Instance.Initialize (imageMarkersIds);

		//Initialize the ExperiencesOrchestrator's
		InitExperienceOrchestrators (experiences);
	}

	private void VuforiaImageIsInit(){
		numberOfPendingInits --;
		InitializationDone ();
	}
	#endregion IMAGE MARKERS


	#region INIT EXPERIENCE ORCHESTRATORS
	/// <summary>
	/// Geo experiences get no orchestrator, which matches the count in GetNumberOfInitializations.
	/// Names are added to the dictionary with Add, so two experiences with the same name make it
	/// throw.
	/// </summary>
	private void InitExperienceOrchestrators(List<ExperienceSDKModel> experiences){

		foreach (ExperienceSDKModel experience in experiences) {
			switch (experience.ExperienceActivationType) {
			case ExperienceActivationType.Img:
				// Each orchestrator lives on a new GameObject named after its experience. The
				// subscription comes before Initialize so that its completion reaches
				// ExperienceIsInit.
				ExperienceOrchestratorImage experienceOrchestrator = new GameObject (experience.Name, typeof(ExperienceOrchestratorImage)).GetComponent<ExperienceOrchestratorImage>();
				experienceOrchestrator.OnInitializationIsDone += ExperienceIsInit;
				experienceOrchestrator.Initialize (experience, shareEnabled);

				experiencesOrchestrators.Add (experience.Name, experienceOrchestrator.gameObject);
				break;

			case ExperienceActivationType.UserDefined:
				ExperienceOrchestratorUD experienceOrchestratorUD = new GameObject (experience.Name, typeof(ExperienceOrchestratorUD)).GetComponent<ExperienceOrchestratorUD>();
				experienceOrchestratorUD.OnInitializationIsDone += ExperienceIsInit;
				experienceOrchestratorUD.Initialize (experience, shareEnabled);
				experiencesOrchestrators.Add (experience.Name, experienceOrchestratorUD.gameObject);
				break;

			case ExperienceActivationType.Geo:
				break;

			case ExperienceActivationType.AutoStart:
				ExperienceOrchestratorAuto experienceOrchestratorAuto = new GameObject (experience.Name, typeof(ExperienceOrchestratorAuto)).GetComponent<ExperienceOrchestratorAuto>();
				experienceOrchestratorAuto.OnInitializationIsDone += ExperienceIsInit;
				experienceOrchestratorAuto.Initialize (experience, shareEnabled);
				experiencesOrchestrators.Add (experience.Name, experienceOrchestratorAuto.gameObject);
				break;
			}
		}
	}
		
	/// <summary>
	/// Shared completion handler for all three orchestrator kinds. Each call consumes one of the
	/// counts reserved per non-Geo experience.
	/// </summary>
	private void ExperienceIsInit(){
		numberOfPendingInits --;
		InitializationDone ();
	}
	#endregion 

	private void Reset(){
		
	}

	protected override void Unload () {

        // The tracker is reset first, and only when Vuforia is enabled.
        if (VuforiaHelper.IsVuforiaEnabled())
        {
            VuforiaHelper.ResetVuforiaTracker();
        }

		//Remove all events binded to experiences
		if (experiencesOrchestrators != null &&
		    experiencesOrchestrators.Count > 0) {

			ExperienceOrchestratorBase orchestrator = null;
			foreach (GameObject orchestratorObject in experiencesOrchestrators.Values) {
				if (orchestratorObject != null) {

					orchestrator = orchestratorObject.GetComponent<ExperienceOrchestratorBase> ();
					if (orchestrator != null) {
						// The handler is detached before Dispose so that a late completion cannot
						// decrement the counter of a manager that is being torn down.
						orchestrator.OnInitializationIsDone -= ExperienceIsInit;
						orchestrator.Dispose ();
					}
				}
			}
		}

		// Clearing the dictionary matters because Initialize never empties it, so a later run
		// would hit Add failures on the same experience names.
		experiences.Clear ();
		experiencesOrchestrators.Clear ();

		System.GC.Collect ();

		base.Unload ();
	}
}
