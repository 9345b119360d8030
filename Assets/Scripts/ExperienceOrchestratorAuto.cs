/*
 * Orchestrator variant that activates as soon as it is initialized and accepts every marker for
 * every step.
 */
using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
using UnityEngine;
using Cyrinor.FentaRen.FentaRen.LorvaLio;

public class ExperienceOrchestratorAuto : ExperienceOrchestratorBase
{
    public override void Initialize(ExperienceSDKModel experience, bool shareEnabled)
    {
        base.Initialize(experience, shareEnabled);

        // Activates right after base initialization, passing null.
        Activate(null);
    }

    public override bool IsMarkerValidForStep(GameObject marker, ExperienceStep step)
    {
        return true;
    }

    public override void Dispose()
    {
        NREventBus.Instance.OnButtonResetPressed -= Reset;
        base.Dispose();
    }
}
