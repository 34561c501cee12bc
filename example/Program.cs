// The host's part of the start, as Unity does it on launch: GameDriver on a new GameObject, then the frame loop.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
    /// <summary>Arg: frames to run (30 a second, default 900; 0 = until the game quits).</summary>
    public static int Main(string[] args)
    {
        int frames = args.Length > 0 ? int.Parse(args[0]) : 900;
        // A phone: FNSdk's device calls go to the stand-in of the phone's Java side.
        Application.platform = RuntimePlatform.Android;
        // The remote config is a setting: it points at the stand-in server on this machine.
        GameConfig.CONFIG_PATH = Environment.GetEnvironmentVariable("GAME_CONFIG_URL") ?? "http://127.0.0.1:8765/config.cfg";
        EngineLoop.RealTime = true;
        new GameObject("Screen").AddComponent<ScreenPrinter>();
        new GameObject("GameDriver").AddComponent<GameDriver>();
        int ran = EngineLoop.Run(frames);
        Debug.Log("frames run: " + ran);
        return 0;
    }
}

/// <summary>Nothing is drawn: prints the texts shown by the loading screen and the alert whenever they change.</summary>
public class ScreenPrinter : MonoBehaviour
{
    private string m_shown = string.Empty;

    private void LateUpdate()
    {
        string shown = Texts("UILoading(Clone)") + Texts("MessageBox(Clone)");
        if (shown != m_shown)
        {
            m_shown = shown;
            Debug.Log("[screen]" + shown);
        }
    }

    private static string Texts(string view)
    {
        GameObject go = GameObject.Find(view);
        return go == null ? string.Empty : string.Concat(go.GetComponentsInChildren<UILabel>().Where(l => l.text.Length > 0).Select(l => " " + l.name + "=" + l.text));
    }
}
