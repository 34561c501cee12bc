/*
 * Receives event callbacks as single string payloads and forwards each one to a Lua-side function
 * named by a dotted path such as ChatController.ChatLoginSuccess, called through
 * GameStarter.Instance.singleLuaManager.CallFunction. Chat events go to ChatController, social
 * events to SocialController and share events to ShareController, while SDK init goes to main.
 * Payloads that carry several values pack them as fields separated by the '\x01' control
 * character. The handlers split those fields by position, and list-style results are unpacked into
 * parallel List<string> arguments. OpenSDKPanel and CloseSDKPanel are the exceptions: they show
 * and hide the RapidBlurEffect panel instead of calling Lua. None of the methods read or write
 * shared state, so calls are independent of each other and of their order.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Except for the two panel methods, each public method forwards to the Lua function of the same
/// name. Renaming one side without the other breaks the link, because the target is only a string.
/// </summary>
public class ChatCallBack : MonoBehaviour
{
	private int _openCount = 0;

	/// <summary>
	/// This is the only handler routed to the main table rather than to a controller table; msg is
	/// passed through unchanged.
	/// </summary>
	public void FnSdkInitSuccess(string msg)
	{
		GameStarter.Instance.singleLuaManager.CallFunction("main.FnSdkInitSuccess", msg);
	}
	public void ChatLoginSuccess(string msg)
	{
		GameStarter.Instance.singleLuaManager.CallFunction("ChatController.ChatLoginSuccess", msg);
	}	
	public void ChatLoginFail(string msg)
	{
		GameStarter.Instance.singleLuaManager.CallFunction("ChatController.ChatLoginFail", msg);
	}
	public void ChatDisconnect(string msg)
	{
		GameStarter.Instance.singleLuaManager.CallFunction("ChatController.ChatDisconnect", msg);
	}
	public void ChatKick(string msg)
	{
		GameStarter.Instance.singleLuaManager.CallFunction("ChatController.ChatKick", msg);
	}
	public void ChatConnectSuccess(string msg)
	{
		GameStarter.Instance.singleLuaManager.CallFunction("ChatController.ChatConnectSuccess", msg);
	}
	public void ChatConnectFail(string msg)
	{
		GameStarter.Instance.singleLuaManager.CallFunction("ChatController.ChatConnectFail", msg);
	}
	public void ChatConnectBreak(string msg)
	{
		GameStarter.Instance.singleLuaManager.CallFunction("ChatController.ChatConnectBreak", msg);
	}

	public void ChatSendMsg(string msg)
	{
		// Expects four fields in the order channel type, message type, body, extension. For
		// example, "2\x01text\x01hello\x01" splits to ["2","text","hello",""], so an empty
		// trailing extension still yields four entries. Fewer than three separators makes the
		// index lookups throw before Lua is called. Fields past the fourth are ignored, and a body
		// containing '\x01' shifts every later field.
		string[] splArr = msg.Split('\x01');
		string channelType = splArr[0];
		string msgType = splArr[1];
        string msgBody = splArr[2];
		string ext = splArr[3];
		GameStarter.Instance.singleLuaManager.CallFunction("ChatController.ChatSendMsg",channelType,msgType,msgBody,ext);
	}

	/// <summary>
	/// Uses the same four-field layout and the same limits as ChatSendMsg; only the Lua target
	/// differs.
	/// </summary>
	public void ChatReceiveMsg(string msg)
	{
		string[] splArr = msg.Split('\x01');
		string channelType = splArr[0];
		string msgType = splArr[1];
        string msgBody = splArr[2];
		string ext = splArr[3];
		GameStarter.Instance.singleLuaManager.CallFunction("ChatController.ChatReceiveMsg",channelType,msgType,msgBody,ext);
	}

	/// <summary>
	/// Takes no payload, so the Lua function is called with no arguments; ChatHideUI below is its
	/// counterpart.
	/// </summary>
	public void ChatShowUI()
	{
		GameStarter.Instance.singleLuaManager.CallFunction("ChatController.ChatShowUI");
	}
	public void ChatHideUI()
	{
		GameStarter.Instance.singleLuaManager.CallFunction("ChatController.ChatHideUI");
	}
	public void ChatClickBack(string msg)
	{
		GameStarter.Instance.singleLuaManager.CallFunction("ChatController.ChatClickBack",msg);
	}

	public void ChatClickBackGame(string msg)
	{
		GameStarter.Instance.singleLuaManager.CallFunction("ChatController.ChatClickBackGame",msg);
	}

	/// <summary>
	/// Works on the blur effect directly instead of going through Lua. It is paired with
	/// CloseSDKPanel, which calls CloseBlurPanel on the same singleton.
	/// </summary>
	public void OpenSDKPanel()
	{
		RapidBlurEffect.Instance.CreatBlurPanel();
	}
	public void CloseSDKPanel()
	{
		RapidBlurEffect.Instance.CloseBlurPanel();
	}
	public void ChatClickAddFriend(string msg)
	{
		GameStarter.Instance.singleLuaManager.CallFunction("ChatController.ChatClickAddFriend",msg);
	}

	public void ChatClickChatListHead(string parm) 
	{
		// Two fields: the message value first, then the user name. A payload with no '\x01' throws
		// at splArr[1].
		string[] splArr = parm.Split('\x01');
		string msg = splArr[0];
		string username = splArr[1];
		GameStarter.Instance.singleLuaManager.CallFunction("ChatController.ChatClickChatListHead",msg,username);
	}

	public void ChatClickGroupInfoHead(string msg) 
	{
		GameStarter.Instance.singleLuaManager.CallFunction("ChatController.ChatClickGroupInfoHead",msg);
	}

	public void ChatClickJoinGuildHead(string msg) 
	{
		// Logs the raw payload to the Unity console before forwarding; it is the only chat handler
		// here that writes to Debug.Log.
		Debug.Log("ChatClickJoinGuildHead"+msg);
		GameStarter.Instance.singleLuaManager.CallFunction("ChatController.ChatClickJoinGuildHead",msg);
	}

	//新版发送语音
	public void ChatRecordVoiceStart(string msg) 
	{
		// Recording start and end arrive as two separate events, and each payload is passed
		// through without parsing.
		GameStarter.Instance.singleLuaManager.CallFunction("ChatController.ChatRecordVoiceStart",msg);
	}

	public void ChatRecordVoiceEnd(string msg) 
	{
		GameStarter.Instance.singleLuaManager.CallFunction("ChatController.ChatRecordVoiceEnd",msg);
	}

	//新版播放语音
	public void ChatPlayVoiceStart(string msg) 
	{
		GameStarter.Instance.singleLuaManager.CallFunction("ChatController.ChatPlayVoiceStart",msg);
	}

	public void ChatPlayVoiceEnd(string msg) 
	{
		GameStarter.Instance.singleLuaManager.CallFunction("ChatController.ChatPlayVoiceEnd",msg);
	}

	//点击个人信息按钮
	public void ChatClickUserInfoHead(string msg) 
	{
		GameStarter.Instance.singleLuaManager.CallFunction("ChatController.ChatClickUserInfoHead",msg);
	}

	//消息发送成功，返回消息ID
	public void ChatSendClickMsgSuccess(string msgId) 
	{
		GameStarter.Instance.singleLuaManager.CallFunction("ChatController.ChatSendClickMsgSuccess",msgId);
	}

	//消息发送失败
	public void ChatSendClickMsgFail(string msg) 
	{
		GameStarter.Instance.singleLuaManager.CallFunction("ChatController.ChatSendClickMsgFail",msg);
	}

	public void ChatClickMsg(string parm) 
	{
		// Four fields: sender UUID, message ID, index and extension. Each is written to the device
		// log through FNSdk before forwarding. idx is not converted and reaches Lua as a string.
		string[] splArr = parm.Split('\x01');
		string senderUuid = splArr[0];
		string msgId = splArr[1];
		string idx = splArr[2];
		string ext = splArr[3];
		FNSdk.Instance.LogToLogCat("senderUuid "+senderUuid);
		FNSdk.Instance.LogToLogCat("msgid "+msgId);
		FNSdk.Instance.LogToLogCat("idx "+idx);
		FNSdk.Instance.LogToLogCat("ext "+ext);
		GameStarter.Instance.singleLuaManager.CallFunction("ChatController.ChatClickMsg",senderUuid,msgId,idx,ext);
	}

	/// <summary>
	/// Social events go to SocialController instead of ChatController, and the payload is passed
	/// through unchanged.
	/// </summary>
	public void SocialFollow(string msg)
	{
		GameStarter.Instance.singleLuaManager.CallFunction("SocialController.SocialFollow",msg);
	}

	public void SocialClickUserHead(string msg)
	{
		GameStarter.Instance.singleLuaManager.CallFunction("SocialController.SocialClickUserHead",msg);
	}

	public void ChatJoinChannelSuccess(string channelType)
	{
		GameStarter.Instance.singleLuaManager.CallFunction("ChatController.ChatJoinChannelSuccess",channelType);
	}

	public void ChatJoinChannelFail(string channelType)
	{
		GameStarter.Instance.singleLuaManager.CallFunction("ChatController.ChatJoinChannelFail",channelType);
	}

	public void SocialChatTo(string parm)
	{
		// Two fields: user ID, then user name. SocialFindFriendPageClickShare below uses the same
		// layout.
		string[] splArr = parm.Split('\x01');
		string userId = splArr[0];
		string userName = splArr[1];
		GameStarter.Instance.singleLuaManager.CallFunction("SocialController.SocialChatTo",userId,userName);
	}

	public void SocialFindFriendPageClickShare(string parm)
	{
		string[] splArr = parm.Split('\x01');
		string userId = splArr[0];
		string userName = splArr[1];
		GameStarter.Instance.singleLuaManager.CallFunction("SocialController.SocialFindFriendPageClickShare", userId, userName);
	}

	public void SocialUploadPhotoSuccess(string url)
	{
		GameStarter.Instance.singleLuaManager.CallFunction("SocialController.SocialUploadPhotoSuccess", url);
	}

	public void SocialUploadPhotoFail(string msg)
	{
		GameStarter.Instance.singleLuaManager.CallFunction("SocialController.SocialUploadPhotoFail", msg);
	}

	public void SocialDownloadPhotoSuccess(string url)
	{
		GameStarter.Instance.singleLuaManager.CallFunction("SocialController.SocialDownloadPhotoSuccess",url);
	}

	public void SocialDownloadPhotoFail(string url)
	{
		GameStarter.Instance.singleLuaManager.CallFunction("SocialController.SocialDownloadPhotoFail", url);
	}

	public void SocialGetAlbumSuccess(string urls)
	{
		// Unlike the fixed-layout handlers, this one accepts any number of fields and drops empty
		// ones. For example, "a\x01\x01b\x01" yields ["a","b"]. The list object itself is handed
		// to CallFunction.
		string[] splArr = urls.Split('\x01');
		List<string> urlList = new List<string>();
		for (int i = 0; i < splArr.Length; i++)
		{
			if (!string.IsNullOrEmpty(splArr[i]))
			{
				urlList.Add(splArr[i]);
			}
		}
		GameStarter.Instance.singleLuaManager.CallFunction("SocialController.SocialGetAlbumSuccess",urlList);
	}

	public void SocialGetAlbumFail(string msg)
	{
		GameStarter.Instance.singleLuaManager.CallFunction("SocialController.SocialGetAlbumFail", msg);
	}

	public void SocialRandomName(string sex)
	{
		// The payload must parse as an int. int.Parse throws on anything else, and then no Lua
		// call is made.
		GameStarter.Instance.singleLuaManager.CallFunction("SocialController.SocialRandomName", int.Parse(sex));
	}

	public void SocialChangeNick(string msg)
	{
		// Three fields: user ID, nickname, avatar.
		string[] splArr = msg.Split('\x01');
		string userId = splArr[0];
		string nick = splArr[1];
		string avatar = splArr[2];
		GameStarter.Instance.singleLuaManager.CallFunction("SocialController.SocialChangeNick", userId, nick, avatar);
	}

	public void SocialChangeAvatar(string msg)
	{
		// Two fields: user ID, then avatar.
		string[] splArr = msg.Split('\x01');
		string userId = splArr[0];
		string avatar = splArr[1];
		GameStarter.Instance.singleLuaManager.CallFunction("SocialController.SocialChangeAvatar", userId, avatar);
	}

	public void SocialChangeRelationShipSuccess(string msg)
	{
		// Two fields: user ID and action. SocialChangeRelationShipFail below uses the same layout.
		string[] splArr = msg.Split('\x01');
		string userId = splArr [0];
		string action = splArr[1];
		GameStarter.Instance.singleLuaManager.CallFunction("SocialController.SocialChangeRelationShipSuccess", userId, action);
	}

	public void SocialChangeRelationShipFail(string msg)
	{
		string[] splArr = msg.Split('\x01');
		string userId = splArr[0];
		string action = splArr[1];
		GameStarter.Instance.singleLuaManager.CallFunction("SocialController.SocialChangeRelationShipFail", userId, action);
	}

	public void SocialRecordVoiceStart(string msg)
	{
		// The msg argument is ignored here and in the three voice handlers below, so Lua receives
		// no arguments.
		GameStarter.Instance.singleLuaManager.CallFunction("SocialController.SocialRecordVoiceStart");
	}
	public void SocialRecordVoiceEnd(string msg)
	{
		GameStarter.Instance.singleLuaManager.CallFunction("SocialController.SocialRecordVoiceEnd");
	}

	public void SocialPlayVoiceStart(string msg)
	{
		GameStarter.Instance.singleLuaManager.CallFunction("SocialController.SocialPlayVoiceStart");
	}
	public void SocialPlayVoiceEnd(string msg)
	{
		GameStarter.Instance.singleLuaManager.CallFunction("SocialController.SocialPlayVoiceEnd");
	}

	public void SocialGetLocationSuccess(string city)
	{
		GameStarter.Instance.singleLuaManager.CallFunction("SocialController.SocialGetLocationSuccess", city);
	}

	public void SocialGetRankListSuccess(string result)
	{
		// Layout is user ID, platform, then repeated records of eight fields each: uid, username,
		// avatar, level, server ID, role name, last login time, VIP.
		string[] splArr = result.Split('\x01');
		string userId = splArr[0];
		string platform = splArr[1];
		List<string> list_uid = new List<string>();
		List<string> list_username = new List<string>();
		List<string> list_avatar = new List<string>();
		List<string> list_level = new List<string>();
		List<string> list_serverId = new List<string>();
		List<string> list_roleName = new List<string>();
		List<string> list_LastLoginTime = new List<string>();
		List<string> list_Vip = new List<string>();
		
		// Integer division drops any incomplete trailing record. For example, 21 entries give
		// (21-2)/8 = 2 records, and the last three entries are ignored. Exactly two entries give
		// zero records and empty lists, while fewer than two make the header lookups throw first.
		int num = (splArr.Length - 2)/8;
		for (int i = 0; i < num; i++)
		{
			// Record i starts at i*8+2, just past the two header fields; for i = 1 that covers
			// entries 10 through 17.
			list_uid.Add(splArr[i*8+2]);
			list_username.Add(splArr[i*8+3]);
			list_avatar.Add(splArr[i*8+4]);
			list_level.Add(splArr[i*8+5]);
			list_serverId.Add(splArr[i*8+6]);
			list_roleName.Add(splArr[i*8+7]);
			list_LastLoginTime.Add(splArr[i*8+8]);
			list_Vip.Add(splArr[i*8+9]);
		}
		// The eight lists are parallel: index k in each one describes the same ranked user.
		GameStarter.Instance.singleLuaManager.CallFunction("SocialController.SocialGetRankListSuccess", userId, platform, list_uid, list_username, list_avatar, list_level, list_serverId, list_roleName, list_LastLoginTime, list_Vip);
	}

	public void SocialGetRankListFail(string result)
	{
		// Reads only the two header fields; anything after them is ignored.
		string[] splArr = result.Split('\x01');
		string userId = splArr[0];
		string platform = splArr[1];
		GameStarter.Instance.singleLuaManager.CallFunction("SocialController.SocialGetRankListFail", userId, platform);
	}

	/// <summary>
	/// Share events go to ShareController, and their payloads pass through unparsed.
	/// </summary>
	public void ShareGetConfigSuccess(string msg)
	{
		GameStarter.Instance.singleLuaManager.CallFunction("ShareController.ShareGetConfigSuccess", msg);
	}

	public void ShareGetConfigFail(string msg)
	{
		GameStarter.Instance.singleLuaManager.CallFunction("ShareController.ShareGetConfigFail", msg);
	}

	public void ShareCombinePicSuccess(string path)
	{
		GameStarter.Instance.singleLuaManager.CallFunction("ShareController.ShareCombinePicSuccess", path);
	}

	public void ShareCombinePicFail(string msg)
	{
		GameStarter.Instance.singleLuaManager.CallFunction("ShareController.ShareCombinePicFail", msg);
	}

	public void SocialGetRelationshipSuccess(string msg)
	{
		Debug.Log(msg);
		// The header is a state that must parse as an int (int.Parse throws otherwise) and a page
		// value kept as a string. It is followed by nine-field records: the eight used by the rank
		// list plus a relationship field.
		string[] splArr = msg.Split('\x01');
		int state = int.Parse(splArr[0]);
		string page = splArr[1];
		List<string> list_uid = new List<string>();
		List<string> list_username = new List<string>();
		List<string> list_avatar = new List<string>();
		List<string> list_level = new List<string>();
		List<string> list_serverId = new List<string>();
		List<string> list_roleName = new List<string>();
		List<string> list_LastLoginTime = new List<string>();
		List<string> list_Vip= new List<string>();
		List<string> list_relationship= new List<string>();
		// Applies the same trailing-record rule as the rank list, but with nine fields. For
		// example, 20 entries give (20-2)/9 = 2 records, at entries 2 to 10 and 11 to 19.
		int num = (splArr.Length - 2)/9;
		for (int i = 0; i < num; i++)
		{
			list_uid.Add(splArr[i*9+2]);
			list_username.Add(splArr[i*9+3]);
			list_avatar.Add(splArr[i*9+4]);
			list_level.Add(splArr[i*9+5]);
			// Only the server ID is trimmed of surrounding whitespace; the other fields are passed
			// exactly as received.
			list_serverId.Add(splArr[i*9+6].Trim());
			list_roleName.Add(splArr[i*9+7]);
			list_LastLoginTime.Add(splArr[i*9+8]);
			list_Vip.Add(splArr[i*9+9]);
			list_relationship.Add(splArr[i*9+10]);
		}
		GameStarter.Instance.singleLuaManager.CallFunction("SocialController.SocialGetRelationshipSuccess", state, page, list_uid, list_username, list_avatar, list_level, list_serverId, list_roleName, list_LastLoginTime, list_Vip, list_relationship);
	}

	public void SocialGetIsBlackListSuccess(string msg)
	{
		// Two fields: user ID and the blacklist flag, which stays a string.
		string[] splArr = msg.Split('\x01');
		string userId = splArr[0];
		string inblacklist = splArr[1];
		GameStarter.Instance.singleLuaManager.CallFunction("SocialController.SocialGetIsBlackListSuccess", userId, inblacklist);
	}

	public void ShareSuccess(string msg)
	{
		GameStarter.Instance.singleLuaManager.CallFunction("ShareController.ShareSuccess", msg);
	}

	public void ShareFail(string msg)
	{
		GameStarter.Instance.singleLuaManager.CallFunction("ShareController.ShareFail", msg);
	}

	public void ShareCancel(string msg)
	{
		GameStarter.Instance.singleLuaManager.CallFunction("ShareController.ShareCancel", msg);
	}
}
