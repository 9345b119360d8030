using System;
using System.IO;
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
        editor.LansatoServiceTests = new ServiceTests[] { ShowcaseDescriptor() };
        root.AddComponent<UnityComm>();
        root.AddComponent<DebugInfoComponent>();

        BuildInterface();
    }

    /// <summary>
    /// The test descriptor the inspector gives EditorComm: the stand-in service's answer for group 201
    /// (descriptor.json), its media pointed at the service host of APIBASE_SERVICE_HOST when that is set.
    /// </summary>
    static ServiceTests ShowcaseDescriptor()
    {
        string json = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "descriptor.json"));
        string host = Environment.GetEnvironmentVariable(ApiBase.Base.ServiceApiBase.SERVICE_HOST_SETTING);
        if (!string.IsNullOrEmpty(host))
            json = json.Replace("http://127.0.0.1:5080", host.TrimEnd('/'));
        return new ServiceTests { TestDescription = "Showcase (group 201)", ExperienceDescriptor = json };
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
