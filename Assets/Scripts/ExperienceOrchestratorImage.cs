/*
 * Image-marker variant of the experience orchestrator: a marker matches a step only when its
 * MarkerComponent key equals a marker key of that step's first content.
 */
using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
using UnityEngine;
using System.Linq;

public class ExperienceOrchestratorImage : ExperienceOrchestratorBase
{
    public override bool IsMarkerValidForStep(GameObject marker, ExperienceStep step)
    {
        bool result = false;
        string markerKey = marker.GetComponent<MarkerComponent>().Key;

        if (step.contentsList != null && step.contentsList.Count > 0 &&
			step.contentsList [0].Markers != null && step.contentsList [0].Markers.Count > 0 &&
				step.contentsList [0].Markers.Any (m => m.MarkerKey == markerKey)) {
			result = true;
		}




        return result;
    }

}
