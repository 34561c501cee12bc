using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Engine;
using Game;
using game.modules.battle;
using game.modules.battle.building;
using game.modules.battle.fightunit;
using game.modules.battle.scene;
using UnityEngine;
using Xunit;

public class BattleTests : System.IDisposable
{
    // The shipped map m1 (f_map id 1): camps 1, 2, 3, 5 and tower 4; role 1 (green) is the player.
    private static m_fight_info_toc FightInfo(byte camp3 = 4)
    {
        var info = new m_fight_info_toc { map_id = 1 };
        info.roles.Add(new p_fight_role { id = 1, camp = 0, role_name = "me", cup = 120, is_in = true });
        info.roles.Add(new p_fight_role { id = 2, camp = 1, role_name = "ai", cup = 90, is_in = true });
        byte[,] b = { { 1, 2, 0, 1, 30 }, { 2, 2, 1, 1, 20 }, { 3, 2, camp3, 1, 5 }, { 4, 3, 4, 1, 5 }, { 5, 2, 1, 1, 15 } };
        for (int i = 0; i < b.GetLength(0); i++)
        {
            info.buildings.Add(new p_fight_building { id = b[i, 0], type = b[i, 1], camp = b[i, 2], lv = b[i, 3], soldier = b[i, 4] });
        }
        return info;
    }

    // A fresh engine with the tables loaded and the battle controller listening, as after login;
    // then the server's fight info and the frames that load the field.
    private static void Begin(m_fight_info_toc info = null)
    {
        EngineLoop.Reset();
        if (GlobalTimer.Instance == null)
        {
            new GameObject("GlobalTimer").AddComponent<GlobalTimer>();
        }
        if (SoundManager.Instance == null)
        {
            new GameObject("SoundManager").AddComponent<SoundManager>();
        }
        ResourceManager.Instance.DownLoadBundle(URLConst.DATA_CONFIG, null, 100);
        EngineLoop.Run(2);
        DataManager.Instance.Init();
        Global.Instance.role = new p_role_base { id = 1, name = "me" };
        Global.Instance.arena = new p_role_arena { cup = 120 };
        BattleController.Create();
        BattleManager.Instance.Reset();
        if (info != null)
        {
            Server(info);
            EngineLoop.Run(5);
        }
    }

    // The result screen's close ends the battle (its buildings, ticks and trustee go); the frames
    // after it finish the bundle loads still under way.
    public void Dispose()
    {
        if (Scene.Instance && Scene.Instance.getAllBuildings() != null)
        {
            GameDispatcher.Dispatch("CLOSE_RESULT");
        }
        EngineLoop.Run(3);
    }

    private static void Server(m_hdr msg) { NetSocketManager.Instance.SendClient(msg); }

    private static BaseBuilding B(byte id) { return Scene.Instance.getBuildById(id); }

    private static void Sync(byte opsrc, byte id, byte camp, byte lv, ushort soldier, BUILDING_TYPE? type = null)
    {
        var msg = new m_fight_building_sync_toc { opsrc = opsrc };
        byte t = (byte)(type ?? B(id).m_BaseData.m_type);
        msg.building = new p_fight_building_base { id = id, type = t, camp = camp, lv = lv, soldier = soldier };
        Server(msg);
    }

    private static void MouseAt(BaseBuilding b) { Input.mousePosition = Camera.main.WorldToScreenPoint(b.transform.position); }

    // Press on the source, pass over the other buildings, release over the last one.
    private static void Drag(BaseBuilding from, params BaseBuilding[] over)
    {
        MouseAt(from);
        from.gameObject.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
        foreach (BaseBuilding b in over)
        {
            MouseAt(b);
            b.gameObject.SendMessage("OnMouseEnter", SendMessageOptions.DontRequireReceiver);
        }
        from.gameObject.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
    }

    private static void DoubleClick(BaseBuilding b)
    {
        b.gameObject.SendMessage("OnMouseUpAsButton", SendMessageOptions.DontRequireReceiver);
        b.gameObject.SendMessage("OnMouseUpAsButton", SendMessageOptions.DontRequireReceiver);
    }

    private static List<UnitSquad> Squads(BaseBuilding b) { return b.m_ArmyAdmin.getAllSquads().Values.ToList(); }

