/*
 * Exposes the FNSdk class to Lua scripts running under ToLua. Register builds a Lua class for
 * FNSdk and binds each Lua-visible name to a static callback in this class. It also adds a
 * constructor, a __tostring metamethod, a readable and writable currShareType field and a
 * read-only Instance property. Each callback takes the raw Lua state, checks the exact stack size,
 * reads the FNSdk object from slot 1 and the arguments from slot 2 onward with type checks, calls
 * the matching FNSdk member, pushes any result and returns how many values it pushed. This class
 * keeps no state of its own, and every C# exception is turned into a Lua error before it can leave
 * a callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;

/// <summary>
/// Holds only static members: Register plus one LuaCSFunction per bound member. Lua calls these
/// through function pointers, so each must stay static with the (IntPtr) -&gt; int shape.
/// </summary>
public class FNSdkWrap
{
	/// <summary>
	/// Must run against a LuaState before any Lua code touches FNSdk. BeginClass opens the class
	/// table and EndClass closes it, so every RegFunction and RegVar call must sit between the two.
	/// A new FNSdk member only becomes visible to Lua once a callback is written for it and
	/// registered here. The string given to RegFunction is the name Lua uses, and it is matched to
	/// the callback passed beside it, not to the C# method name.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Registers FNSdk with System.Object as its base type, so Lua method lookup does not fall
		// back to any other wrapped FNSdk ancestor.
		L.BeginClass(typeof(FNSdk), typeof(System.Object),null);
		L.RegFunction("SetDebug", new LuaCSFunction(SetDebug));
		L.RegFunction("DeleteKeyChain", new LuaCSFunction(DeleteKeyChain));
		L.RegFunction("SetAndroidCallbackUnityObjectName", new LuaCSFunction(SetAndroidCallbackUnityObjectName));
		L.RegFunction("IsInitFNSuccess", new LuaCSFunction(IsInitFNSuccess));
		L.RegFunction("Login", new LuaCSFunction(Login));
		L.RegFunction("SwitchUser", new LuaCSFunction(SwitchUser));
		L.RegFunction("FNSDKSurportFunc", new LuaCSFunction(FNSDKSurportFunc));
		L.RegFunction("FNSDKSurportSwitchUser", new LuaCSFunction(FNSDKSurportSwitchUser));
		L.RegFunction("InitSupportFuncCallBackUnity", new LuaCSFunction(InitSupportFuncCallBackUnity));
		L.RegFunction("LogToLogCat", new LuaCSFunction(LogToLogCat));
		L.RegFunction("AndroidToast", new LuaCSFunction(AndroidToast));
		L.RegFunction("GetSDCardFreeSize", new LuaCSFunction(GetSDCardFreeSize));
		L.RegFunction("CopyFile", new LuaCSFunction(CopyFile));
		L.RegFunction("GetCurrentCopyCount", new LuaCSFunction(GetCurrentCopyCount));
		L.RegFunction("IsCopying", new LuaCSFunction(IsCopying));
		L.RegFunction("GetNetType", new LuaCSFunction(GetNetType));
		L.RegFunction("DecryptProcess", new LuaCSFunction(DecryptProcess));
		L.RegFunction("LogLoginFinish", new LuaCSFunction(LogLoginFinish));
		L.RegFunction("LogSelectServer", new LuaCSFunction(LogSelectServer));
		L.RegFunction("LogCreateRole", new LuaCSFunction(LogCreateRole));
		L.RegFunction("LogEnterGame", new LuaCSFunction(LogEnterGame));
		L.RegFunction("LogRoleLevel", new LuaCSFunction(LogRoleLevel));
		L.RegFunction("GetPlatformId", new LuaCSFunction(GetPlatformId));
		L.RegFunction("GetPlatformTag", new LuaCSFunction(GetPlatformTag));
		L.RegFunction("GetChannelId", new LuaCSFunction(GetChannelId));
		L.RegFunction("GetFNChannelId", new LuaCSFunction(GetFNChannelId));
		L.RegFunction("GetRawPlatformId", new LuaCSFunction(GetRawPlatformId));
		L.RegFunction("ShowExitDialog", new LuaCSFunction(ShowExitDialog));
		L.RegFunction("ReleaseSDKAndExitApp", new LuaCSFunction(ReleaseSDKAndExitApp));
		L.RegFunction("SetReStartAppTime", new LuaCSFunction(SetReStartAppTime));
		L.RegFunction("ReStartApp", new LuaCSFunction(ReStartApp));
		L.RegFunction("ReStartApp2", new LuaCSFunction(ReStartApp2));
		L.RegFunction("OpenNetworkSetting", new LuaCSFunction(OpenNetworkSetting));
		L.RegFunction("ShowInputEditBox", new LuaCSFunction(ShowInputEditBox));
		L.RegFunction("GetDeviceId", new LuaCSFunction(GetDeviceId));
		L.RegFunction("GetModelName", new LuaCSFunction(GetModelName));
		L.RegFunction("GetSimOperator", new LuaCSFunction(GetSimOperator));
		L.RegFunction("CheckUpdate", new LuaCSFunction(CheckUpdate));
		L.RegFunction("FNUserSetting", new LuaCSFunction(FNUserSetting));
		L.RegFunction("SetVoiceInputTime", new LuaCSFunction(SetVoiceInputTime));
		L.RegFunction("SetVoiceInputBOSTime", new LuaCSFunction(SetVoiceInputBOSTime));
		L.RegFunction("StartVoiceInput", new LuaCSFunction(StartVoiceInput));
		L.RegFunction("SetVoiceInputVADEnable", new LuaCSFunction(SetVoiceInputVADEnable));
		L.RegFunction("StopVoiceInput", new LuaCSFunction(StopVoiceInput));
		L.RegFunction("UpLoadVoice", new LuaCSFunction(UpLoadVoice));
		L.RegFunction("DownLoadVoice", new LuaCSFunction(DownLoadVoice));
		L.RegFunction("ShowChatAddFriendBtn", new LuaCSFunction(ShowChatAddFriendBtn));
		L.RegFunction("LoginChatServer", new LuaCSFunction(LoginChatServer));
		L.RegFunction("ShowChatDanmuUI", new LuaCSFunction(ShowChatDanmuUI));
		L.RegFunction("CloseChatDanmuUI", new LuaCSFunction(CloseChatDanmuUI));
		L.RegFunction("ShowChatUI", new LuaCSFunction(ShowChatUI));
		L.RegFunction("ShowTempChatUI", new LuaCSFunction(ShowTempChatUI));
		L.RegFunction("HideTempChatUI", new LuaCSFunction(HideTempChatUI));
		L.RegFunction("ShowChatChannelUI", new LuaCSFunction(ShowChatChannelUI));
		L.RegFunction("HideChatUI", new LuaCSFunction(HideChatUI));
		L.RegFunction("HideChatUIKeepCache", new LuaCSFunction(HideChatUIKeepCache));
		L.RegFunction("JoinChatChannel", new LuaCSFunction(JoinChatChannel));
		L.RegFunction("QuitChatChannel", new LuaCSFunction(QuitChatChannel));
		L.RegFunction("RenameChatChannel", new LuaCSFunction(RenameChatChannel));
		L.RegFunction("SendChatClickBtn", new LuaCSFunction(SendChatClickBtn));
		L.RegFunction("EnableChatClickBtn", new LuaCSFunction(EnableChatClickBtn));
		L.RegFunction("StartPrivateChat", new LuaCSFunction(StartPrivateChat));
		L.RegFunction("ShowSocialMainPage", new LuaCSFunction(ShowSocialMainPage));
		L.RegFunction("HideSocialMainPage", new LuaCSFunction(HideSocialMainPage));
		L.RegFunction("ShowMainPage", new LuaCSFunction(ShowMainPage));
		L.RegFunction("HideMainPage", new LuaCSFunction(HideMainPage));
		L.RegFunction("ShowRelationPage", new LuaCSFunction(ShowRelationPage));
		L.RegFunction("UpdateSocialInfo", new LuaCSFunction(UpdateSocialInfo));
		L.RegFunction("ChangeSocialRelationship", new LuaCSFunction(ChangeSocialRelationship));
		L.RegFunction("UploadSocialPhoto", new LuaCSFunction(UploadSocialPhoto));
		L.RegFunction("DownloadSocialPhoto", new LuaCSFunction(DownloadSocialPhoto));
		L.RegFunction("GetSocialAlbum", new LuaCSFunction(GetSocialAlbum));
		L.RegFunction("SetRandomName", new LuaCSFunction(SetRandomName));
		L.RegFunction("GetSocialRelationship", new LuaCSFunction(GetSocialRelationship));
		L.RegFunction("GetUserIsBlackList", new LuaCSFunction(GetUserIsBlackList));
		L.RegFunction("GetFetchRankList", new LuaCSFunction(GetFetchRankList));
		L.RegFunction("UnregisterLocationListener", new LuaCSFunction(UnregisterLocationListener));
		L.RegFunction("GetShareConfig", new LuaCSFunction(GetShareConfig));
		L.RegFunction("CombineSharePic", new LuaCSFunction(CombineSharePic));
		L.RegFunction("CombineSharePic2", new LuaCSFunction(CombineSharePic2));
		L.RegFunction("GetShareSupportList", new LuaCSFunction(GetShareSupportList));
		L.RegFunction("SharePhotoToSupportList", new LuaCSFunction(SharePhotoToSupportList));
		L.RegFunction("Pay", new LuaCSFunction(Pay));
		// Binds New to the constructor callback, so Lua creates an object with FNSdk.New() using a
		// dot call and no arguments.
		L.RegFunction("New", _CreateFNSdk);
		// Uses ToLua's shared op_ToString, so tostring(obj) in Lua goes through ToLua's generic
		// conversion rather than a callback in this class.
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// Registers a getter and a setter, so Lua reads and writes the field directly:
		// obj.currShareType and obj.currShareType = 2 both reach the callbacks at the end of this
		// class.
		L.RegVar("currShareType", new LuaCSFunction(get_currShareType), 
		new LuaCSFunction(set_currShareType));
		// The setter slot is null, so no write callback is bound for Instance and Lua can only
		// read it, as FNSdk.Instance.
		L.RegVar("Instance", new LuaCSFunction(get_Instance), null);
		// Closes the class opened by BeginClass; registrations after this point would not attach
		// to FNSdk.
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the method as callable from native code, which ahead-of-time compiled
	/// builds need for every static function handed to Lua as a LuaCSFunction.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateFNSdk(IntPtr L)
	{
		try
		{
			// New is called with a dot, so no self is on the stack and lua_gettop equals the
			// number of arguments the caller passed.
			int count = LuaDLL.lua_gettop(L);

			// Only the parameterless form is accepted. FNSdk.New() gives count 0 and builds an
			// object, while FNSdk.New(1) gives count 1 and falls to the error branch.
			if (count == 0)
			{
				FNSdk obj = new FNSdk();
				// Pushes the new object as userdata so Lua can call its bound methods with colon
				// syntax.
				ToLua.PushObject(L, obj);
				// Returning 1 tells Lua that one value, the new object, is on the stack as the
				// call's result.
				return 1;
			}
			else
			{
				// Raises a Lua error naming the constructor, instead of returning a nil object the
				// script might use later.
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: FNSdk.New");
			}
		}
		catch(Exception e)
		{
			// Converts the managed exception into a Lua error, so no C# exception crosses back
			// into native Lua code.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Bound to obj:SetDebug(s). The colon call puts obj in slot 1 and s in slot 2, so exactly two
	/// stack values are required. Calling obj.SetDebug(s), or passing an extra argument, fails the
	/// count check and raises a Lua error.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetDebug(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 2);
			// CheckObject raises a Lua error when slot 1 is not an FNSdk. This is what happens if
			// a script uses a dot call and the string argument lands in slot 1.
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.SetDebug(arg0);
			// Returns 0 because nothing was pushed; in Lua the call yields no values.
			return 0;
		}
		catch(Exception e)
		{
			// Every callback ends with the same catch, so a failure inside FNSdk becomes a Lua
			// error at the script's call site.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes only the object itself, so the stack must hold exactly one value; any argument passed
	/// from Lua is an error.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int DeleteKeyChain(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 1);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			obj.DeleteKeyChain();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Forwards a single string from slot 2 unchanged to the FNSdk method and returns nothing to
	/// Lua.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetAndroidCallbackUnityObjectName(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 2);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.SetAndroidCallbackUnityObjectName(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Returns one Lua boolean. Zero values are pushed on the error path, and toluaL_exception
	/// raises instead.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IsInitFNSuccess(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 1);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.Boolean o = obj.IsInitFNSuccess();
			// lua_pushboolean maps the C# bool to a real Lua true or false, not to a number.
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes no arguments beyond the object and returns nothing. Any outcome must reach Lua by some
	/// other route than this call's return values.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Login(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 1);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			obj.Login();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Same shape as Login: one stack value (the object) and no return values.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SwitchUser(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 1);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			obj.SwitchUser();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes one string and returns a Lua boolean from the FNSdk method.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int FNSDKSurportFunc(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 2);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.String arg0 = ToLua.CheckString(L, 2);
			System.Boolean o = obj.FNSDKSurportFunc(arg0);
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes no arguments and returns a Lua boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int FNSDKSurportSwitchUser(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 1);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.Boolean o = obj.FNSDKSurportSwitchUser();
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes only the object and returns nothing; the stack must hold exactly one value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int InitSupportFuncCallBackUnity(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 1);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			obj.InitSupportFuncCallBackUnity();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes one string and passes it unchanged to the FNSdk method; nothing is returned.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LogToLogCat(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 2);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.LogToLogCat(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Same shape as LogToLogCat: one string argument, no return value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AndroidToast(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 2);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.AndroidToast(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The result is a 64-bit integer, pushed through tolua_pushint64 instead of the 32-bit integer
	/// path used for currShareType.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetSDCardFreeSize(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 1);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.Int64 o = obj.GetSDCardFreeSize();
			LuaDLL.tolua_pushint64(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Needs three stack values: the object, then two strings. Slot 2 becomes the first argument
	/// and slot 3 the second, so swapping them in Lua swaps them in the C# call.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CopyFile(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 3);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.String arg0 = ToLua.CheckString(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			obj.CopyFile(arg0,arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Returns a 64-bit integer, pushed the same way as GetSDCardFreeSize.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetCurrentCopyCount(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 1);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.Int64 o = obj.GetCurrentCopyCount();
			LuaDLL.tolua_pushint64(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Returns a Lua boolean; no arguments beyond the object.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IsCopying(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 1);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.Boolean o = obj.IsCopying();
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Returns the FNSdk string result to Lua with lua_pushstring.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetNetType(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 1);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.String o = obj.GetNetType();
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Reads slot 2 as a byte buffer and returns one value: the byte array produced by the FNSdk
	/// method.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int DecryptProcess(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 2);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			// CheckByteBuffer reads the Lua value as a C# byte array, so the FNSdk method works on
			// bytes rather than on a decoded string.
			System.Byte[] arg0 = ToLua.CheckByteBuffer(L, 2);
			System.Byte[] o = obj.DecryptProcess(arg0);
			// The returned array is handed to ToLua.Push, which picks the Lua representation for a
			// byte array.
			ToLua.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes one string and returns nothing, like the other Log* bindings that follow.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LogLoginFinish(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 2);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.LogLoginFinish(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LogSelectServer(IntPtr L)
	{
		try
		{		
			// Four stack values: the object plus three strings in slots 2 to 4, forwarded in slot
			// order.
			ToLua.CheckArgsCount(L, 4);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.String arg0 = ToLua.CheckString(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			System.String arg2 = ToLua.CheckString(L, 4);
			obj.LogSelectServer(arg0,arg1,arg2);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LogCreateRole(IntPtr L)
	{
		try
		{		
			// Five stack values: the object plus four strings in slots 2 to 5, forwarded in order.
			ToLua.CheckArgsCount(L, 5);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.String arg0 = ToLua.CheckString(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			System.String arg2 = ToLua.CheckString(L, 4);
			System.String arg3 = ToLua.CheckString(L, 5);
			obj.LogCreateRole(arg0,arg1,arg2,arg3);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LogEnterGame(IntPtr L)
	{
		try
		{		
			// Six stack values: the object plus five strings, the most of the Log* bindings.
			ToLua.CheckArgsCount(L, 6);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.String arg0 = ToLua.CheckString(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			System.String arg2 = ToLua.CheckString(L, 4);
			System.String arg3 = ToLua.CheckString(L, 5);
			System.String arg4 = ToLua.CheckString(L, 6);
			obj.LogEnterGame(arg0,arg1,arg2,arg3,arg4);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LogRoleLevel(IntPtr L)
	{
		try
		{		
			// Three stack values: the object plus two strings in slots 2 and 3.
			ToLua.CheckArgsCount(L, 3);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.String arg0 = ToLua.CheckString(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			obj.LogRoleLevel(arg0,arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Each of the following getters takes only the object and returns one Lua string.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetPlatformId(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 1);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.String o = obj.GetPlatformId();
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetPlatformTag(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 1);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.String o = obj.GetPlatformTag();
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetChannelId(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 1);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.String o = obj.GetChannelId();
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetFNChannelId(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 1);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.String o = obj.GetFNChannelId();
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetRawPlatformId(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 1);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.String o = obj.GetRawPlatformId();
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes only the object and returns nothing.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowExitDialog(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 1);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			obj.ShowExitDialog();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes only the object and returns nothing. Code after the Lua call runs only if the FNSdk
	/// method actually returns.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ReleaseSDKAndExitApp(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 1);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			obj.ReleaseSDKAndExitApp();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Reads slot 2 with tolua_checkint64 and casts it to Int64, unlike the Int32 arguments
	/// elsewhere, so it takes a 64-bit value from Lua.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetReStartAppTime(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 2);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.Int64 arg0 = (System.Int64)LuaDLL.tolua_checkint64(L, 2);
			obj.SetReStartAppTime(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Slot 2 is read as a Lua number, which is a double, and cast to Int32. The cast truncates
	/// toward zero, so 2.9 becomes 2 and -1.5 becomes -1.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ReStartApp(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 2);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.Int32 arg0 = (System.Int32)LuaDLL.luaL_checknumber(L, 2);
			obj.ReStartApp(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The parameterless variant: one stack value, the object.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ReStartApp2(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 1);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			obj.ReStartApp2();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes only the object and returns nothing.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OpenNetworkSetting(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 1);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			obj.OpenNetworkSetting();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Slot 2 must convert to a string array through CheckStringArray; any other value raises a Lua
	/// error before the FNSdk method runs.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowInputEditBox(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 2);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.String[] arg0 = ToLua.CheckStringArray(L, 2);
			obj.ShowInputEditBox(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Returns one string; the next two getters follow the same shape.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetDeviceId(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 1);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.String o = obj.GetDeviceId();
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetModelName(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 1);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.String o = obj.GetModelName();
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetSimOperator(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 1);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.String o = obj.GetSimOperator();
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes only the object and returns nothing.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CheckUpdate(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 1);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			obj.CheckUpdate();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes only the object and returns nothing.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int FNUserSetting(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 1);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			obj.FNUserSetting();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// One number argument, truncated to Int32 the same way as in ReStartApp.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetVoiceInputTime(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 2);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.Int32 arg0 = (System.Int32)LuaDLL.luaL_checknumber(L, 2);
			obj.SetVoiceInputTime(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// One number argument, truncated to Int32 the same way as in ReStartApp.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetVoiceInputBOSTime(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 2);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.Int32 arg0 = (System.Int32)LuaDLL.luaL_checknumber(L, 2);
			obj.SetVoiceInputBOSTime(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Four stack values: the object plus three strings. Nothing is returned, so any result must
	/// reach Lua some other way.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int StartVoiceInput(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 4);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.String arg0 = ToLua.CheckString(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			System.String arg2 = ToLua.CheckString(L, 4);
			obj.StartVoiceInput(arg0,arg1,arg2);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// luaL_checkboolean checks slot 2 for a boolean, unlike Lua's usual truthiness, and raises a
	/// Lua error when the check fails.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetVoiceInputVADEnable(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 2);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.SetVoiceInputVADEnable(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes only the object and returns nothing.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int StopVoiceInput(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 1);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			obj.StopVoiceInput();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Five stack values: the object plus four strings in slots 2 to 5.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int UpLoadVoice(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 5);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.String arg0 = ToLua.CheckString(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			System.String arg2 = ToLua.CheckString(L, 4);
			System.String arg3 = ToLua.CheckString(L, 5);
			obj.UpLoadVoice(arg0,arg1,arg2,arg3);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Six stack values: the object plus five strings in slots 2 to 6.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int DownLoadVoice(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 6);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.String arg0 = ToLua.CheckString(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			System.String arg2 = ToLua.CheckString(L, 4);
			System.String arg3 = ToLua.CheckString(L, 5);
			System.String arg4 = ToLua.CheckString(L, 6);
			obj.DownLoadVoice(arg0,arg1,arg2,arg3,arg4);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// One boolean argument, checked the same way as in SetVoiceInputVADEnable.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowChatAddFriendBtn(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 2);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.Boolean arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.ShowChatAddFriendBtn(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Ten stack values: the object plus nine arguments. Slots 4, 6 and 9 are read as numbers and
	/// truncated to Int32; the rest must be strings. Passing a string where a number is expected
	/// raises a Lua error.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LoginChatServer(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 10);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.String arg0 = ToLua.CheckString(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			// For example, a Lua value of 8001.0 in slot 4 arrives as 8001. A fractional value
			// such as 7.5 arrives as 7.
			System.Int32 arg2 = (System.Int32)LuaDLL.luaL_checknumber(L, 4);
			System.String arg3 = ToLua.CheckString(L, 5);
			System.Int32 arg4 = (System.Int32)LuaDLL.luaL_checknumber(L, 6);
			System.String arg5 = ToLua.CheckString(L, 7);
			System.String arg6 = ToLua.CheckString(L, 8);
			System.Int32 arg7 = (System.Int32)LuaDLL.luaL_checknumber(L, 9);
			System.String arg8 = ToLua.CheckString(L, 10);
			obj.LoginChatServer(arg0,arg1,arg2,arg3,arg4,arg5,arg6,arg7,arg8);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes only the object and returns nothing, like most of the chat UI bindings below.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowChatDanmuUI(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 1);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			obj.ShowChatDanmuUI();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CloseChatDanmuUI(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 1);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			obj.CloseChatDanmuUI();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// One string argument in slot 2; no return value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowChatUI(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 2);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.ShowChatUI(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Four stack values: the object plus three strings.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowTempChatUI(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 4);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.String arg0 = ToLua.CheckString(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			System.String arg2 = ToLua.CheckString(L, 4);
			obj.ShowTempChatUI(arg0,arg1,arg2);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int HideTempChatUI(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 1);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			obj.HideTempChatUI();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// One string argument in slot 2; no return value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowChatChannelUI(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 2);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.ShowChatChannelUI(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int HideChatUI(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 1);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			obj.HideChatUI();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Same shape as HideChatUI: only the object on the stack.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int HideChatUIKeepCache(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 1);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			obj.HideChatUIKeepCache();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Four stack values: the object plus three strings, forwarded in slot order.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int JoinChatChannel(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 4);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.String arg0 = ToLua.CheckString(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			System.String arg2 = ToLua.CheckString(L, 4);
			obj.JoinChatChannel(arg0,arg1,arg2);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// One string argument; no return value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int QuitChatChannel(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 2);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.QuitChatChannel(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Two strings in slots 2 and 3, forwarded in that order.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RenameChatChannel(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 3);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.String arg0 = ToLua.CheckString(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			obj.RenameChatChannel(arg0,arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Nine stack values: the object, seven strings in slots 2 to 8, and a boolean in slot 9. This
	/// is one of the few bindings that returns something, a single Lua string.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SendChatClickBtn(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 9);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.String arg0 = ToLua.CheckString(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			System.String arg2 = ToLua.CheckString(L, 4);
			System.String arg3 = ToLua.CheckString(L, 5);
			System.String arg4 = ToLua.CheckString(L, 6);
			System.String arg5 = ToLua.CheckString(L, 7);
			System.String arg6 = ToLua.CheckString(L, 8);
			System.Boolean arg7 = LuaDLL.luaL_checkboolean(L, 9);
			System.String o = obj.SendChatClickBtn(arg0,arg1,arg2,arg3,arg4,arg5,arg6,arg7);
			// Pushes the string result of the FNSdk call so Lua receives it as the return value.
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The boolean sits in the middle, in slot 3, between two strings. Swapping argument order in
	/// Lua makes the boolean check on slot 3 fail.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int EnableChatClickBtn(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 4);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.String arg0 = ToLua.CheckString(L, 2);
			System.Boolean arg1 = LuaDLL.luaL_checkboolean(L, 3);
			System.String arg2 = ToLua.CheckString(L, 4);
			obj.EnableChatClickBtn(arg0,arg1,arg2);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// One string argument; no return value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int StartPrivateChat(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 2);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.StartPrivateChat(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes only the object; the hide counterpart below has the same shape.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowSocialMainPage(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 1);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			obj.ShowSocialMainPage();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int HideSocialMainPage(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 1);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			obj.HideSocialMainPage();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// One string argument; no return value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowMainPage(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 2);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.ShowMainPage(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int HideMainPage(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 1);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			obj.HideMainPage();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// One string argument; no return value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowRelationPage(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 2);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.ShowRelationPage(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Seven stack values: strings in slots 2, 3, 5 and 7, and numbers in slots 4 and 6, each
	/// number truncated to Int32.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int UpdateSocialInfo(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 7);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.String arg0 = ToLua.CheckString(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			System.Int32 arg2 = (System.Int32)LuaDLL.luaL_checknumber(L, 4);
			System.String arg3 = ToLua.CheckString(L, 5);
			System.Int32 arg4 = (System.Int32)LuaDLL.luaL_checknumber(L, 6);
			System.String arg5 = ToLua.CheckString(L, 7);
			obj.UpdateSocialInfo(arg0,arg1,arg2,arg3,arg4,arg5);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Two strings in slots 2 and 3; no return value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ChangeSocialRelationship(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 3);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.String arg0 = ToLua.CheckString(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			obj.ChangeSocialRelationship(arg0,arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Two strings; no return value, so any completion must reach Lua by some other route.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int UploadSocialPhoto(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 3);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.String arg0 = ToLua.CheckString(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			obj.UploadSocialPhoto(arg0,arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Two strings; same shape as UploadSocialPhoto.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int DownloadSocialPhoto(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 3);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.String arg0 = ToLua.CheckString(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			obj.DownloadSocialPhoto(arg0,arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// One string; nothing is returned directly.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetSocialAlbum(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 2);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.GetSocialAlbum(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// One string; no return value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetRandomName(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 2);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.SetRandomName(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Here the number comes first: slot 2 is truncated to Int32 and slot 3 must be a string.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetSocialRelationship(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 3);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.Int32 arg0 = (System.Int32)LuaDLL.luaL_checknumber(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			obj.GetSocialRelationship(arg0,arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// One string; nothing is returned directly.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetUserIsBlackList(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 2);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.GetUserIsBlackList(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Two strings; nothing is returned directly.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetFetchRankList(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 3);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.String arg0 = ToLua.CheckString(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			obj.GetFetchRankList(arg0,arg1);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Takes only the object and returns nothing.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int UnregisterLocationListener(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 1);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			obj.UnregisterLocationListener();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Seven stack values: strings in slots 2, 4 and 7, and numbers in slots 3, 5 and 6, each
	/// truncated to Int32.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetShareConfig(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 7);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.String arg0 = ToLua.CheckString(L, 2);
			System.Int32 arg1 = (System.Int32)LuaDLL.luaL_checknumber(L, 3);
			System.String arg2 = ToLua.CheckString(L, 4);
			System.Int32 arg3 = (System.Int32)LuaDLL.luaL_checknumber(L, 5);
			System.Int32 arg4 = (System.Int32)LuaDLL.luaL_checknumber(L, 6);
			System.String arg5 = ToLua.CheckString(L, 7);
			obj.GetShareConfig(arg0,arg1,arg2,arg3,arg4,arg5);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Seven stack values: four strings in slots 2 to 5, a number in slot 6 truncated to Int32, and
	/// a string in slot 7.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CombineSharePic(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 7);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.String arg0 = ToLua.CheckString(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			System.String arg2 = ToLua.CheckString(L, 4);
			System.String arg3 = ToLua.CheckString(L, 5);
			System.Int32 arg4 = (System.Int32)LuaDLL.luaL_checknumber(L, 6);
			System.String arg5 = ToLua.CheckString(L, 7);
			obj.CombineSharePic(arg0,arg1,arg2,arg3,arg4,arg5);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Same argument layout and checks as CombineSharePic, forwarded to the second FNSdk variant.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CombineSharePic2(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 7);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.String arg0 = ToLua.CheckString(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			System.String arg2 = ToLua.CheckString(L, 4);
			System.String arg3 = ToLua.CheckString(L, 5);
			System.Int32 arg4 = (System.Int32)LuaDLL.luaL_checknumber(L, 6);
			System.String arg5 = ToLua.CheckString(L, 7);
			obj.CombineSharePic2(arg0,arg1,arg2,arg3,arg4,arg5);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Returns the list through PushObject, so Lua receives the C# List object itself and not a Lua
	/// table copy of its strings.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetShareSupportList(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 1);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.Collections.Generic.List<System.String> o = obj.GetShareSupportList();
			ToLua.PushObject(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Ten stack values: numbers in slots 5 and 7 (truncated to Int32) and strings in every other
	/// slot from 2 to 10.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SharePhotoToSupportList(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 10);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.String arg0 = ToLua.CheckString(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			System.String arg2 = ToLua.CheckString(L, 4);
			System.Int32 arg3 = (System.Int32)LuaDLL.luaL_checknumber(L, 5);
			System.String arg4 = ToLua.CheckString(L, 6);
			System.Int32 arg5 = (System.Int32)LuaDLL.luaL_checknumber(L, 7);
			System.String arg6 = ToLua.CheckString(L, 8);
			System.String arg7 = ToLua.CheckString(L, 9);
			System.String arg8 = ToLua.CheckString(L, 10);
			obj.SharePhotoToSupportList(arg0,arg1,arg2,arg3,arg4,arg5,arg6,arg7,arg8);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// The longest binding: thirteen stack values, the object plus twelve arguments. Slots 6, 10,
	/// 12 and 13 are numbers truncated to Int32, and all other slots from 2 to 11 must be strings.
	/// Any wrong type or count raises a Lua error before the FNSdk method is reached.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Pay(IntPtr L)
	{
		try
		{		
			ToLua.CheckArgsCount(L, 13);
			FNSdk obj = (FNSdk)ToLua.CheckObject(L, 1, typeof(FNSdk));
			System.String arg0 = ToLua.CheckString(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			System.String arg2 = ToLua.CheckString(L, 4);
			System.String arg3 = ToLua.CheckString(L, 5);
			System.Int32 arg4 = (System.Int32)LuaDLL.luaL_checknumber(L, 6);
			System.String arg5 = ToLua.CheckString(L, 7);
			System.String arg6 = ToLua.CheckString(L, 8);
			System.String arg7 = ToLua.CheckString(L, 9);
			System.Int32 arg8 = (System.Int32)LuaDLL.luaL_checknumber(L, 10);
			System.String arg9 = ToLua.CheckString(L, 11);
			System.Int32 arg10 = (System.Int32)LuaDLL.luaL_checknumber(L, 12);
			System.Int32 arg11 = (System.Int32)LuaDLL.luaL_checknumber(L, 13);
			obj.Pay(arg0,arg1,arg2,arg3,arg4,arg5,arg6,arg7,arg8,arg9,arg10,arg11);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Getter bound by RegVar, invoked when Lua reads obj.currShareType. Slot 1 holds the indexed
	/// object.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_currShareType(IntPtr L)
	{
		// Declared outside the try so the catch can tell a nil receiver apart from other failures.
		object o = null;
		try
		{
			// ToObject does no type check, unlike CheckObject in the method callbacks. A nil
			// receiver leaves o null, and the cast on the next line then turns it into a null
			// reference.
			o = ToLua.ToObject(L, 1);
			FNSdk obj = (FNSdk)o;
			System.Int32 ret = obj.currShareType;
			// Pushes the Int32 field as a Lua integer.
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			// When o is null the error reads as an index on nil, which points at the script.
			// Otherwise, for example an object of another type failing the cast, the exception's
			// own message is used.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index currShareType on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Static property getter: it reads nothing from the stack and pushes whatever FNSdk.Instance
	/// returns.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		try
		{
			ToLua.PushObject(L, FNSdk.Instance);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
	
	/// <summary>
	/// Setter for currShareType, invoked by obj.currShareType = v. Slot 1 is the object and slot 2
	/// the new value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_currShareType(IntPtr L)
	{
		object o = null;		
		try
		{
			o = ToLua.ToObject(L, 1);
            FNSdk obj = (FNSdk)o;
			// The value is a Lua number truncated to Int32, so assigning 3.8 stores 3; a
			// non-number raises a Lua error.
			System.Int32 arg0 = (System.Int32)LuaDLL.luaL_checknumber(L, 2);
			obj.currShareType = arg0;
            return 0;
		}
		catch(Exception e)
		{
			// Uses the same error text rule as the getter, so a nil receiver is reported as an
			// index on nil.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index currShareType on a nil value" : e.Message);
		}
	}
}
