/*
 * Lets Lua code drive the battle path-finding class DirVecPathFindUtil through ToLua. Register
 * attaches each static wrapper below to a Lua name on one class table. When Lua calls one of those
 * names, the native side enters the wrapper, which checks and reads arguments from the Lua stack,
 * forwards them to the matching C# member and pushes any result back. Wrappers that read a
 * DirVecPathFindUtil at stack slot 1 serve colon-syntax instance calls, and the others serve
 * dot-syntax static calls. Read-only constants, two replaceable static dictionaries and the shared
 * Instance are exposed as Lua variables.
 */
using System;
using LuaInterface;

/// <summary>
/// Has no fields or instance members of its own, so every wrapper depends only on the Lua stack
/// passed in and on the members of DirVecPathFindUtil.
/// </summary>
public class game_modules_battle_pathFinding_DirVecPathFindUtilWrap
{
    /// <summary>
    /// Attaches every wrapper to the Lua class table for DirVecPathFindUtil. The string in each
    /// call is the name Lua code uses. It need not match the C# method name, as New shows. All
    /// registrations sit between BeginClass and EndClass, which open and close that class table.
    /// </summary>
    public static void Register(LuaInterface.LuaState L)
    {
        // Naming System.Object as the base type means the Lua class inherits from no other bound
        // game class.
        L.BeginClass(typeof(game.modules.battle.pathFinding.DirVecPathFindUtil), typeof(System.Object));
        // Static and instance methods are registered the same way here. Whether Lua must use dot
        // or colon syntax is decided inside each wrapper, by whether it reads a self object at
        // slot 1.
        L.RegFunction("InitStaticParaNum", InitStaticParaNum);
        L.RegFunction("GetPara", GetPara);
        L.RegFunction("InitStaticParaString", InitStaticParaString);
        L.RegFunction("ResetMapRawData", ResetMapRawData);
        L.RegFunction("GetGridByBuildId", GetGridByBuildId);
        L.RegFunction("OnFixUpdated", OnFixUpdated);
        L.RegFunction("AddBBTransform", AddBBTransform);
        L.RegFunction("AddSoldierGo", AddSoldierGo);
        L.RegFunction("SetRecordLimitBySrc", SetRecordLimitBySrc);
        L.RegFunction("CheckRecordLimitBySrc", CheckRecordLimitBySrc);
        L.RegFunction("ClearRecordBySrc", ClearRecordBySrc);
        L.RegFunction("StopMyUnit", StopMyUnit);
        L.RegFunction("GetNeighbourListSortByDis", GetNeighbourListSortByDis);
        L.RegFunction("SquadEnd", SquadEnd);
        L.RegFunction("Start", Start);
        L.RegFunction("DisplayBlockMap", DisplayBlockMap);
        L.RegFunction("HideBlockMap", HideBlockMap);
        L.RegFunction("Reset", Reset);
        // Lua creates objects with DirVecPathFindUtil.New(), which reaches the creation wrapper
        // below under a different C# name.
        L.RegFunction("New", _Creategame_modules_battle_pathFinding_DirVecPathFindUtil);
        // Routes Lua's tostring on an instance through ToLua's shared helper instead of a wrapper
        // in this class.
        L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
        // Passing null as the setter makes each of these constants read-only from Lua, because
        // only a getter is bound.
        L.RegVar("PARA_NAME_CONST_SPEED", get_PARA_NAME_CONST_SPEED, null);
        L.RegVar("PARA_NAME_ALLIGN_DIS", get_PARA_NAME_ALLIGN_DIS, null);
        L.RegVar("PARA_NAME_SQR_WALK_END_DIS", get_PARA_NAME_SQR_WALK_END_DIS, null);
        L.RegVar("PARA_NAME_ARRIVED_DIS", get_PARA_NAME_ARRIVED_DIS, null);
        L.RegVar("PARA_NAME_MAX_TOTAL_FORCE", get_PARA_NAME_MAX_TOTAL_FORCE, null);
        L.RegVar("PARA_NAME_MAX_SPEED", get_PARA_NAME_MAX_SPEED, null);
        L.RegVar("PARA_NAME_SCENE_PIXEL_WIDTH", get_PARA_NAME_SCENE_PIXEL_WIDTH, null);
        L.RegVar("PARA_NAME_SCENE_PIXEL_HEIGHT", get_PARA_NAME_SCENE_PIXEL_HEIGHT, null);
        L.RegVar("PARA_NAME_MAP_TILE_WIDTH", get_PARA_NAME_MAP_TILE_WIDTH, null);
        L.RegVar("PARA_NAME_MAP_TILE_HEIGHT", get_PARA_NAME_MAP_TILE_HEIGHT, null);
        L.RegVar("PARA_NAME_MAP_TILE_SIZE", get_PARA_NAME_MAP_TILE_SIZE, null);
        L.RegVar("PARA_NAME_LOST_TL_DIS", get_PARA_NAME_LOST_TL_DIS, null);
        L.RegVar("PARA_NAME_MOVE_TO_ALLIGN_POS_MIN_SPD", get_PARA_NAME_MOVE_TO_ALLIGN_POS_MIN_SPD, null);
        L.RegVar("PARA_NAME_OBSTACLE_FORCE_MAX", get_PARA_NAME_OBSTACLE_FORCE_MAX, null);
        L.RegVar("PARA_NAME_OBSTACLE_FORCE_RATE", get_PARA_NAME_OBSTACLE_FORCE_RATE, null);
        L.RegVar("PARA_NAME_TL_OBSTACLE_FORCE_BY_RATE", get_PARA_NAME_TL_OBSTACLE_FORCE_BY_RATE, null);
        L.RegVar("PARA_NAME_TL_PATH_FOLLOW_BY_RATE", get_PARA_NAME_TL_PATH_FOLLOW_BY_RATE, null);
        L.RegVar("PARA_NAME_ENTER_MAX_SPD_RATE", get_PARA_NAME_ENTER_MAX_SPD_RATE, null);
        L.RegVar("PARA_NAME_MOVE_TO_ALLIGN_POS_TIME", get_PARA_NAME_MOVE_TO_ALLIGN_POS_TIME, null);
        // Unlike the constants, the two parameter dictionaries have setters as well, so Lua can
        // read them and can also replace them outright.
        L.RegVar("dictStaticNumPara", get_dictStaticNumPara, set_dictStaticNumPara);
        L.RegVar("dictStaticStrPara", get_dictStaticStrPara, set_dictStaticStrPara);
        // Read-only from Lua; each read pushes whatever object DirVecPathFindUtil.Instance holds
        // at that moment.
        L.RegVar("Instance", get_Instance, null);
        L.EndClass();
    }