    // TrustorManager is internal: whether it plays the colour is asked through reflection.
    private static bool Trusted(ARMY_COLOR color)
    {
        System.Type type = typeof(BattleController).Assembly.GetType("game.modules.battle.AI.TrustorManager");
        object manager = type.GetProperty("Instance").GetValue(null);
        return (bool)type.GetMethod("IsMyTrustee").Invoke(manager, new object[] { color });
    }

    // The battle view, loaded from its bundle.
    private static GameObject FightView()
    {
        ResourceManager.Instance.DownLoadBundle(URLConst.UI_FIGHT, null, 100);
        EngineLoop.Run(2);
        GameObject view = (GameObject)Object.Instantiate(ResourceManager.Instance.GetResource(URLConst.UI_FIGHT).MainAsset);
        view.AddComponent<UIFight>();
        return view;
    }

    private static GameObject UpArrow(BaseBuilding b) { return b.transform.Find("up_arrow(Clone)")?.gameObject; }

    [Fact]
    public void FightInfoLeadsToABattleWhereADragCapturesABuilding()
    {
        Begin(FightInfo());

        Assert.Equal(5, Scene.Instance.getAllBuildings().Count);
        Assert.Equal(new[] { "1 CAMP GREEN 30", "2 CAMP YELLOW 20", "3 CAMP WHITE 5", "4 TOWER WHITE 5", "5 CAMP YELLOW 15" },
            Scene.Instance.getAllBuildings().OrderBy(b => b.m_BaseData.m_buildingid)
                .Select(b => b.m_BaseData.m_buildingid + " " + b.m_BaseData.m_type + " " + b.m_BaseData.m_color + " " + b.m_BaseData.m_troops_in_home));
        Assert.Equal(new Vector3(0, 2, 0), B(3).transform.position);

        GameDispatcher.Dispatch("WAR_SET_PERCENT", 25);
        Drag(B(1), B(3));
        EngineLoop.Step();
        UnitSquad squad = Assert.Single(Squads(B(1)));
        Assert.Equal(7, squad.m_headCount);
        Assert.Equal(23f, B(1).m_BaseData.m_troops_in_home);
        var ack = new m_fight_move_toc { client_id = squad.m_InCliId };
        ack.soldier = new p_fight_soldier { id = 101, camp = 0, from = 1, to = 3, cnt = 7 };
        Server(ack);
        Assert.Equal(101u, squad.m_InSrvId);

        Transform soldier = squad.getAllSoldiers()[0].transform;
        Vector3 before = soldier.position;
        EngineLoop.Step();
        Assert.Equal(BATTLE_CONST.WALK_SPEED * EngineLoop.FrameTime, Vector3.Distance(before, soldier.position), 4);
        Assert.True(Vector3.Distance(soldier.position, B(3).transform.position) < Vector3.Distance(before, B(3).transform.position));

        int frames = 0;
        while (squad && frames++ < 900)
        {
            EngineLoop.Step();
        }
        Assert.False(squad, "the squad entered its target");
        Assert.True(B(3).GetComponentInChildren<Animator>().GetCurrentAnimatorStateInfo(0).IsName("hurt"));

        Sync(2, 3, 0, 1, 5);
        Sync(1, 3, 0, 1, 2);
        Assert.Equal(ARMY_COLOR.GREEN, B(3).m_BaseData.m_color);
        Assert.Equal(2f, B(3).m_BaseData.m_troops_in_home);
    }

