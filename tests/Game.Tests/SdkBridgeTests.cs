/*
 * Puts the game on the Android setting and checks the SDK bridge. The driver's first frame binds
 * the SDK and reads its supported functions, and a pay call draws no answer. The support payload
 * parses as name/value pairs, chat payloads reach Lua split into lists, and IME messages edit the
 * selected input. The constructor and Dispose both clear the SDK and GameStarter singletons, so
 * each test begins from a fresh launch, and Dispose puts the platform back to LinuxPlayer.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The SDK bridge on the Android setting: calls by Java method name to the phone's side, answers by message.</summary>
public class SdkBridgeTests : IDisposable
{
    public SdkBridgeTests()
    {
        EngineLoop.Reset();
        Application.platform = RuntimePlatform.Android;
        NewLaunch();
    }

    public void Dispose()
    {
        Application.platform = RuntimePlatform.LinuxPlayer;
        NewLaunch();
    }

    /// <summary>A fresh launch: FNSdk binds the Java side when first made; no GameStarter yet.</summary>
    private static void NewLaunch()
    {
        typeof(FNSdk).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        typeof(SingletonMonoBehaviour<GameStarter>).GetField("uniqueInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    private static FNSdkCallbackUnity StartDriver()
    {
        GameObject go = new GameObject("GameDriver");
        go.AddComponent<GameDriver>();
        // One frame runs the driver's start, which leaves the callback component on the same
        // object.
        EngineLoop.Step();
        return go.GetComponent<FNSdkCallbackUnity>();
    }

    [Fact]
    public void GameDriverStartBindsTheSdkAndLearnsItsSupportedFunctions()
    {
        FNSdkCallbackUnity callback = StartDriver();

        // The latest callback message starts with the name of the handler that received the
        // support list.
        Assert.StartsWith("Function name : FnSdkInitSupprotFunction", callback.CallbackMsg);
        Assert.True(callback.IsSupportFunction(FNSdkSupportFunction.FUNC_switchUser));
        Assert.True(callback.IsSupportFunction(FNSdkSupportFunction.FUNC_showPlatformExitDialog));
        // showBBS is reported as not supported.
        Assert.False(callback.IsSupportFunction(FNSdkSupportFunction.FUNC_showBBS));
        Assert.Equal("wifi", FNSdk.Instance.GetNetType());
        Assert.True(FNSdk.Instance.GetSDCardFreeSize() > 0);
    }

    [Fact]
    public void PayRequestAnswersUnpaid()
    {
        FNSdkCallbackUnity callback = StartDriver();
        string before = callback.CallbackMsg;

        FNSdk.Instance.Pay("gems", "60 gems", "6", "60", 10, "p1", "gem", "order-1", 1, "role", 7, 3);
        // A frame passes, but no message arrives, so the callback message is unchanged.
        EngineLoop.Step();

        Assert.Equal(before, callback.CallbackMsg);
    }

    [Fact]
    public void SupportPayloadIsReadAsNameValuePairs()
    {
        FNSdkCallbackUnity callback = new GameObject("cb").AddComponent<FNSdkCallbackUnity>();

        callback.FnSdkInitSupprotFunction("switchUser\u0001true\u0001showBBS\u0001TRUE\u0001voice\u0001true\u0001logout");

        Assert.True(callback.IsSupportFunction("switchUser"));
        Assert.False(callback.IsSupportFunction("showBBS"));
        Assert.True(callback.IsSupportFunction("voice"));
        Assert.False(callback.IsSupportFunction("logout"));
        Assert.False(callback.IsSupportFunction("unknown"));

        // A later payload changes only the names it lists, and an empty one changes nothing.
        callback.FnSdkInitSupprotFunction("switchUser\u0001false");
        callback.FnSdkInitSupprotFunction(string.Empty);

        Assert.False(callback.IsSupportFunction("switchUser"));
        Assert.True(callback.IsSupportFunction("voice"));
    }

    [Fact]
    public void ChatCallBackSplitsNativePayloadsForLua()
    {
        GameObject go = new GameObject("chat");
        go.AddComponent<GameStarter>();
        LuaFramework.LuaManager lua = go.AddComponent<LuaFramework.LuaManager>();
        GameStarter.Instance.singleLuaManager = lua;
        ((LuaInterface.LuaFunction)lua.CallFunction("load", "SocialController = {} got = nil\n"
            + "function SocialController.SocialGetRankListSuccess(...) got = {...} end\n"
            + "function SocialController.SocialGetAlbumSuccess(...) got = {...} end\n"
            + "function Got() return table.unpack(got) end")[0]).Call();
        go.AddComponent<ChatCallBack>();

        // After the two leading fields, the rest forms records of eight columns, and each column
        // is passed to Lua as a list; the lone trailing u3 is not a full record, so it is left
        // out.
        go.SendMessage("SocialGetRankListSuccess", "me\u0001ios\u0001" + string.Join("\u0001", "u1 n1 a1 1 s1 r1 t1 v1 u2 n2 a2 2 s2 r2 t2 v2 u3".Split(' ')));
        object[] got = lua.CallFunction("Got");
        Assert.Equal(new object[] { "me", "ios" }, got[..2]);
        Assert.Equal(new[] { "u1", "u2" }, (List<string>)got[2]);
        // Index 9 is the eighth column's list: 2 leading fields plus 7.
        Assert.Equal(new[] { "v1", "v2" }, (List<string>)got[9]);

        // Empty fields are dropped from the album list.
        go.SendMessage("SocialGetAlbumSuccess", "x.png\u0001\u0001y.png\u0001");
        Assert.Equal(new[] { "x.png", "y.png" }, (List<string>)lua.CallFunction("Got")[0]);
    }

    [Fact]
    public void ImeMessagesTypeIntoTheSelectedInput()
    {
        UIInput input = new GameObject("input").AddComponent<UIInput>();
        int submitted = 0;
        input.onSubmit.Add(new EventDelegate(() => submitted++));
        GameObject box = new GameObject("editBox");
        box.AddComponent<HalfScreenEditBoxListener>();
        input.gameObject.SendMessage("OnSelect", true);

        // The value is the text before the last ",start=", and the numbers after start= and end=
        // set the selection: here "a,start=b" with 3 to 4.
        box.SendMessage("message", "a,start=b,start=3,end=4");
        Assert.Equal("a,start=b", input.value);
        Assert.Equal(3, input.selectionStart);
        Assert.Equal(4, input.selectionEnd);

        // A message without markers leaves the value as it was.
        box.SendMessage("message", "no markers");
        Assert.Equal("a,start=b", input.value);

        // Commit sets the value, fires onSubmit once and ends input mode.
        box.SendMessage("CommitInput", "done");
        Assert.Equal("done", input.value);
        Assert.Equal(1, submitted);
        Assert.False(UIInput.isIuputing);

        input.gameObject.SendMessage("OnSelect", true);
        // Cancelling ends input mode and keeps the committed value.
        box.SendMessage("CanelInput", string.Empty);
        Assert.False(UIInput.isIuputing);
        Assert.Equal("done", input.value);
    }
}
