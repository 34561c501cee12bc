// The host's part of the start, as Unity does it on launch: GameDriver on a new GameObject, then the frame loop.
using System;
using System.Collections.Generic;
using System.Linq;
using game.modules.battle;
using game.modules.battle.building;
using game.modules.battle.scene;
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
        // The battle level (an engine scene, not written) holds the orthographic main camera and the Scene component.
        Application.levels["level1"] = () =>
        {
            GameObject cam = new GameObject("Main Camera");
            cam.tag = "MainCamera";
            cam.transform.localPosition = new Vector3(0, 0, -10);
            Camera camera = cam.AddComponent<Camera>();
            camera.orthographic = true;
            camera.orthographicSize = 3.6f;
            new GameObject("Scene").AddComponent<Scene>();
        };
        // The screen and the player are outside the game: they stay through the battle's LoadLevel.
        UnityEngine.Object.DontDestroyOnLoad(new GameObject("Screen").AddComponent<ScreenPrinter>());
        new GameObject("GameDriver").AddComponent<GameDriver>();
        if (args.Length > 2)
        {
            Player player = new GameObject("Player").AddComponent<Player>();
            UnityEngine.Object.DontDestroyOnLoad(player);
            player.account = args[1];
            player.server = args[2];
        }
        int ran = EngineLoop.Run(frames);
        Debug.Log("frames run: " + ran);
        return 0;
    }
}

/// <summary>
/// Nothing is drawn: prints the texts shown by the loading screen, the alert, the server list and the main screen
/// (with the fight UI and the result screen under it) whenever they change; and the battle field's buildings
/// (id, type, camp, count) and squads on the way (from, to, head count).
/// </summary>
public class ScreenPrinter : MonoBehaviour
{
    private string m_shown = string.Empty;
    private string m_field = string.Empty;

    private void LateUpdate()
    {
        string shown = Texts("UILoading(Clone)") + Texts("MessageBox(Clone)") + Texts("UIDebugServerSelect(Clone)") + Texts("UIMain");
        if (shown != m_shown)
        {
            m_shown = shown;
            Debug.Log("[screen]" + shown);
        }
        List<BaseBuilding> builds = Scene.Instance == null ? null : Scene.Instance.getAllBuildings();
        string field = builds == null ? string.Empty : string.Concat(builds.Select(b => " " + b.m_BaseData.m_buildingid + ":" + b.m_BaseData.m_type + "," + b.m_BaseData.m_color + "," + b.m_BaseData.m_troops_in_home))
            + string.Concat(builds == null ? new string[0] : builds.SelectMany(b => b.m_ArmyAdmin.getAllSquads().Values).Select(q => " squad " + q.m_myArmy.m_SrcBuilding.GetComponent<BaseBuilding>().m_BaseData.m_buildingid + "->" + q.m_myArmy.m_DstBuildId + "," + q.m_headCount));
        if (field != m_field)
        {
            m_field = field;
            Debug.Log("[field]" + field);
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
/// Once the battle field is up, drags from its own building to the first neutral one; once that squad has arrived (on the
/// rookie map, and the guide shows its last tip: releases on the field), presses give up, then OK on the alert; once
/// the result's detail is up, closes it, and back on the main screen presses mail. Touches go through the NGUI stand-in, drags as mouse messages on the buildings.
/// </summary>
public class Player : MonoBehaviour
{
    public string account;
    public string server;
    private int m_step;
    private GameObject m_seen;
    private BaseBuilding m_from;

    private void Update()
    {
        if (m_step > 2)
        {
            Fight();
            return;
        }
        GameObject view = GameObject.Find(m_step == 0 ? "UIDebugLogin(Clone)" : m_step == 1 ? "UIDebugServerSelect(Clone)" : "UIMain");
        if (view == null || view != m_seen)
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

    private void Fight()
    {
        List<BaseBuilding> builds = Scene.Instance == null ? null : Scene.Instance.getAllBuildings();
        if (m_step == 3 && builds != null && builds.Count > 0)
        {
            m_from = builds.First(b => b.m_BaseData.m_color == BattleManager.Instance.myArmyColor);
            BaseBuilding to = builds.First(b => b.m_BaseData.m_color == ARMY_COLOR.WHITE);
            MouseAt(m_from);
            m_from.gameObject.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
            MouseAt(to);
            to.gameObject.SendMessage("OnMouseEnter", SendMessageOptions.DontRequireReceiver);
            m_from.gameObject.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
            m_step++;
        }
        else if (m_step == 4 && m_from.m_ArmyAdmin.getAllSquads().Count == 0)
        {
            // On the rookie map the guide's panel is up: waits for its last step's tip (on the left once a squad has
            // reached the taken tower), then releases on the field as a tap does, which ends the guide.
            if (GameObject.Find("UIMain/UIGuidePanel") != null)
            {
                if (GameObject.Find("UIMain/UIGuidePanel/p_left_guide") == null)
                {
                    return;
                }
                GameObject.Find("SceneBg").SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
            }
            Press(GameObject.Find("UIMain").GetComponentInChildren<UIFight>().GetComponent<PropsProxy>().GetGameObject("btn_giveup"));
            m_step++;
        }
        else if (m_step == 5 && GameObject.Find("MessageBox(Clone)") != null)
        {
            Press(GameObject.Find("MessageBox(Clone)").GetComponent<PropsProxy>().GetGameObject("btn_mb_OK"));
            m_step++;
        }
        else if (m_step == 6 && GameObject.Find("p_result_detail") != null)
        {
            GameObject close = GameObject.Find("p_result_detail").transform.Find("s_close").gameObject;
            UIEventListener.Get(close).onClick(close);
            m_step++;
        }
        else if (m_step == 7 && GameObject.Find("UIMain/p_main") != null)
        {
            // Back on the main screen: the mail button, which sends the GM commands arena_cup,200 and win_cnt,1.
            Press(GameObject.Find("UIMain").GetComponent<PropsProxy>().GetGameObject("btn_mail"));
            m_step++;
        }
    }

    private static void MouseAt(BaseBuilding b) { Input.mousePosition = Camera.main.WorldToScreenPoint(b.transform.position); }

    private static void Press(GameObject button)
    {
        UICamera.Notify(button, "OnPress", true);
        UICamera.Notify(button, "OnPress", false);
    }
}