    [Fact]
    public void SquadsLeaveInArcsOfAtMostEightEverySendInterval()
    {
        Begin(FightInfo());
        GameDispatcher.Dispatch("WAR_SET_PERCENT", 50);
        Drag(B(1), B(2));
        var waves = new List<(int frame, int count, float home)>();
        for (int f = 0; f < 60; f++)
        {
            EngineLoop.Step();
            if (Squads(B(1)).Count > waves.Count)
            {
                waves.Add((f, Squads(B(1)).Last().m_headCount, B(1).m_BaseData.m_troops_in_home));
            }
        }
        Assert.Equal(new[] { 8, 7 }, waves.Select(w => w.count));
        Assert.Equal(new[] { 22f, 15f }, waves.Select(w => w.home));
        Assert.InRange((waves[1].frame - waves[0].frame) * EngineLoop.FrameTime, BATTLE_CONST.SEND_ARMY_INTERVAL, BATTLE_CONST.SEND_ARMY_INTERVAL + EngineLoop.FrameTime);

        // Emit slots: 8 points 1.5 from a centre 0.75 behind the building, 7.5 degrees apart, facing the target.
        List<Vector2> slots = Squads(B(1))[0].m_myArmy.m_PathNodeList_PerSingleInSquad[0];
        Vector2 centre = new Vector2(-4.75f, 0);
        Assert.Equal(8, slots.Count);
        Assert.All(slots, p => Assert.Equal(1.5f, Vector2.Distance(p, centre), 3));
        float[] angles = slots.Select(p => (float)(System.Math.Atan2(p.y - centre.y, p.x - centre.x) * 180 / System.Math.PI)).ToArray();
        Assert.Equal(-26.25f, angles[0], 2);
        Assert.Equal(26.25f, angles[7], 2);
    }

    [Fact]
    public void CountsComeFromTheServerAndReinforcementsGoBetweenOwnBuildings()
    {
        Begin(FightInfo(camp3: 0));

        Sync(0, 1, 0, 1, 99);
        Assert.Equal(30f, B(1).m_BaseData.m_troops_in_home);
        Sync(1, 2, 1, 1, 12);
        Assert.Equal(12f, B(2).m_BaseData.m_troops_in_home);

        // A drag over an own building makes it a source too; released on it, only the others send.
        GameDispatcher.Dispatch("WAR_SET_PERCENT", 100);
        Drag(B(1), B(3));
        EngineLoop.Run(30);
        Assert.Equal(new[] { 8, 8 }, Squads(B(1)).Select(s => s.m_headCount));
        Assert.Empty(Squads(B(3)));
        Assert.All(Squads(B(1)), s => Assert.Equal(3u, s.m_myArmy.m_DstBuildId));
        Sync(4, 3, 0, 1, 21);
        Assert.Equal(21f, B(3).m_BaseData.m_troops_in_home);

        // Captured: the new owner and level come from the server, the count stays until the next sync.
        Sync(2, 2, 0, 3, 0);
        Assert.Equal(ARMY_COLOR.GREEN, B(2).m_BaseData.m_color);
        Assert.Equal(3, B(2).m_BaseData.m_lev);
        Assert.Equal(12f, B(2).m_BaseData.m_troops_in_home);

        // A captured source hands its squads on the way to the orphan armies: green's total counts them once,
        // beside the troops of the two buildings it still owns.
        int walking = Squads(B(1)).Sum(s => s.m_headCount);
        Sync(2, 1, 1, 1, 0);
        Assert.Equal(12 + 21 + walking, SceneManager.Instance.getPlayerTotalSoldierNum(ARMY_COLOR.GREEN));
    }

    [Fact]
    public void TowerShootsOnlySoldiersInsideItsFlatRange()
    {
        Begin(FightInfo());
        GameDispatcher.Dispatch("WAR_SET_PERCENT", 25);

        // Lanes run at most 0.66 from the line y = 0: a tower 1.05 off the nearest lane is out of
        // its range (1.8 across, 0.9 up and down).
        B(4).setPos(new Vector2(0, 1.71f));
        Drag(B(1), B(2));
        EngineLoop.Step();
        UnitSquad far = Assert.Single(Squads(B(1)));
        for (int f = 0; far && f < 900; f++)
        {
            EngineLoop.Step();
        }
        Assert.Equal(7, far.m_headCount);

        B(4).setPos(new Vector2(0, -0.8f));
        Drag(B(1), B(2));
        EngineLoop.Step();
        UnitSquad near = Squads(B(1)).Single(s => s);
        int sent = near.m_headCount;
        for (int f = 0; near && f < 900; f++)
        {
            EngineLoop.Step();
        }
        Assert.InRange(near.m_headCount, 0, sent - 1);
    }

