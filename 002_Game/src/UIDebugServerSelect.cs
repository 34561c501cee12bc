/*
 * Server-list panel: SetData copies a Lua array into a DataTable whose rows are UIServerItem
 * renderers. Each row shows a server's name and, on click, either connects to its ip and port or
 * reports that the server is not ready.
 */
using Game;
using LuaInterface;
using UnityEngine;

public class UIDebugServerSelect : MonoBehaviour
{
    private DataTable dt_server;

    private void Awake()
    {
        PropsProxy ob = GetComponent<PropsProxy>();
        dt_server = ob.Get<DataTable>("dt_server");
        dt_server.tableItemRenderer = typeof(UIServerItem);
    }

    public void SetData(LuaTable table)
    {
        if (dt_server == null)
        {
            // Runs Awake by hand when SetData comes first, so dt_server is bound before it is
            // used.
            Awake();
        }
        object[] datas = new object[table.Length];
        for (int i = 0; i < datas.Length; i++)
        {
            // Lua arrays start at 1, so Lua element i+1 goes to slot i: a three-entry table fills
            // datas[0..2] from keys 1 to 3.
            datas[i] = table[i + 1];
        }
        dt_server.dataProvider = datas;
    }

    public class UIServerItem : MonoBehaviour, IDataRenderer
    {
        private LuaTable mData;

        private MyButton btn_select;
        private UILabel l_text;

        private void Awake()
        {
            PropsProxy ob = GetComponent<PropsProxy>();
            l_text = ob.Get<UILabel>("l_text");
            btn_select = ob.Get<MyButton>("btn_select");
            btn_select.handler = OnClickSelect;
        }

        public object data
        {
            get
            {
                return mData;
            }
            set
            {
                // A value that is not a LuaTable becomes null, and the name lookup then throws.
                mData = value as LuaTable;
                l_text.text = mData["name"].ToString();
            }
        }

        public void SetSelected(bool value)
        {
        }


        private void OnClickSelect(MyButton btn)
        {
            // flag must parse as an int; "0" selects the server and connects, and any other number
            // calls ServerNotReady.
            if (int.Parse(mData["flag"].ToString()) == 0)
            {
                SystemController.Instance.selectServer = mData;
                SystemController.Instance.ConnectSocket(mData["ip"].ToString(), int.Parse(mData["port"].ToString()));
                SingletonMonoBehaviour<GameStarter>.Instance.singleLuaManager.CallFunction("MainViewController.CloseSystemAlert");

            }
            else
            {
                SystemController.Instance.ServerNotReady();
            }
        }
    }
}
