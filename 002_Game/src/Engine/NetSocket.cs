/*
 * Keeps one TCP connection at a time. BeginConnect drops any previous socket and connects on the
 * thread pool. Connect records the result only if its socket is still current, then starts
 * Receive, which cuts the stream into length-prefixed packets queued for the main thread. m_socket
 * marks the live connection, so results from a replaced or disconnected socket are thrown away.
 * m_messages is the lock for that check, for m_connected and for the queue. Send writes on the
 * caller's thread.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

namespace Engine
{
    /// <summary>
    /// 与游戏服务器的 TCP 连接。每个包以 2 字节小端长度开头，长度含这 2 字节，最大 2048（同 SendSerialBuf/ReceiveSerialBuf）。
    /// 连接和接收在线程池上异步进行：连接结果经 connectedCall(succ, true) 报告（true 表示不在主线程，由调用方转回主线程），
    /// 收到的包切分/拼接成完整包后排队，主线程用 MessageCount/RecvMessage 取走；连接断开后 IsConnected 为 false。
    /// </summary>
    public class NetSocket
    {
        /// <summary>
        /// The length counts these 2 bytes too, so a size of 2 or less is rejected and the smallest
        /// accepted packet is 3 bytes.
        /// </summary>
        private const int HEAD_SIZE = 2;
        private const int MAX_PACKET = 2048;

        /// <summary>
        /// Called from a pool thread as (succ, true), after Receive has started when succ is true.
        /// It is skipped when a newer connect or a disconnect made this attempt stale.
        /// </summary>
        public Action<bool, bool> connectedCall;

        /// <summary>
        /// volatile so Send and the pool threads see the latest socket without taking the lock.
        /// </summary>
        private volatile Socket m_socket;
        private volatile bool m_connected;
        // 收到的包；也用作连接状态的锁
        private readonly Queue<ReceiveSerialBuf> m_messages = new Queue<ReceiveSerialBuf>();

        public int MessageCount
        {
            get { lock (m_messages) { return m_messages.Count; } }
        }

        /// <summary>
        /// 在主线程调用。timeOut 为毫秒，0 表示不限时；之前的连接和未取走的包都丢弃。
        /// </summary>
        public void BeginConnect(string ip, int port, uint timeOut)
        {
            DisConnect();
            lock (m_messages)
            {
                m_messages.Clear();
            }
            Loom.Initialize();
            Socket socket = new Socket(SocketType.Stream, ProtocolType.Tcp) { NoDelay = true };
            // Set before the task starts, so Connect can compare its socket with m_socket to tell
            // whether it is still the current attempt.
            m_socket = socket;
            // 在线程池上开始，不带调用方的 SynchronizationContext，之后的接收也就都在线程池上
            Task.Run(() => Connect(socket, ip, port, timeOut == 0 ? Timeout.Infinite : (int)timeOut));
        }

        private async void Connect(Socket socket, string ip, int port, int timeOut)
        {
            bool succ = false;
            try
            {
                // An unlimited timeout arrives as Timeout.Infinite (-1), which
                // CancellationTokenSource treats as no timeout.
                using (CancellationTokenSource cts = new CancellationTokenSource(timeOut))
                {
                    await socket.ConnectAsync(ip, port, cts.Token);
                }
                succ = true;
            }
            catch (Exception e)
            {
                Debug.Log("NetSocket connect " + ip + ":" + port + " failed: " + e.Message);
            }

            // 等待期间又发起了新连接或已断开：这个结果作废
            bool current;
            lock (m_messages)
            {
                current = socket == m_socket;
                if (current)
                {
                    m_connected = succ;
                }
            }
            // A stale socket is closed and nothing is reported. A failed current socket is closed
            // but still reported as false.
            if (!current || !succ)
            {
                socket.Close();
                if (!current)
                {
                    return;
                }
            }
            if (succ)
            {
                // Receive runs until its first pending await before returning, so the receive is
                // already waiting when connectedCall fires.
                Receive(socket);
            }
            if (connectedCall != null)
            {
                connectedCall(succ, true);
            }
        }

        private async void Receive(Socket socket)
        {
            // Twice the maximum packet size. A leftover partial packet is at most 2047 bytes, so
            // the slice passed to ReceiveAsync is never empty.
            byte[] buf = new byte[MAX_PACKET * 2];
            int len = 0;
            try
            {
                while (true)
                {
                    int count = await socket.ReceiveAsync(buf.AsMemory(len), SocketFlags.None);
                    // Zero bytes means the peer has closed the connection.
                    if (count <= 0)
                    {
                        break;
                    }
                    len = SplitPackets(buf, len + count);
                }
            }
            catch (Exception e)
            {
                // Errors on a socket that is no longer current, such as one closed by DisConnect,
                // aren't logged.
                if (socket == m_socket)
                {
                    Debug.Log("NetSocket receive: " + e.Message);
                }
            }
            lock (m_messages)
            {
                // Only the current socket clears m_connected, so the state of a newer connection
                // is left alone.
                if (socket == m_socket)
                {
                    m_connected = false;
                }
            }
            socket.Close();
        }

        /// <summary>
        /// 把 buf 前 len 字节中的完整包入队，剩下的半包移到开头，返回其长度。长度不合法时抛异常（断开连接）。
        /// </summary>
        private int SplitPackets(byte[] buf, int len)
        {
            while (len >= HEAD_SIZE)
            {
                // Little-endian length read from the first two bytes. For example, 0x10 0x00 gives
                // a 16-byte packet, header included.
                int size = buf[0] | (buf[1] << 8);
                // The exception ends Receive's loop, which then clears m_connected and closes the
                // socket.
                if (size <= HEAD_SIZE || size > MAX_PACKET)
                {
                    throw new Exception("invalid packet size " + size);
                }
                if (len < size)
                {
                    break;
                }
                ReceiveSerialBuf msg = ObjectPool.GetResetObject<ReceiveSerialBuf>();
                msg.CreateFromSocketBuff(buf, size);
                lock (m_messages)
                {
                    m_messages.Enqueue(msg);
                }
                len -= size;
                // Moves the remainder to the front. For example, 20 bytes holding one 16-byte
                // packet leave 4 bytes at offset 0 for the next read to extend.
                Buffer.BlockCopy(buf, size, buf, 0, len);
            }
            return len;
        }

        /// <summary>写好包头后发出；未连接或发送失败时返回 false（失败会断开连接）。</summary>
        public bool Send(SendSerialBuf msg)
        {
            // The volatile field is read once, so a concurrent DisConnect can't null it between
            // the check and the send.
            Socket socket = m_socket;
            if (!m_connected || socket == null)
            {
                return false;
            }
            msg.endMsg();
            try
            {
                // A blocking send on the calling thread.
                socket.Send(msg.getBuf(), 0, msg.getBufSize(), SocketFlags.None);
                return true;
            }
            catch (Exception e)
            {
                Debug.Log("NetSocket send: " + e.Message);
                m_connected = false;
                socket.Close();
                return false;
            }
        }

        /// <summary>取出最早收到的包，没有时返回 null。</summary>
        public ReceiveSerialBuf RecvMessage()
        {
            lock (m_messages)
            {
                return m_messages.Count > 0 ? m_messages.Dequeue() : null;
            }
        }

        public bool IsConnected()
        {
            return m_connected;
        }

        public void DisConnect()
        {
            Socket socket;
            lock (m_messages)
            {
                // Clearing m_socket under the lock makes any pending Connect or Receive on the old
                // socket stale. The socket is closed after the lock is released.
                m_connected = false;
                socket = m_socket;
                m_socket = null;
            }
            if (socket != null)
            {
                socket.Close();
            }
        }
    }
}