    [Fact]
    public void UpgradeNeedsTroopsAndANextLevelAndUpgradeOrConvertWaitsForTheServer()
    {
        Begin(FightInfo());
        BaseBuildingData camp = B(1).m_BaseData;
        UIHudUpdateMenu.MenuItemData item = camp.getMenuData()[1];
        Assert.True(camp.isCanUpgrade());
        Assert.True(item.enable);
        Assert.Equal("10", item.text);
        Assert.True(UpArrow(B(1)).activeSelf);

        Sync(1, 1, 0, 1, 9);
        Assert.False(camp.isCanUpgrade());
        Assert.False(camp.getMenuData()[1].enable);
        Assert.False(UpArrow(B(1)).activeSelf);

        // Allowed: the arrow stays hidden until the server's reply raises the level.
        Sync(1, 1, 0, 1, 30);
        Assert.True(UpArrow(B(1)).activeSelf);
        DoubleClick(B(1));
        Assert.False(UpArrow(B(1)).activeSelf);
        Sync(5, 1, 0, 1, 20);
        Assert.False(UpArrow(B(1)).activeSelf);
        Sync(6, 1, 0, 1, 20);
        Assert.Equal(2, camp.m_lev);
        EngineLoop.Run(3);
        Assert.NotNull(B(1).transform.Find("52011(Clone)"));
        Assert.True(UpArrow(B(1)).activeSelf);

        // Refused at the top level, whatever the troops.
        Sync(2, 3, 0, 4, 50);
        Assert.False(B(3).m_BaseData.isCanUpgrade());
        Assert.False(B(3).m_BaseData.getMenuData()[1].textVisible);

        // The menu's tower slot converts the last clicked building once the server says so.
        Sync(1, 1, 0, 2, 35);
        GameDispatcher.Dispatch("WAR_CHANGE_BUILDING", BUILDING_TYPE.TOWER);
        Sync(7, 1, 0, 2, 5);
        Sync(8, 1, 0, 2, 5, BUILDING_TYPE.TOWER);
        EngineLoop.Run(3);
        Assert.Equal(BUILDING_TYPE.TOWER, camp.m_type);
        Assert.Equal(1, camp.m_lev);
        Assert.NotNull(B(1).transform.Find("53010(Clone)"));
    }

    // A capture hides the arrow from the new owner and ends an upgrade still waiting for the
    // server: taken back with troops enough, the building can be upgraded again.
    [Fact]
    public void ACaptureHidesTheArrowFromTheNewOwnerAndEndsAPendingUpgrade()
    {
        Begin(FightInfo());
        Assert.True(UpArrow(B(1)).activeSelf);
        Sync(2, 1, 1, 1, 30);
        Sync(1, 1, 1, 1, 30);
        Assert.False(UpArrow(B(1)).activeSelf);

        Sync(2, 1, 0, 1, 30);
        Sync(1, 1, 0, 1, 30);
        DoubleClick(B(1));
        Sync(2, 1, 1, 1, 30);
        Sync(2, 1, 0, 1, 30);
        Sync(1, 1, 0, 1, 30);
        Assert.True(UpArrow(B(1)).activeSelf);
    }

    // Once some soldiers have ended their walk, the rest are killed: the squad goes on with those
    // that are left and enters its target.
    [Fact]
    public void ASquadGoesOnWhenItsLastSoldierStillWalkingIsKilled()
    {
        Begin(FightInfo());
        GameDispatcher.Dispatch("WAR_SET_PERCENT", 25);
        Drag(B(1), B(3));
        EngineLoop.Step();
        UnitSquad squad = Assert.Single(Squads(B(1)));
        FieldInfo state = typeof(UnitSoldier).GetField("m_MoveState", BindingFlags.NonPublic | BindingFlags.Instance);
        List<UnitSoldier> walking = null;
        for (int f = 0; f < 900 && walking == null; f++)
        {
            EngineLoop.Step();
            List<UnitSoldier> all = squad.getAllSoldiers();
            if (all.Any(s => (int)state.GetValue(s) == UnitSquad.SHAPE_STATE_WALK_END))
            {
                walking = all.Where(s => (int)state.GetValue(s) != UnitSquad.SHAPE_STATE_WALK_END).ToList();
            }
        }
        Assert.NotEmpty(walking);
        walking.ForEach(s => s.OnAttackedByOther());

        for (int f = 0; squad && f < 900; f++)
        {
            EngineLoop.Step();
        }
        Assert.False(squad, "the squad entered its target");
    }