    /// <summary>
    /// Lets native Lua call this static method under ahead-of-time compilation, such as IL2CPP
    /// builds. Every wrapper in this class carries the same attribute for the same reason.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int _Creategame_modules_battle_pathFinding_DirVecPathFindUtil(IntPtr L)
    {
        try
        {
            // lua_gettop gives the number of values on the Lua stack, which here is the argument
            // count. A call to DirVecPathFindUtil.New() leaves it at 0.
            int count = LuaInterface.LuaDLL.lua_gettop(L);

            // Only the parameterless constructor is bound. Any argument at all takes the error
            // branch, even a single nil, because New(nil) gives a count of 1.
            if (count == 0)
            {
                game.modules.battle.pathFinding.DirVecPathFindUtil obj = new game.modules.battle.pathFinding.DirVecPathFindUtil();
                // The new object reaches Lua as userdata. Returning 1 tells Lua that one result
                // was pushed.
                LuaInterface.ToLua.PushObject(L, obj);
                return 1;
            }
            else
            {
                // Reports the mismatch to Lua as an error with this message. The message names the
                // Lua-side call, New.
                return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: game.modules.battle.pathFinding.DirVecPathFindUtil.New");
            }
        }
        catch (Exception e)
        {
            // Converts any C# exception thrown inside the try block into a Lua error, so it does
            // not unwind through the native caller. Every wrapper in this class ends with the same
            // catch.
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Static setter, called from Lua with dot syntax as InitStaticParaNum(key, value). There is no
    /// self, so the key is at slot 1 and the value at slot 2, and the wrapper returns nothing to
    /// Lua.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int InitStaticParaNum(IntPtr L)
    {
        try
        {
            // Requires exactly 2 arguments. This way an omitted value raises an error instead of
            // being read as a missing slot.
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            // luaL_checknumber raises a Lua error for a non-number and yields a double. As in
            // standard Lua, a numeric string such as "5" also passes. The int cast drops the
            // fraction toward zero, so 4.9 becomes 4 and -4.9 becomes -4.
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
            // The double narrows to float, so the stored value carries only float precision.
            float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            game.modules.battle.pathFinding.DirVecPathFindUtil.InitStaticParaNum(arg0, arg1);
            return 0;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Static lookup, called as GetPara(key) with one argument and returning one number.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int GetPara(IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
            float o = game.modules.battle.pathFinding.DirVecPathFindUtil.GetPara(arg0);
            // lua_pushnumber widens the float back to a double. Lua therefore sees the
            // float-rounded value: a parameter set as 0.1 reads back as about 0.100000001.
            LuaInterface.LuaDLL.lua_pushnumber(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Static string counterpart of InitStaticParaNum, called with dot syntax. The int key is at
    /// slot 1 and the text is read from slot 2 with CheckString.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int InitStaticParaString(IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
            string arg1 = LuaInterface.ToLua.CheckString(L, 2);
            game.modules.battle.pathFinding.DirVecPathFindUtil.InitStaticParaString(arg0, arg1);
            return 0;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Instance call, written util:ResetMapRawData(data, a, b) in Lua. The required count of 4
    /// includes the self object at slot 1, then the string and two numbers.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int ResetMapRawData(IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 4);
            // CheckObject requires slot 1 to hold a DirVecPathFindUtil. If Lua uses a dot instead
            // of a colon and passes three arguments, the count check above fails first, because
            // the object is missing (3 is not 4).
            game.modules.battle.pathFinding.DirVecPathFindUtil obj = (game.modules.battle.pathFinding.DirVecPathFindUtil)LuaInterface.ToLua.CheckObject(L, 1, typeof(game.modules.battle.pathFinding.DirVecPathFindUtil));
            string arg0 = LuaInterface.ToLua.CheckString(L, 2);
            // Both trailing numbers are truncated toward zero into ints, the same way as other
            // integer arguments in this class.
            int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
            int arg2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
            obj.ResetMapRawData(arg0, arg1, arg2);
            return 0;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Instance lookup returning one Grid. The build id is truncated first, so 7.5 looks up 7.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int GetGridByBuildId(IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            game.modules.battle.pathFinding.DirVecPathFindUtil obj = (game.modules.battle.pathFinding.DirVecPathFindUtil)LuaInterface.ToLua.CheckObject(L, 1, typeof(game.modules.battle.pathFinding.DirVecPathFindUtil));
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            game.modules.battle.pathFinding.Grid o = obj.GetGridByBuildId(arg0);
            // The Grid goes to Lua as a pushed object, and a null result reaches Lua as nil. Lua
            // callers should therefore test the result before using it.
            LuaInterface.ToLua.PushObject(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Takes nothing but self. The count of 1 rejects any extra argument, and no value is returned
    /// to Lua.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int OnFixUpdated(IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            game.modules.battle.pathFinding.DirVecPathFindUtil obj = (game.modules.battle.pathFinding.DirVecPathFindUtil)LuaInterface.ToLua.CheckObject(L, 1, typeof(game.modules.battle.pathFinding.DirVecPathFindUtil));
            obj.OnFixUpdated();
            return 0;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Instance call with three stack values: self at slot 1, an int id at slot 2 and a Transform
    /// at slot 3.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int AddBBTransform(IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 3);
            game.modules.battle.pathFinding.DirVecPathFindUtil obj = (game.modules.battle.pathFinding.DirVecPathFindUtil)LuaInterface.ToLua.CheckObject(L, 1, typeof(game.modules.battle.pathFinding.DirVecPathFindUtil));
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            // CheckUnityObject requires slot 3 to hold a UnityEngine.Transform. A GameObject
            // passed in its place fails this type check.
            UnityEngine.Transform arg1 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 3, typeof(UnityEngine.Transform));
            obj.AddBBTransform(arg0, arg1);
            return 0;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Takes the most arguments of any wrapper: 9 stack values. Slot 1 is self, 2 a GameObject, 3 a
    /// Transform, 4 to 6 three bytes, 7 and 8 two floats, and 9 a Lua function. A call such as
    /// util:AddSoldierGo(go, tr, 1, 2, 0, 1.5, 3.0, cb) fills all nine slots.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int AddSoldierGo(IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 9);
            game.modules.battle.pathFinding.DirVecPathFindUtil obj = (game.modules.battle.pathFinding.DirVecPathFindUtil)LuaInterface.ToLua.CheckObject(L, 1, typeof(game.modules.battle.pathFinding.DirVecPathFindUtil));
            UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
            UnityEngine.Transform arg1 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 3, typeof(UnityEngine.Transform));
            // Slots 4 to 6 are cast to byte, which holds 0 to 255, after the fraction is dropped;
            // a Lua value of 2.7 arrives as 2.
            byte arg2 = (byte)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
            byte arg3 = (byte)LuaInterface.LuaDLL.luaL_checknumber(L, 5);
            byte arg4 = (byte)LuaInterface.LuaDLL.luaL_checknumber(L, 6);
            // Slots 7 and 8 narrow from Lua's double to float, losing precision beyond float
            // range.
            float arg5 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 7);
            float arg6 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 8);
            // CheckLuaFunction requires a Lua function at slot 9 and wraps it as a LuaFunction
            // object, which is handed to the C# method as a plain argument.
            LuaInterface.LuaFunction arg7 = LuaInterface.ToLua.CheckLuaFunction(L, 9);
            obj.AddSoldierGo(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
            return 0;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Instance call taking a byte source id at slot 2 and a boolean flag at slot 3, with nothing
    /// returned.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int SetRecordLimitBySrc(IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 3);
            game.modules.battle.pathFinding.DirVecPathFindUtil obj = (game.modules.battle.pathFinding.DirVecPathFindUtil)LuaInterface.ToLua.CheckObject(L, 1, typeof(game.modules.battle.pathFinding.DirVecPathFindUtil));
            // The source id is truncated into a byte, so Lua must pass a value from 0 to 255.
            byte arg0 = (byte)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            // luaL_checkboolean requires an actual Lua boolean at slot 3, rather than any value
            // Lua would treat as true or false.
            bool arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 3);
            obj.SetRecordLimitBySrc(arg0, arg1);
            return 0;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Instance query for one byte source id that returns one Lua boolean.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int CheckRecordLimitBySrc(IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            game.modules.battle.pathFinding.DirVecPathFindUtil obj = (game.modules.battle.pathFinding.DirVecPathFindUtil)LuaInterface.ToLua.CheckObject(L, 1, typeof(game.modules.battle.pathFinding.DirVecPathFindUtil));
            byte arg0 = (byte)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            bool o = obj.CheckRecordLimitBySrc(arg0);
            // The C# bool becomes a Lua boolean, so Lua can test it directly in an if.
            LuaInterface.LuaDLL.lua_pushboolean(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Instance call that takes only a byte source id after self and returns nothing.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int ClearRecordBySrc(IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            game.modules.battle.pathFinding.DirVecPathFindUtil obj = (game.modules.battle.pathFinding.DirVecPathFindUtil)LuaInterface.ToLua.CheckObject(L, 1, typeof(game.modules.battle.pathFinding.DirVecPathFindUtil));
            byte arg0 = (byte)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            obj.ClearRecordBySrc(arg0);
            return 0;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Instance call with a GameObject at slot 2 and a required boolean at slot 3. The boolean
    /// check is the same as in SetRecordLimitBySrc.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int StopMyUnit(IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 3);
            game.modules.battle.pathFinding.DirVecPathFindUtil obj = (game.modules.battle.pathFinding.DirVecPathFindUtil)LuaInterface.ToLua.CheckObject(L, 1, typeof(game.modules.battle.pathFinding.DirVecPathFindUtil));
            // CheckUnityObject requires slot 2 to hold a UnityEngine.GameObject, so passing one of
            // its components instead is refused.
            UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
            bool arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 3);
            obj.StopMyUnit(arg0, arg1);
            return 0;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Instance query that takes one byte argument and returns a single list object.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int GetNeighbourListSortByDis(IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            game.modules.battle.pathFinding.DirVecPathFindUtil obj = (game.modules.battle.pathFinding.DirVecPathFindUtil)LuaInterface.ToLua.CheckObject(L, 1, typeof(game.modules.battle.pathFinding.DirVecPathFindUtil));
            byte arg0 = (byte)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, float>> o = obj.GetNeighbourListSortByDis(arg0);
            // The list reaches Lua as a pushed C# object, not as a Lua table, and its entries stay
            // KeyValuePair<int, float> values.
            LuaInterface.ToLua.PushObject(L, o);
            return 1;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Instance call, written util:SquadEnd(3, 7) in Lua. That leaves three stack values, [util, 3,
    /// 7], which matches the required count.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int SquadEnd(IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 3);
            game.modules.battle.pathFinding.DirVecPathFindUtil obj = (game.modules.battle.pathFinding.DirVecPathFindUtil)LuaInterface.ToLua.CheckObject(L, 1, typeof(game.modules.battle.pathFinding.DirVecPathFindUtil));
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
            obj.SquadEnd(arg0, arg1);
            return 0;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Takes only self and returns nothing. A colon call with no arguments gives a count of 1.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int Start(IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            game.modules.battle.pathFinding.DirVecPathFindUtil obj = (game.modules.battle.pathFinding.DirVecPathFindUtil)LuaInterface.ToLua.CheckObject(L, 1, typeof(game.modules.battle.pathFinding.DirVecPathFindUtil));
            obj.Start();
            return 0;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Instance call with one int at slot 2, truncated from the Lua number before DisplayBlockMap
    /// receives it.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int DisplayBlockMap(IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 2);
            game.modules.battle.pathFinding.DirVecPathFindUtil obj = (game.modules.battle.pathFinding.DirVecPathFindUtil)LuaInterface.ToLua.CheckObject(L, 1, typeof(game.modules.battle.pathFinding.DirVecPathFindUtil));
            int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
            obj.DisplayBlockMap(arg0);
            return 0;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Takes only self, like Start and Reset, and returns nothing.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int HideBlockMap(IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            game.modules.battle.pathFinding.DirVecPathFindUtil obj = (game.modules.battle.pathFinding.DirVecPathFindUtil)LuaInterface.ToLua.CheckObject(L, 1, typeof(game.modules.battle.pathFinding.DirVecPathFindUtil));
            obj.HideBlockMap();
            return 0;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Takes only self and returns nothing. Lua must still use colon syntax so the object lands in
    /// slot 1.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int Reset(IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.CheckArgsCount(L, 1);
            game.modules.battle.pathFinding.DirVecPathFindUtil obj = (game.modules.battle.pathFinding.DirVecPathFindUtil)LuaInterface.ToLua.CheckObject(L, 1, typeof(game.modules.battle.pathFinding.DirVecPathFindUtil));
            obj.Reset();
            return 0;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Constant getters follow one pattern: each pushes one value and returns 1. They take no
    /// arguments, so none is checked.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_PARA_NAME_CONST_SPEED(IntPtr L)
    {
        try
        {
            // lua_pushinteger hands the constant to Lua as an integer. Lua can pass it back as the
            // int first argument of InitStaticParaNum, InitStaticParaString or GetPara.
            LuaInterface.LuaDLL.lua_pushinteger(L, game.modules.battle.pathFinding.DirVecPathFindUtil.PARA_NAME_CONST_SPEED);
            return 1;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_PARA_NAME_ALLIGN_DIS(IntPtr L)
    {
        try
        {
            LuaInterface.LuaDLL.lua_pushinteger(L, game.modules.battle.pathFinding.DirVecPathFindUtil.PARA_NAME_ALLIGN_DIS);
            return 1;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_PARA_NAME_SQR_WALK_END_DIS(IntPtr L)
    {
        try
        {
            LuaInterface.LuaDLL.lua_pushinteger(L, game.modules.battle.pathFinding.DirVecPathFindUtil.PARA_NAME_SQR_WALK_END_DIS);
            return 1;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_PARA_NAME_ARRIVED_DIS(IntPtr L)
    {
        try
        {
            LuaInterface.LuaDLL.lua_pushinteger(L, game.modules.battle.pathFinding.DirVecPathFindUtil.PARA_NAME_ARRIVED_DIS);
            return 1;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_PARA_NAME_MAX_TOTAL_FORCE(IntPtr L)
    {
        try
        {
            LuaInterface.LuaDLL.lua_pushinteger(L, game.modules.battle.pathFinding.DirVecPathFindUtil.PARA_NAME_MAX_TOTAL_FORCE);
            return 1;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_PARA_NAME_MAX_SPEED(IntPtr L)
    {
        try
        {
            LuaInterface.LuaDLL.lua_pushinteger(L, game.modules.battle.pathFinding.DirVecPathFindUtil.PARA_NAME_MAX_SPEED);
            return 1;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_PARA_NAME_SCENE_PIXEL_WIDTH(IntPtr L)
    {
        try
        {
            LuaInterface.LuaDLL.lua_pushinteger(L, game.modules.battle.pathFinding.DirVecPathFindUtil.PARA_NAME_SCENE_PIXEL_WIDTH);
            return 1;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_PARA_NAME_SCENE_PIXEL_HEIGHT(IntPtr L)
    {
        try
        {
            LuaInterface.LuaDLL.lua_pushinteger(L, game.modules.battle.pathFinding.DirVecPathFindUtil.PARA_NAME_SCENE_PIXEL_HEIGHT);
            return 1;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_PARA_NAME_MAP_TILE_WIDTH(IntPtr L)
    {
        try
        {
            LuaInterface.LuaDLL.lua_pushinteger(L, game.modules.battle.pathFinding.DirVecPathFindUtil.PARA_NAME_MAP_TILE_WIDTH);
            return 1;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_PARA_NAME_MAP_TILE_HEIGHT(IntPtr L)
    {
        try
        {
            LuaInterface.LuaDLL.lua_pushinteger(L, game.modules.battle.pathFinding.DirVecPathFindUtil.PARA_NAME_MAP_TILE_HEIGHT);
            return 1;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_PARA_NAME_MAP_TILE_SIZE(IntPtr L)
    {
        try
        {
            LuaInterface.LuaDLL.lua_pushinteger(L, game.modules.battle.pathFinding.DirVecPathFindUtil.PARA_NAME_MAP_TILE_SIZE);
            return 1;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_PARA_NAME_LOST_TL_DIS(IntPtr L)
    {
        try
        {
            LuaInterface.LuaDLL.lua_pushinteger(L, game.modules.battle.pathFinding.DirVecPathFindUtil.PARA_NAME_LOST_TL_DIS);
            return 1;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_PARA_NAME_MOVE_TO_ALLIGN_POS_MIN_SPD(IntPtr L)
    {
        try
        {
            LuaInterface.LuaDLL.lua_pushinteger(L, game.modules.battle.pathFinding.DirVecPathFindUtil.PARA_NAME_MOVE_TO_ALLIGN_POS_MIN_SPD);
            return 1;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_PARA_NAME_OBSTACLE_FORCE_MAX(IntPtr L)
    {
        try
        {
            LuaInterface.LuaDLL.lua_pushinteger(L, game.modules.battle.pathFinding.DirVecPathFindUtil.PARA_NAME_OBSTACLE_FORCE_MAX);
            return 1;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_PARA_NAME_OBSTACLE_FORCE_RATE(IntPtr L)
    {
        try
        {
            LuaInterface.LuaDLL.lua_pushinteger(L, game.modules.battle.pathFinding.DirVecPathFindUtil.PARA_NAME_OBSTACLE_FORCE_RATE);
            return 1;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_PARA_NAME_TL_OBSTACLE_FORCE_BY_RATE(IntPtr L)
    {
        try
        {
            LuaInterface.LuaDLL.lua_pushinteger(L, game.modules.battle.pathFinding.DirVecPathFindUtil.PARA_NAME_TL_OBSTACLE_FORCE_BY_RATE);
            return 1;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_PARA_NAME_TL_PATH_FOLLOW_BY_RATE(IntPtr L)
    {
        try
        {
            LuaInterface.LuaDLL.lua_pushinteger(L, game.modules.battle.pathFinding.DirVecPathFindUtil.PARA_NAME_TL_PATH_FOLLOW_BY_RATE);
            return 1;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_PARA_NAME_ENTER_MAX_SPD_RATE(IntPtr L)
    {
        try
        {
            LuaInterface.LuaDLL.lua_pushinteger(L, game.modules.battle.pathFinding.DirVecPathFindUtil.PARA_NAME_ENTER_MAX_SPD_RATE);
            return 1;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_PARA_NAME_MOVE_TO_ALLIGN_POS_TIME(IntPtr L)
    {
        try
        {
            LuaInterface.LuaDLL.lua_pushinteger(L, game.modules.battle.pathFinding.DirVecPathFindUtil.PARA_NAME_MOVE_TO_ALLIGN_POS_TIME);
            return 1;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Getter for the numeric parameter dictionary shared by all callers.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_dictStaticNumPara(IntPtr L)
    {
        try
        {
            // Lua gets a handle to the same Dictionary<int, float> object the static field holds.
            // Entries changed through that handle are therefore seen by C# code that reads the
            // field.
            LuaInterface.ToLua.PushObject(L, game.modules.battle.pathFinding.DirVecPathFindUtil.dictStaticNumPara);
            return 1;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Getter for the string parameter dictionary. It behaves like the numeric one, so Lua edits
    /// through the handle reach the shared Dictionary&lt;int, string&gt;.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_dictStaticStrPara(IntPtr L)
    {
        try
        {
            LuaInterface.ToLua.PushObject(L, game.modules.battle.pathFinding.DirVecPathFindUtil.dictStaticStrPara);
            return 1;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Getter with no setter behind it.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int get_Instance(IntPtr L)
    {
        try
        {
            // Pushes whatever Instance returns at the moment of the read. If it is null, Lua sees
            // nil.
            LuaInterface.ToLua.PushObject(L, game.modules.battle.pathFinding.DirVecPathFindUtil.Instance);
            return 1;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Setter for the numeric parameter dictionary, run when Lua assigns
    /// DirVecPathFindUtil.dictStaticNumPara.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int set_dictStaticNumPara(IntPtr L)
    {
        try
        {
            // The assigned value is read from slot 2. CheckObject raises a Lua error unless that
            // value is a Dictionary<int, float>.
            System.Collections.Generic.Dictionary<int, float> arg0 = (System.Collections.Generic.Dictionary<int, float>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, float>));
            // Replaces the whole reference rather than merging entries. A handle Lua fetched
            // earlier through the getter still points at the old dictionary.
            game.modules.battle.pathFinding.DirVecPathFindUtil.dictStaticNumPara = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }

    /// <summary>
    /// Setter for the string parameter dictionary, mirroring the numeric setter above.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    static int set_dictStaticStrPara(IntPtr L)
    {
        try
        {
            // The value at slot 2 must be a Dictionary<int, string>; any other type raises a Lua
            // error.
            System.Collections.Generic.Dictionary<int, string> arg0 = (System.Collections.Generic.Dictionary<int, string>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, string>));
            // Swaps the entire static reference, so earlier Lua handles keep the previous
            // dictionary and earlier entries are not carried over.
            game.modules.battle.pathFinding.DirVecPathFindUtil.dictStaticStrPara = arg0;
            return 0;
        }
        catch (Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
}
