using Xunit;

// The stand-in engine keeps its scene and clock in statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What the battle level (an engine scene, not written) holds: the orthographic main camera and the Scene
/// component. Registered with the stand-in as the example host does, so the fight info's LoadLevel builds them.
/// </summary>
public static class Level1
{
    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static void Register()
    {
        UnityEngine.Application.levels["level1"] = Load;
    }

    public static void Load()
    {
        var cam = new UnityEngine.GameObject("Main Camera");
        cam.tag = "MainCamera";
        cam.transform.localPosition = new UnityEngine.Vector3(0, 0, -10);
        var camera = cam.AddComponent<UnityEngine.Camera>();
        camera.orthographic = true;
        camera.orthographicSize = 3.6f;
        new UnityEngine.GameObject("Scene").AddComponent<game.modules.battle.scene.Scene>();
    }
}
