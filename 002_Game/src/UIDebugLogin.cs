/*
 * Debug login panel: Awake and Start bind its widgets from a PropsProxy and prefill the account
 * from PlayerPrefs. The login button trims the typed account and password, fills
 * SystemController.Instance.authResultData with them and fixed values, asks Lua to start auth and
 * close the panel, and then saves the account for next time.
 */
using Game;
using LuaInterface;
using LuaFramework;
using UnityEngine;
using System.Text;

public class UIDebugLogin : MonoBehaviour
{

    private UILabel accountLabel;
    private UILabel passwoedLabel;
    private MyButton loginButton;
    private MyButton btn_back;
    private MyButton btn_demo;

    //测试账号登录
    private string account;
    private string password;

    //记录登录次数
    public static int LoginCount = 0;

    private void Awake()
    {
        PropsProxy ob = GetComponent<PropsProxy>();
        accountLabel = ob.Get<UILabel>("accountLabel");
        passwoedLabel = ob.Get<UILabel>("passwoedLabel");
        loginButton = ob.Get<MyButton>("loginButton");
        btn_back = ob.Get<MyButton>("s_loadingBG");
        btn_back.handler = OnBackCLick;
        btn_demo = ob.Get<MyButton>("DemoBtn");
        btn_demo.handler = OnDemoClick;
    }

    private void Start()
    {
        loginButton.handler = LoginButtonClick;
        // Shows the last account saved by OnAuthHandle under the "debuguser" key, or a fixed
        // default on first run.
        accountLabel.text = PlayerPrefs.GetString("debuguser", "4321");
    }

    private void LoginButtonClick(MyButton clickButton)
    {
        account = accountLabel.text.Trim();
        password = passwoedLabel.text.Trim();
        getAuthInfo();
    }

    private void getAuthInfo()
    {
        LoginCount++;
        LuaTable table = SystemController.Instance.authResultData;
        // The same account string fills uid, suid and username.
        table["uid"] = account;
        table["suid"] = account;
        table["username"] = account;
        table["timestamp"] = Engine.GameDefine.timestamp;
        if (GameConfig.versionType == GameConfig.VERSION_STABLE)
        {
            table["platform"] = "1";
        }
        else
        {
            table["platform"] = "1";
        }
        table["bitch"] = "4399";
        table["ticket"] = "verifityToken";
        table["ext"] = "{\"fnpid\":\"1\"}";
        // The password is added only when GameConfig.isTestLogin is set; otherwise this method
        // adds no password.
        if (GameConfig.isTestLogin)
        {
            //如果是测试登录，则将账户密码加入参数
            table["password"] = password;
        }
        SystemController.Instance.authResultData = table;
        OnAuthHandle();
    }

    private void OnAuthHandle()
    {
        SingletonMonoBehaviour<GameStarter>.Instance.singleLuaManager.CallFunction("SystemController.StartAuth");
        SingletonMonoBehaviour<GameStarter>.Instance.singleLuaManager.CallFunction("SystemController.CloseDebugLogin");
        // Saved after both Lua calls, so the next Start prefills this account.
        PlayerPrefs.SetString("debuguser", account);
    }

    private void OnBackCLick(MyButton btn)
    {
        SystemController.Instance.CloseDebugLogin();
    }

    private void OnDemoClick(MyButton btn)
    {
        // Hides this panel and runs a Lua scene script by path instead of logging in.
        gameObject.SetActive(false);
        LuaManager.Instance.DoFile("com/game/modules/battle/scene/SceneTest.lua");
    }
}
