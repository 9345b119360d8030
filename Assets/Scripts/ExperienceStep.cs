using System;
using System.Collections.Generic;

using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;

/// <summary>
/// Class that represents a step from the execution of an experience
/// </summary>
[Serializable]
public class ExperienceStep {
	/// <summary>
	/// Name of the step
	/// </summary>
	public String name;
	
	/// <summary>
	/// Type that represents the step
	/// </summary>
	public ExperienceStepType stepType;
	
	#region Content
	/// <summary>
	/// List of the contents of this step
	/// </summary>
	public List<ContentSDKModel> contentsList;
	#endregion
	
	#region Orchestrator
	/// <summary>
	/// Orchestrator for this step
	/// </summary>
	public StepOrchestratorBase orchestrator;
	#endregion
}
