using Xunit;

// The stand-in engine keeps its scene and clock in statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: FreshTicks]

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

/// <summary>
/// The game's tick list and sound rules are singletons that outlive EngineLoop.Reset. After each test the rules are
/// reset (their re-enter timers dropped) and the tick list starts empty, so a tick that one test leaves behind, such
/// as a timer releasing a sound of a destroyed SoundManager, cannot throw and cut short the next test's ticks.
/// </summary>
public class FreshTicksAttribute : Xunit.Sdk.BeforeAfterTestAttribute
{
    public override void After(System.Reflection.MethodInfo methodUnderTest)
    {
        const System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static;
        System.Reflection.FieldInfo rules = typeof(Engine.SoundPlayCtrl).GetField("uniqueInstance", flags);
        ((Engine.SoundPlayCtrl)rules.GetValue(null))?.Reset();
        rules.SetValue(null, null);
        typeof(Singleton<Engine.TickManager>).GetField("s_instance", flags).SetValue(null, null);
    }
}
