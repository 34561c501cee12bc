/*
 * Drives the battle path finder through a small Lua script and GameStarter's FixedUpdate on a
 * 20x20 grid, then checks soldiers' tracks, the replay of a recorded route, the flow field, a
 * cut-off pocket, neighbour ordering and the arrival callback. A second class resets engine
 * singletons and feeds guide events through the dispatcher to check the new-player guide's steps,
 * tips, mask and hand. Each path test calls EngineLoop.Reset, then StartBattle, then Send and Walk
 * in that order: Lua's Send uses the util global that Battle sets, and Walk sends messages to the
 * host that StartBattle creates. Soldiers report arrival by appending their names to a Lua list,
 * which Arrived reads back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Engine;
using Game;
using game.modules.battle;
using game.modules.battle.pathFinding;
using game.modules.battle.scene;
using LuaInterface;
using UnityEngine;
using Xunit;

public class PathGuideTests : IDisposable
{
    // The battle's Lua side of the path finder, as the FixedUpdate callback drives it: tuning, map,
    // buildings, squads (leader first, slot 3) and the arrival callbacks.
    private const string BattleLua = @"
local PF = game.modules.battle.pathFinding.DirVecPathFindUtil
local arrived = {}
function Battle(map, n, ...)
    local para = {
        [PF.PARA_NAME_CONST_SPEED] = 1, [PF.PARA_NAME_ALLIGN_DIS] = 0.3, [PF.PARA_NAME_SQR_WALK_END_DIS] = 1,
        [PF.PARA_NAME_ARRIVED_DIS] = 0.01, [PF.PARA_NAME_MAX_TOTAL_FORCE] = 1, [PF.PARA_NAME_MAX_SPEED] = 2,
        [PF.PARA_NAME_SCENE_PIXEL_WIDTH] = 2000, [PF.PARA_NAME_SCENE_PIXEL_HEIGHT] = 2000,
        [PF.PARA_NAME_MAP_TILE_WIDTH] = 100, [PF.PARA_NAME_MAP_TILE_HEIGHT] = 100, [PF.PARA_NAME_MAP_TILE_SIZE] = 100,
        [PF.PARA_NAME_LOST_TL_DIS] = 1, [PF.PARA_NAME_MOVE_TO_ALLIGN_POS_MIN_SPD] = 0.5,
        [PF.PARA_NAME_OBSTACLE_FORCE_MAX] = 1, [PF.PARA_NAME_OBSTACLE_FORCE_RATE] = 1,
        [PF.PARA_NAME_TL_OBSTACLE_FORCE_BY_RATE] = 1, [PF.PARA_NAME_TL_PATH_FOLLOW_BY_RATE] = 1,
        [PF.PARA_NAME_ENTER_MAX_SPD_RATE] = 3, [PF.PARA_NAME_MOVE_TO_ALLIGN_POS_TIME] = 0.3 }
    for k, v in pairs(para) do PF.InitStaticParaNum(k, v) end
    util = PF.Instance
    util:Reset()
    util:ResetMapRawData(map, n, n)
    for id, b in ipairs({ ... }) do util:AddBBTransform(id, b.transform) end
    util:Start()
    GameStarter.SetLuaUpdCallBack(function(dt) util:OnFixUpdated() end)
end
function Send(...)
    local gos = { ... }
    for i, go in ipairs(gos) do
        util:AddSoldierGo(go, gos[1].transform, 1, 2, ({ 3, 2, 4 })[i], 1, 2, function() arrived[#arrived + 1] = go.name end)
    end
    util:SquadEnd(1, 2)
end
function Arrived() return table.concat(arrived, ',') end
function Neighbours()
    local s = {}
    local list = util:GetNeighbourListSortByDis(2)
    for i = 0, list.Count - 1 do s[#s + 1] = list[i].Key end
    return table.concat(s, ',')
end";

    /// <summary>
    /// Side of the square map in tiles; Map sends N*N cells, and Battle passes N as both the row
    /// and the column count.
    /// </summary>
    private const int N = 20;
    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets its own Lua state; Dispose
    /// releases it after clearing the callback that refers to it.
    /// </summary>
    private readonly LuaState m_lua = new LuaState();
    /// <summary>
    /// The GameStarter object whose FixedUpdate Walk invokes; StartBattle sets it.
    /// </summary>
    private GameObject m_host;

    // The FixedUpdate callback belongs to this test's Lua state, which ends with the test.
    public void Dispose()
    {
        GameStarter.SetLuaUpdCallBack(null);
        m_lua.Dispose();
    }

    // World position of a cell's centre on the 100x100-tile map.
    private static Vector3 Cell(int row, int col) { return new Vector3((col - row) / 2f, (N - 1 - col - row) / 2f, 0); }

    // A wall down column 10 from row 3 to row 16, between camp 1 (row 10, col 2) and camp 2 (row 10, col 17).
    private static bool Wall(int row, int col) { return col == 10 && row >= 3 && row <= 16; }

    /// <summary>
    /// Encodes the grid row by row as comma-separated flags, 1 for blocked, so index i is row i / N
    /// and column i % N; with N = 20 there are 400 entries.
    /// </summary>
    private static string Map(Func<int, int, bool> blocked)
    {
        return string.Join(",", Enumerable.Range(0, N * N).Select(i => blocked(i / N, i % N) ? "1" : "0"));
    }

    /// <summary>
    /// Makes a named object at a position; used for both buildings and soldiers, whose transforms
    /// the Lua side reads.
    /// </summary>
    private static GameObject At(string name, Vector3 pos)
    {
        GameObject go = new GameObject(name);
        go.transform.position = pos;
        return go;
    }

    // The Lua battle sets up the path finder; GameStarter's FixedUpdate, sent as the engine sends it, runs its callback.
    private void StartBattle(Func<int, int, bool> blocked, params GameObject[] buildings)
    {
        // Registers the C# wrappers before the script runs, because the script's first line looks
        // up the path finder type.
        LuaBinder.Bind(m_lua);
        m_lua.DoString(BattleLua);
        m_host = new GameObject("GameStarter");
        m_host.AddComponent<GameStarter>();
        // Buildings follow the map and its size as varargs; Lua's ipairs numbers them from 1 in
        // this order, which gives the build ids used by GetGridByBuildId and by Send's squad
        // (source 1, target 2).
        m_lua.GetFunction("Battle").Call(new object[] { Map(blocked), N }.Concat(buildings).ToArray());
    }

    /// <summary>
    /// All soldiers start at the same point and are named with the squad prefix plus an index, for
    /// example a0, a1, a2; the first becomes the leader of the others.
    /// </summary>
    private GameObject[] Send(string squad, Vector3 from, int count = 3)
    {
        GameObject[] gos = Enumerable.Range(0, count).Select(i => At(squad + i, from)).ToArray();
        m_lua.GetFunction("Send").Call(gos);
        return gos;
    }

    // Fixed steps until count soldiers have called back; each soldier's position after each step.
    private List<Vector2>[] Walk(GameObject[] gos, int count, int max = 1500)
    {
        // One track per soldier; the Vector3 position converts to Vector2, which drops z.
        List<Vector2>[] tracks = gos.Select(g => new List<Vector2>()).ToArray();
        // count is the total number of arrivals across all squads so far, not just those in gos;
        // max bounds the loop, so a stuck squad ends it and the asserts then fail.
        for (int i = 0; i < max && Arrived().Length < count; i++)
        {
            // RequireReceiver makes Unity report an error when no FixedUpdate receives the
            // message, instead of skipping it silently.
            m_host.SendMessage("FixedUpdate", SendMessageOptions.RequireReceiver);
            for (int k = 0; k < gos.Length; k++)
            {
                tracks[k].Add(gos[k].transform.position);
            }
        }
        return tracks;
    }

    private string[] Arrived()
    {
        string s = (string)m_lua.GetFunction("Arrived").Call()[0];
        // Splitting an empty string would give one empty name, so no arrivals maps to an empty
        // array.
        return s.Length == 0 ? new string[0] : s.Split(',');
    }

    [Fact]
    public void SoldiersSentAcrossAWallGoRoundItAndArriveCallingBack()
    {
        EngineLoop.Reset();
        GameObject dst = At("dst", Cell(10, 17));
        StartBattle(Wall, At("src", Cell(10, 2)), dst);
        // The squad starts on the source camp, and Walk returns once all three soldiers have
        // called back.
        List<Vector2>[] tracks = Walk(Send("a", Cell(10, 2)), 3);

        Assert.Equal(new[] { "a0", "a1", "a2" }, Arrived().OrderBy(s => s));
        // Grid of the target building (id 2), the one the soldiers flow towards.
        Grid grid = DirVecPathFindUtil.Instance.GetGridByBuildId(2);
        foreach (List<Vector2> track in tracks)
        {
            // Each recorded point is converted in place to grid coordinates and then to its cell.
            List<GridCell> cells = track.Select(p => { grid.UnityPosToGridPos(ref p); return grid.GetCellAtPoint(p); }).ToList();
            // Round the wall's top end (row 3), never through it.
            Assert.Contains(cells, c => c.mRow < 3);
            Assert.DoesNotContain(cells, c => Wall(c.mRow, c.mCol) && c.mRow > 3);
            // Each soldier ends within 0.1 of the target building.
            Assert.True(Vector2.Distance(track.Last(), dst.transform.position) < 0.1f);
        }
    }

    [Fact]
    public void ALaterSquadOnTheSameRouteReplaysTheRecordedTrack()
    {
        EngineLoop.Reset();
        StartBattle(Wall, At("src", Cell(10, 2)), At("dst", Cell(10, 17)));
        List<Vector2>[] first = Walk(Send("a", Cell(10, 2)), 3);
        // The count is 6 because arrivals accumulate: the second squad is done when b0 to b2 join
        // a0 to a2.
        List<Vector2>[] second = Walk(Send("b", Cell(10, 2)), 6);

        // Skip(3) leaves only the names that came after the first squad's.
        Assert.Equal(new[] { "b0", "b1", "b2" }, Arrived().Skip(3).OrderBy(s => s));
        for (int k = 0; k < 3; k++)
        {
            // Replay starts at the second recorded frame and calls back one step after the last.
            Assert.Equal(first[k].Skip(1), second[k].Take(second[k].Count - 1));
            Assert.Equal(second[k][second[k].Count - 2], second[k].Last());
        }
    }

    [Fact]
    public void FlowFieldLeadsEveryOpenCellToTheTargetWithoutEnteringABlockedCell()
    {
        EngineLoop.Reset();
        // The target building stands on a blocked 3x3 footprint; the wall stays.
        StartBattle((r, c) => Wall(r, c) || Math.Abs(r - 10) <= 1 && Math.Abs(c - 17) <= 1, At("dst", Cell(10, 17)));
        // Only the target building is passed in, so it gets id 1.
        Grid grid = DirVecPathFindUtil.Instance.GetGridByBuildId(1);

        // The footprint opens around the target cell, which is the exit.
        GridCell exit = grid.mExitCells[0];
        Assert.Equal((10, 17), (exit.mRow, exit.mCol));
        // Cell (10, 16) lies inside the footprint, yet it is open.
        Assert.False(grid.GetCell(10, 16).mbIsBlocked);
        // A wall cell has no flow direction.
        Assert.Equal(Vector2.zero, grid.GetCell(10, 10).mFlowDirection);
        for (int r = 0; r < N; r++)
        {
            for (int c = 0; c < N; c++)
            {
                GridCell cell = grid.GetCell(r, c);
                // Follows the flow directions cell by cell, with x moving the column and y the
                // row; a blocked starting cell skips the loop.
                for (int steps = 0; !cell.mbIsBlocked && cell != exit; steps++)
                {
                    // A walk longer than the 400 cells must revisit one of them, so this check
                    // catches a cycle.
                    Assert.True(steps < N * N);
                    cell = grid.GetCell(cell.mRow + (int)cell.mFlowDirection.y, cell.mCol + (int)cell.mFlowDirection.x);
                    Assert.True(cell == exit || !cell.mbIsBlocked);
                }
                // Every cell outside the wall, including the rest of the footprint, reaches the
                // exit.
                Assert.True(Wall(r, c) || cell == exit);
            }
        }
    }

    [Fact]
    public void APathFromAPocketCutOffFromTheTargetEndsWhereTheFlowStops()
    {
        EngineLoop.Reset();
        // A ring of blocked cells round (3, 3) cuts that pocket off from the target.
        StartBattle((r, c) => Math.Max(Math.Abs(r - 3), Math.Abs(c - 3)) == 2, At("dst", Cell(10, 17)));
        Grid grid = DirVecPathFindUtil.Instance.GetGridByBuildId(1);

        // Runs on a worker thread with a 5-second wait, so a walk that never ends fails the test
        // instead of hanging it.
        var walk = System.Threading.Tasks.Task.Run(() => grid.generatePath(grid.GetCell(3, 3), grid.mExitCells[0]));
        Assert.True(walk.Wait(5000), "the walk ended");
        Assert.All(walk.Result, p =>
        {
            grid.UnityPosToGridPos(ref p);
            GridCell cell = grid.GetCellAtPoint(p);
            // Every point stays in the 3x3 interior, rows and columns 2 to 4, inside the ring at
            // distance 2.
            Assert.True(Math.Max(Math.Abs(cell.mRow - 3), Math.Abs(cell.mCol - 3)) < 2);
        });
    }

    [Fact]
    public void NeighboursSortByWalkingDistanceNotByStraightLine()
    {
        EngineLoop.Reset();
        // Camp 1 is nearer in a straight line but behind the wall; camp 3 is open to the target.
        StartBattle(Wall, At("b1", Cell(10, 4)), At("b2", Cell(10, 17)), At("b3", Cell(19, 5)));

        // Cell(10, 4) is (-3, 2.5), Cell(10, 17) is (3.5, -4) and Cell(19, 5) is (-7, -2.5), so
        // camp 1 is about 9.2 from the target and camp 3 about 10.6.
        Assert.True(Vector3.Distance(Cell(10, 4), Cell(10, 17)) < Vector3.Distance(Cell(19, 5), Cell(10, 17)));
        // Building 2's neighbours come back by key as "3,1": camp 3 comes first despite its longer
        // straight line, and the target itself is not listed.
        Assert.Equal("3,1", m_lua.GetFunction("Neighbours").Call()[0]);
    }

    [Fact]
    public void ASoldierCallsBackOnceInTheStepItComesWithinArrivalDistance()
    {
        EngineLoop.Reset();
        GameObject dst = At("dst", Cell(10, 12));
        // Open map, with the source three columns to the left of the target in row 10.
        StartBattle((r, c) => false, At("src", Cell(10, 9)), dst);
        List<Vector2> track = Walk(Send("a", Cell(10, 9), 1), 1)[0];
        // Distance from the target just before the final step.
        float before = Vector2.Distance(track[track.Count - 2], dst.transform.position);
        // Runs up to 100 more steps with no tracked soldiers, waiting for a second arrival that
        // must not come.
        Walk(new GameObject[0], 2, 100);

        Assert.Equal(new[] { "a0" }, Arrived());
        Assert.True(before >= 0.1f);
        Assert.True(Vector2.Distance(track.Last(), dst.transform.position) < 0.1f);
    }
}

public class GuideTests
{
    /// <summary>
    /// The three tips the guide shows in turn, compared with the panel's labels.
    /// </summary>
    private const string Intro1 = "按住你的兵营，拖到敌方建筑上出兵", Intro2 = "士兵到达后就能占领箭塔", Intro3 = "点击任意处继续";

    /// <summary>
    /// Guide steps advance on named events sent through the dispatcher.
    /// </summary>
    private static void Evt(string name) { GameDispatcher.Dispatch<string>("NEWER_GUIDE_EVT", name); }

    private static T Listener<T>(object target, string method) where T : Delegate
    {
        return (T)Delegate.CreateDelegate(typeof(T), target, method);
    }

    // A fresh engine and tables, the persistent main UI and a main camera; the last test's guide
    // controller stops listening, so the next one the battle creates is the only guide.
    private static void Fresh()
    {
        EngineLoop.Reset();
        // The guide controller singleton left over from a previous test, if any.
        object old = typeof(BaseController<GuideController>).GetField("uniqueInstance", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        if (old != null)
        {
            // Delegates with the same target and method compare equal, so these rebuilt copies
            // remove the old controller's registrations.
            GameDispatcher.RemoveEventListener("NEWER_GUIDE_EVT", Listener<EventCallback<string>>(old, "processGuideEvent"));
            GameDispatcher.RemoveEventListener("SHOW_GUIDE", Listener<EventCallback<UIAnchor.Side, string>>(old, "ShowGuide"));
            GameDispatcher.RemoveEventListener("HIDE_GUIDE", Listener<EventCallback>(old, "HideGuide"));
        }
        // Nulling these static instances makes each manager be created fresh the next time it is
        // used.
        foreach ((Type type, string field) in new[] { (typeof(BaseController<GuideController>), "uniqueInstance"), (typeof(DataManager), "_instance"),
            (typeof(ResourceManager), "m_instance"), (typeof(Singleton<TickManager>), "s_instance"), (typeof(Singleton<ViewLoaderMgr>), "s_instance"),
            (typeof(Singleton<PopUpManager>), "s_instance") })
        {
            type.GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }
        new GameObject("GlobalTimer").AddComponent<GlobalTimer>();
        UnityEngine.Object.DontDestroyOnLoad(new GameObject("UIMain"));
        // Two frames let the requested config bundle load before DataManager.Init runs.
        ResourceManager.Instance.DownLoadBundle(URLConst.DATA_CONFIG, null, 100);
        EngineLoop.Run(2);
        DataManager.Instance.Init();
    }

    private static void NewGuide()
    {
        Fresh();
        // An orthographic camera looking along +z from z = -10, created before the controller.
        GameObject cam = new GameObject("Main Camera") { tag = "MainCamera" };
        cam.AddComponent<Camera>().orthographic = true;
        cam.transform.position = new Vector3(0, 0, -10);
        BaseController<GuideController>.Create();
    }

    // The tip shown on the given side of the guide panel, or null.
    private static string Tip(string side)
    {
        // Looks up the side's tip label under the persistent UIMain; when the panel or that side
        // is absent, ?. gives null.
        return GameObject.Find("UIMain/UIGuidePanel/p_" + side + "_guide/l_" + side + "_tip")?.GetComponent<UILabel>().text;
    }

    private static Collider2D Touch(float x, float y) { return Physics2D.Raycast(new Vector2(x, y), Vector2.zero).collider; }

    [Fact]
    public void OnTheRookieMapTheGuideShowsItsStepsInTurnAndHidesAfterTheLast()
    {
        Fresh();
        new GameObject("SoundManager").AddComponent<SoundManager>();
        Global.Instance.role = new p_role_base { id = 1, name = "me" };
        BattleController.Create();
        BattleManager.Instance.Reset();
        // The rookie map id comes from the etc config; buildings 1 (the player's camp) and 4 are
        // sent to the client as if from the server, and five frames load the field.
        var info = new m_fight_info_toc { map_id = uint.Parse(Global.Instance.GetEtcValue("rookie_train_mapid").value) };
        info.roles.Add(new p_fight_role { id = 1, camp = 0, role_name = "me", is_in = true });
        info.roles.Add(new p_fight_role { id = 2, camp = 1, role_name = "ai", is_in = true });
        info.buildings.Add(new p_fight_building { id = 1, type = 2, camp = 0, lv = 1, soldier = 30 });
        info.buildings.Add(new p_fight_building { id = 4, type = 3, camp = 4, lv = 1, soldier = 5 });
        NetSocketManager.Instance.SendClient(info);
        EngineLoop.Run(5);

        // The field has loaded and sent guide_enter_field: step 1's tip, mask and the hand sliding from the
        // player's camp towards the tower; touches on both reach the buildings, not the mask.
        Assert.Equal(Intro1, Tip("left"));
        Assert.NotNull(GameObject.Find("mask_skin_L"));
        Vector3 camp = Scene.Instance.getBuildById(1).transform.position, tower = Scene.Instance.getBuildById(4).transform.position;
        Assert.Equal(Scene.Instance.getBuildById(1).gameObject, Touch(camp.x, camp.y).gameObject);
        Assert.Equal(Scene.Instance.getBuildById(4).gameObject, Touch(tower.x, tower.y).gameObject);
        // The hand is the object that still has Unity's default name.
        Transform hand = GameObject.Find("New Game Object").transform;
        float x = hand.position.x;
        // The hand starts between the camp and the tower and moves towards the tower's x over the
        // next frames.
        Assert.InRange(x, camp.x, tower.x);
        EngineLoop.Run(3);
        Assert.True(hand.position.x > x);

        Evt("guide_occupy_tower");
        EngineLoop.Run(1);
        Assert.Equal(Intro2, Tip("right"));
        Assert.Null(Tip("left"));
        Assert.Equal(Scene.Instance.getBuildById(4).gameObject, Touch(tower.x, tower.y).gameObject);
        // In step 2 the camp is masked, so a touch there no longer reaches it.
        Assert.NotEqual(Scene.Instance.getBuildById(1).gameObject, Touch(camp.x, camp.y)?.gameObject);

        Evt("guide_soldier_out");
        // 1.6 s worth of frames covers the delay after step 2 ends; then step 3 shows its tip.
        EngineLoop.Run((int)(1.6f / EngineLoop.FrameTime));
        Assert.Equal(Intro3, Tip("left"));
        // In step 3 the hand sits at the origin, and 0.6 s later its sprite is the cursor.
        Assert.Equal(Vector3.zero, hand.position);
        EngineLoop.Run((int)(0.6f / EngineLoop.FrameTime));
        Assert.Equal("guide_cursor", hand.GetComponentInChildren<SpriteRenderer>().sprite.texture.name);

        Evt("guide_click_cancel");
        EngineLoop.Run(1);
        Assert.Null(Tip("left"));
        Assert.Null(Tip("right"));
        Assert.Null(GameObject.Find("mask_skin_L"));
        Assert.Null(GameObject.Find("New Game Object"));
    }

    [Fact]
    public void StepsChainOnlyOnTheRunningStepsEvents()
    {
        NewGuide();
        // Events for later steps, sent before step 1 has started, do nothing, so no panel exists.
        Evt("guide_occupy_tower");
        Evt("guide_click_cancel");
        EngineLoop.Run(3);
        Assert.Null(GameObject.Find("UIMain/UIGuidePanel"));

        Evt("guide_enter_field");
        EngineLoop.Run(3);
        // guide_soldier_out belongs to step 2, so it is ignored during step 1, and a repeated
        // guide_enter_field keeps step 1.
        Evt("guide_soldier_out");
        Evt("guide_enter_field");
        EngineLoop.Run(3);
        Assert.Equal(Intro1, Tip("left"));
        Assert.Null(Tip("right"));

        Evt("guide_occupy_tower");
        EngineLoop.Run(1);
        Assert.Equal(Intro2, Tip("right"));
        Assert.Null(Tip("left"));
    }

    [Fact]
    public void TheNextStepWaitsForTheEndedStepsDelay()
    {
        NewGuide();
        Evt("guide_enter_field");
        EngineLoop.Run(3);
        Evt("guide_occupy_tower");
        EngineLoop.Run(1);
        Evt("guide_soldier_out");
        EngineLoop.Run(1);
        // The mask goes away as soon as step 2 ends.
        Assert.Null(GameObject.Find("mask_skin_L"));

        // About 1.4 s later the next step has not shown yet; by about 1.6 s it has.
        EngineLoop.Run((int)(1.4f / EngineLoop.FrameTime));
        Assert.Null(Tip("left"));
        EngineLoop.Run((int)(0.2f / EngineLoop.FrameTime));
        Assert.Equal(Intro3, Tip("left"));
        Assert.NotNull(GameObject.Find("mask_skin_L"));
    }

    [Fact]
    public void TheMaskLetsTouchesThroughOnlyInsideTheStepsWindow()
    {
        NewGuide();
        Evt("guide_enter_field");
        EngineLoop.Run(1);

        // Step 1's window runs from (-5, -2) to (1, 1), step 2's from (-1, -1.8) to (1, 0.2).
        Assert.Null(Touch(-1, 0));
        Assert.Equal("mask_skin_L", Touch(-6, 0).name);
        Assert.Equal("mask_skin_R", Touch(2, 0).name);
        Assert.Equal("mask_skin_T", Touch(0, 3).name);
        Assert.Equal("mask_skin_B", Touch(0, -3).name);

        Evt("guide_occupy_tower");
        EngineLoop.Run(1);
        // (-2, 0) is inside step 1's window but left of step 2's, so it is now masked.
        Assert.Equal("mask_skin_L", Touch(-2, 0).name);
        Assert.Null(Touch(0, -0.8f));
    }

    [Fact]
    public void AGuideItemShowsOnItsStepWithTheIntroAndItsClickMovesOn()
    {
        NewGuide();
        // Kept inactive until its fields are set, since Unity runs Awake and OnEnable when the
        // object is activated.
        GameObject go = new GameObject("item");
        go.SetActive(false);
        GameObject bg = new GameObject("bg");
        bg.AddComponent<UISprite>();
        bg.transform.SetParent(go.transform);
        UILabel tip = new GameObject("tip").AddComponent<UILabel>();
        tip.transform.SetParent(bg.transform);
        UIGuideItem item = go.AddComponent<UIGuideItem>();
        item.guideStep = new[] { 3 };
        item.tipsLabel = tip;
        go.SetActive(true);
        // Activation leaves the item hidden, because step 3 is not running.
        Assert.False(go.activeSelf);

        Evt("guide_enter_field");
        EngineLoop.Run(3);
        Evt("guide_occupy_tower");
        EngineLoop.Run(1);
        Assert.False(go.activeSelf);
        Evt("guide_soldier_out");
        // The item shows on step 3 and puts the step's intro text in its own label.
        EngineLoop.Run((int)(1.6f / EngineLoop.FrameTime));
        Assert.True(go.activeSelf);
        Assert.Equal(Intro3, tip.text);

        // Clicking the item ends step 3: the item hides and the left tip is gone.
        go.SendMessage("OnClick", SendMessageOptions.RequireReceiver);
        EngineLoop.Run(1);
        Assert.False(go.activeSelf);
        Assert.Null(Tip("left"));
    }
}
