using LuaInterface;
using UnityEngine;

namespace LuaFramework
{
    /// <summary>
    /// Owns the game's Lua state: binds the C# types for Lua and runs scripts from the Lua folders, the
    /// updated copy in the cache first, then the shipped one.
    /// </summary>
    public class LuaManager : MonoBehaviour
    {
        public static LuaManager Instance;

        private LuaState m_lua;

        private void Awake()
        {
            Instance = this;
            ToLua.DelegateMaker = DelegateFactory.CreateDelegate;
            m_lua = new LuaState();
            if (GameConfig.CACHE_PATH != null)
            {
                m_lua.AddSearchPath(GameConfig.CACHE_PATH + "Lua/");
            }
            m_lua.AddSearchPath(Application.dataPath + "/StreamingAssets/Assetbundles/Lua/");
            LuaBinder.Bind(m_lua);
        }

        /// <summary>Runs a script given relative to the Lua folders, e.g. "com/game/main.lua".</summary>
        public void DoFile(string fileName)
        {
            m_lua.DoFile(fileName);
        }

        /// <summary>
        /// Calls a Lua function by its dotted name ("main.InitGame") and returns its results: bool, double,
        /// string, LuaTable, LuaFunction, the C# object of a userdata, null for nil. A missing function is
        /// logged and gives null.
        /// </summary>
        public object[] CallFunction(string funcName, params object[] args)
        {
            LuaFunction func = m_lua.GetFunction(funcName);
            if (func == null)
            {
                Debug.LogError("Lua function not found: " + funcName);
                return null;
            }
            try
            {
                return func.Call(args);
            }
            finally
            {
                func.Dispose();
            }
        }

        private void OnDestroy()
        {
            if (Instance == this)
            {
                Instance = null;
            }
            m_lua.Dispose();
        }
    }
}