    // The trustor plays the rival whether the fight info lists it before the player (as the stand-in server
    // does in a PVE match) or after; it stops when the rival comes back and takes over again when it leaves.
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void TrustorPlaysForARivalListedBeforeOrAfterThePlayerAndWhenItLeaves(bool listedFirst)
    {
        m_fight_info_toc info = FightInfo();
        if (listedFirst)
        {
            info.roles.Reverse();
        }
        Begin(info);
        UnityEngine.Random.seed = 7;
        for (int f = 0; f < 3600 && Squads(B(2)).Count + Squads(B(5)).Count == 0; f++)
        {
            EngineLoop.Step();
        }
        Assert.NotEmpty(Squads(B(2)).Concat(Squads(B(5))));
        Assert.Empty(Squads(B(1)));
        Server(new m_fight_instate_toc { role_id = 2, is_in = true });
        Assert.False(Trusted(ARMY_COLOR.YELLOW));
        Server(new m_fight_instate_toc { role_id = 2, is_in = false });
        Assert.True(Trusted(ARMY_COLOR.YELLOW));
        Server(new m_fight_instate_toc { role_id = 2, is_in = true });
    }

    // The map's buildings are kept in id order.
    [Fact]
    public void MapBuildingsSortByTheirIds()
    {
        var list = new List<BuildCfgData>();
        foreach (int id in new[] { 3, 1, 2, 1 })
        {
            list.Add(new BuildCfgData(Vector2.zero) { id = id });
        }
        list.Sort();
        Assert.Equal(new[] { 1, 1, 2, 3 }, list.Select(b => b.id));
    }

    // A battle view that the level load destroys gets no events of a later battle.
    [Fact]
    public void ABattleViewTheLevelLoadDestroysGetsNoLaterBattleEvents()
    {
        Begin();
        GameObject view = FightView();
        UILabel myName = view.transform.Find("l_myName").GetComponent<UILabel>();
        Server(FightInfo());
        EngineLoop.Run(5);
        Assert.False(view);
        Assert.Equal("ai", myName.text);

        GameDispatcher.Dispatch("CLOSE_RESULT");
        m_fight_info_toc next = FightInfo();
        next.roles[1].role_name = "rival";
        Server(next);
        EngineLoop.Run(5);
        Assert.Equal("ai", myName.text);
    }

    [Fact]
    public void ResultScreenOpensOnTheFightResult()
    {
        Begin();
        GameObject view = FightView();
        Object.DontDestroyOnLoad(view);
        Server(FightInfo());
        EngineLoop.Run(5);
        Sync(1, 1, 0, 1, 32);
        Assert.Equal("32", view.transform.Find("l_num1").GetComponent<UILabel>().text);

        var result = new m_fight_result_toc { draw_roles = new List<p_result_role>() };
        result.win_roles = new List<p_result_role> { new p_result_role { id = 1, exp = 30, copper = 50, cup = 12 } };
        result.lose_roles = new List<p_result_role> { new p_result_role { id = 2, exp = 5, copper = 10, cup = -8 } };
        Server(result);
        Transform win = view.transform.Find("p_win"), detail = view.transform.Find("p_result_detail");
        Assert.True(win.gameObject.activeSelf);
        Assert.Equal("132", win.Find("l_cup").GetComponent<UILabel>().text);

        EngineLoop.Run(100);
        Assert.False(win.gameObject.activeSelf);
        Assert.True(detail.gameObject.activeSelf);
        Assert.Equal(new[] { "me", "+30", "+50", "+12", "ai", "+5", "+10", "-8" },
            new[] { "l_win_player_name", "l_win_exp", "l_win_coin", "l_win_cup", "l_lose_player_name", "l_lose_exp", "l_lose_coin", "l_lose_cup" }
                .Select(n => detail.Find(n).GetComponent<UILabel>().text));

        // Closing the detail ends the battle.
        GameObject close = detail.Find("s_close").gameObject;
        UIEventListener.Get(close).onClick(close);
        Assert.False(detail.gameObject.activeSelf);
        Assert.Null(Scene.Instance.getAllBuildings());
    }
}
