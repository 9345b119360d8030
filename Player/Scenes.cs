using UnityEngine;

/// <summary>
/// Builds in code the objects that the scenes intro, main, vuforiaimage and vuforiauserdefined
/// hold (those that a job needs and no code creates itself), with their inspector fields wired,
/// and registers them with the engine's scene loading.
/// </summary>
public static partial class Scenes
{
    public static void Register()
    {
        EngineHost.RegisterScene(NRScenesManager.SCENE_INTRO, BuildIntro);
        EngineHost.RegisterScene(NRScenesManager.SCENE_MAIN, BuildMain);
        EngineHost.RegisterScene(NRScenesManager.SCENE_VUFORIA_IMAGE, BuildVuforiaImage);
        EngineHost.RegisterScene(NRScenesManager.SCENE_VUFORIA_USERDEFINED, BuildVuforiaUserDefined);
    }
}
