using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
using UnityEngine;

/// <summary>
/// Step of a content that the native app shows (an experience group): when its marker is seen,
/// the content is handed on to the native side with the marker's key and the content's group.
/// </summary>
public class StepOrchestratorNative : StepOrchestratorBase
{
    public override void Activate(GameObject marker)
    {
        base.Activate(marker);

        ContentSDKModel content = step.contentsList[0];
        MarkerComponent markerComponent = marker != null ? marker.GetComponent<MarkerComponent>() : null;
        NREventBus.Instance.RaiseShowContentsOnNative(content.ToJson().Print(), markerComponent != null ? markerComponent.Key : null, content.Group);
    }
}
