/*
 * Owns the one client socket connection. It connects, reports connection state through dispatched
 * events, sends pooled SendSerialBuf packets, and on each tick sends heartbeats and drains
 * received packets. Every received packet goes to the Lua callbacks registered under "S2C".
 * Packets whose message index is 0 are also decoded into Game.m_hdr subclasses, looked up by
 * "module.method", and dispatched by message name to C# listeners. Connection results come from a
 * socket callback and are moved to the Unity main thread before events fire, and the manager ticks
 * only while a connection is up.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using LuaInterface;

namespace Engine
{
    /// <summary>
    /// 网络协议和服务器心跳维护管理器
    /// </summary>
    public class NetSocketManager : EventDispatcher , ITick
    {
        public static bool OPEN_RPC_DETAIL_LOG = false;

        Dictionary<string, System.Type> p_types = new Dictionary<string, System.Type>();

        private Dictionary<string, int> m_mustMatchTosMgs = new Dictionary<string, int>();

        private Dictionary<string, Game.m_hdr> matchSendMessages = new Dictionary<string, Game.m_hdr>();

        public static string CONNECTED = "connected";
        public static string CONNECTED_FAIL = "connectedFail";
        public static string DISCONNECTED = "disconnected";
        /// <summary>
        /// Interval in seconds; the static can be changed at runtime.
        /// </summary>
        public static float HEART_BEAT_INTEVAL = 60f;

        private NetSocket mNetSocket;
        private double mHeartBeatTimer = 0f;
        private bool connected = false;
        private int handleCount = 0;
        public bool allowSendHeartMessage = false;
        private string ip;
        private int port;
        /// <summary>
        /// lastHeartBeatDelay is the real-time seconds between the latest heartbeat send and the
        /// latest index-1 reply.
        /// </summary>
        private float lastSendHeartBeatTime;
        public float lastHeartBeatDelay;

        // key socketMessage value func
        private Dictionary<string, List<LuaFunction>> m_dictMsgCallBack = new Dictionary<string, List<LuaFunction>>();

        /// <summary>
        /// client缓存消息
        /// </summary>
        private List<SendSerialBuf> m_cacheMsgs = new List<SendSerialBuf>();

        public List<SendSerialBuf> cacheMsgs
        {
            get { return m_cacheMsgs; }
        }

        public NetSocket CurrentSocket
        {
            get { return mNetSocket; }
        }

        /// <summary>
        /// Builds the "module.method" to type map by creating one instance of each m_hdr_toc
        /// subclass in that assembly and reading the fields it sets. Each subclass needs a
        /// parameterless constructor, and a later type with the same key overwrites an earlier one.
        /// </summary>
        private NetSocketManager()
        {
            mNetSocket = new NetSocket();
            mHeartBeatTimer = 0f;
            // 收到的 m_*_toc 按 m_hdr 的 module/method 找到消息类
            foreach (Type t in typeof(Game.m_hdr_toc).Assembly.GetTypes())
            {
                if (t.IsSubclassOf(typeof(Game.m_hdr_toc)))
                {
                    Game.m_hdr msg = (Game.m_hdr)Activator.CreateInstance(t);
                    p_types[msg.module + "." + msg.method] = t;
                }
            }
        }

        /// <summary>
        /// Replaces every "_toc" in the string, not only a suffix; ReplaceClient does the reverse.
        /// </summary>
        public string Convert(string msg)
        {
            return msg.Replace("_toc", "_tos");
        }

        public string ReplaceClient(string msg)
        {
            return msg.Replace("_tos", "_toc");
        }

        #region Singleton
        private static NetSocketManager mInstance = null;

        /// <summary>
        /// Created on first access; Instance and getInstance return the same object.
        /// </summary>
        public static NetSocketManager Instance
        {
            get
            {
                if(mInstance == null)
                {
                    mInstance = new NetSocketManager();                    
                }
                return mInstance;
            }
        }

        public static NetSocketManager getInstance()
        {
            if(mInstance == null)
            {
                mInstance = new NetSocketManager();
            }
            return mInstance;
        }
        #endregion

        /// <summary>
        /// 监听socket
        /// <parame name="type"> socket 类型 Scene Battle</parame> 
        /// <parame name="callBack"> 回调方法</parame> 
        /// </summary>
        public void AddSocketListener(string type, LuaFunction callBack)
        {
            // Duplicates are not filtered, so a callback added twice runs twice per packet.
            if (!m_dictMsgCallBack.ContainsKey(type))
            {
                m_dictMsgCallBack[type] = new List<LuaFunction>();
            }

            List<LuaFunction> tmp = m_dictMsgCallBack[type];
            tmp.Add(callBack);
        }

        /// <summary>
        /// 取消监听socket
        /// <parame name="type"> socket 类型 Scene Battle</parame> 
        /// <parame name="callBack"> 回调方法</parame> 
        /// </summary>
        public void RemoveSocketListener(string type, LuaFunction callBack)
        {
            // Removes one occurrence of the callback and drops the key once its list is empty.
            if (!m_dictMsgCallBack.ContainsKey(type))
            {
                return;
            }
            List<LuaFunction> tmp = m_dictMsgCallBack[type];
            tmp.Remove(callBack);
            if (tmp.Count == 0)
            {
                m_dictMsgCallBack.Remove(type);
            }
        }

        public void ConnectSocket(string ip, int port, uint timeOut)
        {
            // ip and port are kept for the failure log. Clearing allowSendHeartMessage holds
            // heartbeats back until it is set again.
            this.ip = ip;
            this.port = port;

            connected = false;
            allowSendHeartMessage = false;
            BeginConnectSocket(ip, port, timeOut);
        }

        public void BeginConnectSocket(string ip, int port, uint timeOut)
        {
            // The callback is assigned on every connect, so this manager receives each result.
            mNetSocket.connectedCall = ConnectedCall;
            mNetSocket.BeginConnect(ip, port, timeOut);
        }

        /// <summary>
        /// With syncCall true (the default), the handling is queued through Loom to the main
        /// thread, because it dispatches events and changes TickManager. With false it runs at once
        /// on the calling thread.
        /// </summary>
        private void ConnectedCall(bool succ, bool syncCall = true)
        {
            connected = succ;
            Debug.Log("ConnectedCall "+succ);
            if (syncCall)
            {
                Loom.QueueOnMainThread(RunOnMainThread);
            }
            else
            {
                RunOnMainThread();
            }
        }

        /// <summary>
        /// On success it dispatches CONNECTED and starts ticking; on failure it logs the endpoint,
        /// dispatches CONNECTED_FAIL and stops ticking.
        /// </summary>
        protected void RunOnMainThread()
        {
            if (connected)
            {
                Debug.Log("Socket连接成功！");
                Dispatch(CONNECTED);

                TickManager.Instance.AddTick(this);
            }
            else
            {
                ("Socket无法成功连接！请确认IP和端口是否正确ip=" + ip + " port=" + port).LogError();
                Dispatch(CONNECTED_FAIL);
                TickManager.Instance.RemoveTick(this);
            }
        }

        public void Disconnect()
        {
            mNetSocket.DisConnect();
        }

        /// <summary>
        /// 发送消息
        /// </summary>
        /// <param name="msg"></param>
        public void SendMessage(SendSerialBuf msg)
        {
            bool result = mNetSocket.Send(msg);
            if (result == false)
            {
            }
        }

        /// <summary>
        /// 发送 m_* 消息：它写进 ByteArray 的内容就是整包，m_hdr.len 即包头。
        /// </summary>
        public void SendMessage(Game.m_hdr msg)
        {
            // Serializes into a fresh ByteArray and copies it into a pooled buffer through setMsg,
            // without beginMsg or endMsg.
            ByteArray bytes = new ByteArray();
            msg.write(bytes);
            SendSerialBuf buf = SendSerialBuf.GetOne();
            buf.setMsg(bytes);
            SendMessage(buf);
        }

        /// <summary>
        /// 按消息名建一条 m_* 消息，如 "m_system_auth_tos"（Lua 发请求用）。
        /// </summary>
        public Game.m_hdr CreateMessage(string name)
        {
            // With throwOnError true, Type.GetType throws when "Game." + name is not found.
            // Without an assembly name it searches only the calling assembly and mscorlib.
            return (Game.m_hdr)Activator.CreateInstance(Type.GetType("Game." + name, true));
        }

        /// <summary>
        /// 收到的 m_* 包解成它的消息类。m_* 包的 m_hdr.seq 为 0，在 msgIdx 的位置读出 0（心跳等为 1 起）；
        /// 其他包或不认识的 module/method 返回 null。
        /// </summary>
        public Game.m_hdr ReadMessage(ReceiveSerialBuf buf)
        {
            // Only index 0 is decoded; heartbeat replies and other indexed packets return null
            // here.
            if (buf.beginMsg() != 0u)
            {
                return null;
            }
            // The whole packet, header included, is copied so m_hdr can parse it from offset 0.
            ByteArray bytes = new ByteArray(buf.getBufSize());
            bytes.CreateFromSocketBuff(buf.getBuf(), buf.getBufSize());
            Game.m_hdr hdr = new Game.m_hdr();
            // Reading only the base header first yields module and method for the lookup, in the
            // same key form the constructor built.
            hdr.read(bytes);
            Type type;
            if (!p_types.TryGetValue(hdr.module + "." + hdr.method, out type))
            {
                return null;
            }
            Game.m_hdr message = (Game.m_hdr)Activator.CreateInstance(type);
            // Rewinds so the concrete class reads the full packet, including its header fields.
            bytes.Postion = 0;
            message.read(bytes);
            return message;
        }


        private void AddCacheMessage(SendSerialBuf msg)
        {
            m_cacheMsgs.Add(msg);
        }

        /// <summary>
        /// 追加消息类型等进content
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="content"></param>
        private void TraceMessageDetail(object msg, ref string content)
        {
        }

        public bool IsConnected()
        {
            return mNetSocket.IsConnected();
        }

        /// <summary>
        /// 每帧执行
        /// </summary>
       public void OnTick(float dt)
        {
            if (IsConnected())
            {
                // 登录完成后（allowSendHeartMessage）每 HEART_BEAT_INTEVAL 秒发一次心跳
                if (allowSendHeartMessage && (mHeartBeatTimer += dt) >= HEART_BEAT_INTEVAL)
                {
                    // The timer grows only while allowSendHeartMessage is true, because && skips
                    // the addition otherwise; it restarts from zero after each send.
                    mHeartBeatTimer = 0;
                    SendHeartBeat();
                }
            }
            else
            {
                // connected is true only after a successful connect, so losing the socket
                // dispatches DISCONNECTED and stops ticking just once. The timer reset makes the
                // next connection count its heartbeat interval from zero.
                if (connected)
                {
                    connected = false;
                    TickManager.Instance.RemoveTick(this);
                    "Socket已经断开连接".LogError();
                    Dispatch(DISCONNECTED);
                }
                mHeartBeatTimer = 0;
            }

            if (mNetSocket.MessageCount > 0)
            {
                // Handles about half the queued packets per tick, at least one, to spread the work
                // over frames. With 7 queued it handles 3; with 1 queued the clamp lifts 0 to 1.
                handleCount = mNetSocket.MessageCount / 2;
                handleCount = Mathf.Clamp(handleCount, 1, mNetSocket.MessageCount);
                while (handleCount > 0)
                {
                    ReceiveSerialBuf message = mNetSocket.RecvMessage();
                    handleCount--;
                    DecodeByteArray(message);

                    if (message != null)
                    {
                        // Each packet returns to the pool after its callbacks run, so Lua
                        // callbacks must not keep the buffer past the call.
                        ObjectPool.DisposeObject(message);
                    }
                }
            }
        }

        //处理所有接收的消息
        public void DecodeAllMsgs()
        {
            Debug.Log("mNetSocket.MessageCount:" + mNetSocket.MessageCount);
            // Unlike OnTick, drains the whole queue in one call whatever the connection state.
            while (mNetSocket.MessageCount > 0)
            {
                ReceiveSerialBuf message = mNetSocket.RecvMessage();
                DecodeByteArray(message);

                if (message != null)
                {
                    ObjectPool.DisposeObject(message);
                }
            }
        }

        /// <summary>
        /// 字节数组解释成对象
        /// </summary>
        /// <param name="byteArray"></param>
        private void DecodeByteArray(ReceiveSerialBuf byteArray)
        {
            if (byteArray != null)
            {
                string luaMessageName = "S2C";
                bool hasCallBack = false;

                //判断是心跳消息
                uint msgIdx = byteArray.beginMsg();
                // Index 1 marks a heartbeat reply; the delay is measured in real-time seconds from
                // the last SendHeartBeat.
                if (msgIdx == 1u)
                {
                    lastHeartBeatDelay = Time.realtimeSinceStartup - lastSendHeartBeatTime;
                }

                // m_* 消息解成消息类交给 C# 控制器；Lua 的 S2C 监听照样收到原包
                Game.m_hdr message = ReadMessage(byteArray);
                // ReadMessage calls beginMsg again, which works because beginMsg always restarts
                // at offset 2.
                if (message != null)
                {
                    SendClient(message);
                }

                if (m_dictMsgCallBack.ContainsKey(luaMessageName))
                {
                    {
                        hasCallBack = true;
                        // The list is copied first so a callback can add or remove S2C listeners
                        // without disturbing this loop.
                        List<LuaFunction> tmp = new List<LuaFunction>(m_dictMsgCallBack[luaMessageName]);
                        int maxIndex = tmp.Count;
                        for (int i = 0; i < maxIndex; i++)
                        {
                            LuaFunction func = tmp[i];
                            func.Call(new object[] { byteArray });
                        }
                    }
                }

                // Any packet is logged when no S2C listener exists, even one already dispatched to
                // C# listeners.
                if (!hasCallBack)
                {
                    ("服务器消息返回，客户端没有监听,协议名称：" + luaMessageName).LogError();
                }
            }
        }

        /// <summary>
        /// 真正向客户端发送
        /// </summary>
        /// <param name="message"></param>
        public void SendClient(Game.m_hdr message)
        {
            // Dispatches only when a listener exists for the message's name; otherwise the message
            // is dropped without a log.
            if (HasEventListener(message.getName()))
            {
                Dispatch(message.getName(), message);
            }
        }

        #region 心跳
        public void SendHeartBeat()
        {
            // Sends a packet holding only message index 1, and records the send time that
            // DecodeByteArray uses for lastHeartBeatDelay.
            SendSerialBuf msg = ObjectPool.GetResetObject<SendSerialBuf>();
            msg.beginMsg(1u);
            SendMessage(msg);
            lastSendHeartBeatTime = Time.realtimeSinceStartup;
        }
        #endregion
    }
}
