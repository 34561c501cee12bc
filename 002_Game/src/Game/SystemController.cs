/*
 * Exposes one lazily created shared instance that forwards login, server selection, authentication
 * and session calls to Lua functions under the SystemController table. Each call goes through the
 * single Lua manager held by the GameStarter singleton. Getters return the first value the Lua
 * call yields, and setters pass their value as the only argument, so the state behind these
 * properties is kept on the Lua side. RequestGm is the exception: it builds an m_system_gm_tos
 * message and sends it straight through the socket manager.
 */
using System.Collections.Generic;

namespace Game
{
    public class SystemController
    {
        static SystemController mInstance;

        SystemController()
        {

        }

        public static SystemController Instance
        {
            get
            {
                // The first read creates the instance, and every later read returns that same
                // object.
                if (mInstance == null)
                {
                    mInstance = new SystemController();
                }

                return mInstance;
            }
        }

        public bool isInGame
        {
            get
            {
                // The first Lua return value is unboxed to bool, so this throws if that slot holds
                // anything else.
                return (bool)SingletonMonoBehaviour<GameStarter>.Instance.singleLuaManager.CallFunction("SystemController.GetIsInGame")[0];
            }
        }

        public void OnAuthCallBack(bool success)
        {
            SingletonMonoBehaviour<GameStarter>.Instance.singleLuaManager.CallFunction("SystemController.OnAuthCallBack", success);
        }

        public LuaInterface.LuaTable selectServer
        {
            // Write-only: the chosen server table is handed to Lua and cannot be read back through
            // this class.
            set
            {
                SingletonMonoBehaviour<GameStarter>.Instance.singleLuaManager.CallFunction("SystemController.SetSelectServer", value);
            }
        }

        public LuaInterface.LuaTable authResultData
        {
            set
            {
                SingletonMonoBehaviour<GameStarter>.Instance.singleLuaManager.CallFunction("SystemController.SetAuthResultData", value);
            }

            get
            {
                // The as cast yields null instead of throwing when the first Lua return is not a
                // LuaTable.
                return SingletonMonoBehaviour<GameStarter>.Instance.singleLuaManager.CallFunction("SystemController.GetAuthResultData")[0] as LuaInterface.LuaTable;
            }
        }

        public HttpLoginRequest au
        {
            set
            {
                SingletonMonoBehaviour<GameStarter>.Instance.singleLuaManager.CallFunction("SystemController.SetHttpLoginRequest", value);
            }

            get
            {
                return SingletonMonoBehaviour<GameStarter>.Instance.singleLuaManager.CallFunction("SystemController.GetHttpLoginRequest")[0] as HttpLoginRequest;
            }
        }


        public void RequestGm(string gm)
        {
            // Skips Lua entirely and sends the GM command string directly over the socket.
            Engine.NetSocketManager.Instance.SendMessage(new m_system_gm_tos { gm = gm });
        }
		public void SwitchUser()
		{
			SingletonMonoBehaviour<GameStarter>.Instance.singleLuaManager.CallFunction("SystemController.SwitchUser");
		}

        public void CloseDebugLogin()
        {
            SingletonMonoBehaviour<GameStarter>.Instance.singleLuaManager.CallFunction("SystemController.CloseDebugLogin");
        }

        public void ConnectSocket(string ip, int port)
        {
            SingletonMonoBehaviour<GameStarter>.Instance.singleLuaManager.CallFunction("SystemController.ConnectSocket", ip, port);
        }

        public void ServerNotReady()
        {
            SingletonMonoBehaviour<GameStarter>.Instance.singleLuaManager.CallFunction("SystemController.ServerNotReady");
        }

        /// <summary>
        /// Calls the same Lua function as the parameterless overload, with the string passed as its
        /// argument.
        /// </summary>
        public void SwitchUser(string paraInfo)
        {
            SingletonMonoBehaviour<GameStarter>.Instance.singleLuaManager.CallFunction("SystemController.SwitchUser", paraInfo);
        }

        public void LoginComplete(List<string> props)
        {
            SingletonMonoBehaviour<GameStarter>.Instance.singleLuaManager.CallFunction("SystemController.LoginComplete", props);
        }
    }
}
