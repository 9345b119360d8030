/*
 * Chains the Vuforia start-up in three steps. Initialize keeps the content objects and starts a
 * trackables loader. The loader's done callback hands both dictionaries to a PnP component, and
 * the PnP component's completion announces initialization on NREventBus. Unload tears Vuforia
 * down.
 */
using Cyrinor.FentaRen.FentaRen.LorvaLio.Models;
using Cyrinor.FentaRen.Utilities;
using System.Collections.Generic;
using UnityEngine;

public class VuforiaOrchestrator : NRComponentBase
{
    Dictionary<string, GameObject> contents;
    Dictionary<string, GameObject> trackables;

    protected override void Unload()
    {
        VuforiaHelper.DisposeVuforia();
        base.Unload();
    }

    public void Initialize(DataFile dataFile, Dictionary<string, GameObject> contentsDic)
    {
        contents = contentsDic;

        var trackablesLoader = (VuforiaTrackablesLoader)ComponentsHelper.AddComponent<VuforiaTrackablesLoader>(this.gameObject);
        // The handlers are attached before LoadTrackables is called, so a result raised during
        // that call still reaches this component.
        trackablesLoader.OnLoadingTrackablesError += new VuforiaTrackablesLoader.OnLoadingTrackablesErrorEvent(LoadingTrackablesError);
        trackablesLoader.OnLoadingTrackablesIsDone += new VuforiaTrackablesLoader.OnLoadingTrackablesIsDoneEvent(LoadingTrackablesIsDone);
        trackablesLoader.LoadTrackables(dataFile);
    }

    void LoadingTrackablesError()
    {
        DebugHelper.Log("Loading trackables failed");
        // A failed trackables load is reported to the bus as a communication error, and the PnP
        // step is not started.
        NREventBus.Instance.RaiseThrowError(ErrorEnum.CommunicationError);
    }

    void LoadingTrackablesIsDone(Dictionary<string, GameObject> trackablesDic)
    {
        DebugHelper.Log("Loading trackables is done and ready to merge dics");

        trackables = trackablesDic;

        var trackablesPnP = (VuforiaTrackablesPnP)ComponentsHelper.AddComponent<VuforiaTrackablesPnP>(this.gameObject);  
        trackablesPnP.OnInitializationIsDone += new VuforiaTrackablesPnP.OnInitializationIsDoneEvent(PnPInitializationIsDone);
        // This uses the contents stored by Initialize, so it relies on Initialize having run
        // first.
        trackablesPnP.Initialize(contents, trackables);
    }

    void PnPInitializationIsDone()
    {
        DebugHelper.Log("Trackables PnP Initialized and ready start tracking");

        NREventBus.Instance.InitilizationIsDone();

    }
}
