using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// vuforiaimage: the AR camera and, on its own object (it destroys that object once the data
    /// sets are loaded), the orchestrator that loads the image-target data sets when the camera
    /// reports it has initialised.
    /// </summary>
    static void BuildVuforiaImage()
    {
        QCARBehaviour arCamera = BuildArCamera();
        GameObject loader = new GameObject("VuforiaOrchestratorImage");
        loader.AddComponent<VuforiaOrchestratorImageTarget>().mQCARBehaviour = arCamera;
    }

    /// <summary>
    /// vuforiauserdefined: the AR camera, the image-target template that user-defined targets are
    /// copied from (with the handler that reports them found and lost), and the target builder with
    /// the orchestrator that drives it.
    /// </summary>
    static void BuildVuforiaUserDefined()
    {
        BuildArCamera();
        GameObject template = new GameObject("UserDefinedTarget");
        ImageTargetBehaviour templateTarget = template.AddComponent<ImageTargetBehaviour>();
        template.AddComponent<NRVuforiaTrackableEventHandler>();

        GameObject builder = new GameObject("UserDefinedTargetBuilder");
        builder.AddComponent<UserDefinedTargetBuildingBehaviour>();
        builder.AddComponent<VuforiaOrchestratorUserDefined>().userDefinedTargetTemplate = templateTarget;
    }

    /// <summary>
    /// The AR camera: the main camera, above the image targets (found targets sit at the world
    /// origin) and looking down on them, with Vuforia's camera behaviour and the orchestrator that
    /// disposes of Vuforia's data sets and trackables on Dispose.
    /// </summary>
    static QCARBehaviour BuildArCamera()
    {
        GameObject arCamera = new GameObject("ARCamera");
        arCamera.tag = "MainCamera";
        arCamera.transform.position = new Vector3(0, 3, 0);
        arCamera.transform.rotation = Quaternion.Euler(90, 0, 0);
        arCamera.AddComponent<Camera>();
        arCamera.AddComponent<VuforiaOrchestrator>();
        return arCamera.AddComponent<QCARBehaviour>();
    }
}
