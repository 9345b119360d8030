using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// intro: what lives through every scene. The root tagged "fentaren" (FentaRenComponent keeps it
    /// and loads main) with the native bridge, the setup receiver, the scene manager, the back key
    /// and the debug-build panels; and the NGUI interface (NGUIOrchestrator keeps it), built here so
    /// that reloading main after a dispose does not make a second one.
    /// </summary>
    static void BuildIntro()
    {
        GameObject root = new GameObject("FentaRen");
        root.tag = "fentaren";
        root.AddComponent<FentaRenComponent>();
        root.AddComponent<CommunicationGateway>();
        root.AddComponent<NRSetupReceiver>();
        root.AddComponent<NRScenesManager>();
        root.AddComponent<NRInputReceiver>();
        EditorComm editor = root.AddComponent<EditorComm>();
        editor.BOserviceTests = new ServiceTests[0];
        editor.LansatoServiceTests = new ServiceTests[0];
        root.AddComponent<UnityComm>();
        root.AddComponent<DebugInfoComponent>();

        BuildInterface();
    }

    /// <summary>main: the main camera, whose background takes the setup's background colour.</summary>
    static void BuildMain()
    {
        GameObject camera = new GameObject("Main Camera");
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 1, -10);
        camera.AddComponent<Camera>();
    }
}
