// The host's part of the start, as Unity does it on launch: GameDriver on a new GameObject, then the frame loop.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Args: frames to run (30 a second, default 900; 0 = until the game quits), then optionally the account a player
    /// types into the debug login and the name of the server they pick.
    /// </summary>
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
        if (args.Length > 2)
        {
            Player player = new GameObject("Player").AddComponent<Player>();
            player.account = args[1];
            player.server = args[2];
        }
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
        string shown = Texts("UILoading(Clone)") + Texts("MessageBox(Clone)") + Texts("UIDebugServerSelect(Clone)") + Texts("UIMain");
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

/// <summary>
/// A player at the debug login: a frame after the login view is up, types the account and presses login; a frame
/// after the server list is up, presses the server of that name; a frame after the main screen is up, presses match.
/// Touches go through the NGUI stand-in.
/// </summary>
public class Player : MonoBehaviour
{
    public string account;
    public string server;
    private int m_step;
    private GameObject m_seen;

    private void Update()
    {
        GameObject view = GameObject.Find(m_step == 0 ? "UIDebugLogin(Clone)" : m_step == 1 ? "UIDebugServerSelect(Clone)" : "UIMain");
        if (m_step > 2 || view == null || view != m_seen)
        {
            m_seen = view;
            return;
        }
        if (m_step == 0)
        {
            PropsProxy login = view.GetComponent<PropsProxy>();
            login.GetGameObject("accountLabel").GetComponent<UIInput>().value = account;
            Press(login.GetGameObject("loginButton"));
        }
        else if (m_step == 1)
        {
            Transform item = view.GetComponentsInChildren<UILabel>().First(l => l.text == server).transform.parent;
            Press(item.GetComponent<PropsProxy>().GetGameObject("btn_select"));
        }
        else
        {
            // On the main screen: the match button of the arena panel.
            Press(view.GetComponentInChildren<UIArena>().GetComponent<PropsProxy>().GetGameObject("btn_battle"));
        }
        m_step++;
    }

    private static void Press(GameObject button)
    {
        UICamera.Notify(button, "OnPress", true);
        UICamera.Notify(button, "OnPress", false);
    }
}
