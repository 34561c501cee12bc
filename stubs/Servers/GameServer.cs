// Stand-in for the game server: a TCP server on 127.0.0.1 that reads the client's framed messages and answers them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Engine;
using Game;

namespace Servers
{
    /// <summary>
    /// Frames as the client's NetSocket: a 2-byte little-endian length that counts itself, at most 2048.
    /// A frame whose id (ReceiveSerialBuf.beginMsg) is 1 is the heartbeat and is echoed. Id 0 is an m_* message
    /// (its m_hdr.seq, always 0, stands where the id is): it is read with the client's class for its module/method
    /// and handed to the handler registered for its name with On; handlers run one at a time and answer through
    /// the session. A message no handler takes is logged and dropped.
    /// </summary>
    public class GameServer
    {
        private readonly Dictionary<string, Type> m_types = new Dictionary<string, Type>();
        private readonly Dictionary<string, Action<m_hdr, GameSession>> m_handlers = new Dictionary<string, Action<m_hdr, GameSession>>();
        private readonly List<GameSession> m_sessions = new List<GameSession>();
        private TcpListener m_listener;

        public GameServer(int port)
        {
            Port = port;
        }

        /// <summary>The port listened on; 0 before Start picks a free one.</summary>
        public int Port { get; private set; }

        /// <summary>Handles the requests of class T, by its name (e.g. "m_system_auth_tos"); a later call replaces the handler.</summary>
        public void On<T>(Action<T, GameSession> handler) where T : m_hdr, new()
        {
            T probe = new T();
            m_types[probe.module + "." + probe.method] = typeof(T);
            m_handlers[probe.getName()] = (msg, session) => handler((T)msg, session);
        }

        public void Start()
        {
            m_listener = new TcpListener(IPAddress.Loopback, Port);
            m_listener.Start();
            Port = ((IPEndPoint)m_listener.LocalEndpoint).Port;
            Task.Run(Accept);
        }

        /// <summary>Stops listening and drops every connection.</summary>
        public void Stop()
        {
            m_listener?.Stop();
            lock (m_sessions)
            {
                m_sessions.ForEach(s => s.Close());
            }
        }

        private async Task Accept()
        {
            while (true)
            {
                Socket socket;
                try
                {
                    socket = await m_listener.AcceptSocketAsync();
                }
                catch (Exception)
                {
                    return;
                }
                GameSession session = new GameSession(socket);
                lock (m_sessions)
                {
                    m_sessions.Add(session);
                }
                _ = Task.Run(() => Serve(session));
            }
        }

        private void Serve(GameSession session)
        {
            byte[] buf = new byte[2048];
            try
            {
                using (NetworkStream stream = new NetworkStream(session.Socket))
                {
                    while (true)
                    {
                        stream.ReadExactly(buf, 0, 2);
                        int size = buf[0] | (buf[1] << 8);
                        if (size <= 2 || size > buf.Length)
                        {
                            throw new InvalidDataException("invalid packet size " + size);
                        }
                        stream.ReadExactly(buf, 2, size - 2);
                        Handle(session, buf, size);
                    }
                }
            }
            catch (Exception e)
            {
                // A closed connection ends the loop quietly; a bad frame or a failing handler is logged.
                if (!(e is IOException || e is ObjectDisposedException))
                {
                    Console.WriteLine("game: " + e);
                }
            }
            lock (m_sessions)
            {
                m_sessions.Remove(session);
            }
            session.Close();
        }

        private void Handle(GameSession session, byte[] buf, int size)
        {
            ReceiveSerialBuf frame = new ReceiveSerialBuf();
            frame.CreateFromSocketBuff(buf, size);
            if (frame.beginMsg() == 1u)
            {
                SendSerialBuf beat = new SendSerialBuf();
                beat.beginMsg(1u);
                session.Write(beat);
                return;
            }
            ByteArray bytes = new ByteArray(size);
            bytes.CreateFromSocketBuff(buf, size);
            m_hdr hdr = new m_hdr();
            hdr.read(bytes);
            if (!m_types.TryGetValue(hdr.module + "." + hdr.method, out Type type))
            {
                Console.WriteLine("game: no handler for module " + hdr.module + " method " + hdr.method);
                return;
            }
            m_hdr msg = (m_hdr)Activator.CreateInstance(type);
            bytes.Postion = 0;
            msg.read(bytes);
            Console.WriteLine("game <- " + msg.getName());
            lock (m_handlers)
            {
                m_handlers[msg.getName()](msg, session);
            }
        }
    }

    /// <summary>One client connection: what auth and login set, and the way to answer.</summary>
    public class GameSession
    {
        /// <summary>The account, once auth has passed; the role, once login has.</summary>
        public string Account;
        public uint RoleId;

        internal GameSession(Socket socket)
        {
            Socket = socket;
        }

        internal Socket Socket { get; }

        /// <summary>Sends an m_* message to this client, framed with the client's classes.</summary>
        public void Send(m_hdr msg)
        {
            ByteArray bytes = new ByteArray();
            msg.write(bytes);
            SendSerialBuf buf = new SendSerialBuf();
            buf.setMsg(bytes);
            Write(buf);
            Console.WriteLine("game -> " + msg.getName());
        }

        /// <summary>Drops the connection (the client sees it closed).</summary>
        public void Close()
        {
            Socket.Close();
        }

        /// <summary>A send to a dropped client closes the session instead of failing the handler.</summary>
        internal void Write(SendSerialBuf buf)
        {
            buf.endMsg();
            try
            {
                lock (Socket)
                {
                    Socket.Send(buf.getBuf(), 0, buf.getBufSize(), SocketFlags.None);
                }
            }
            catch (Exception)
            {
                Close();
            }
        }
    }
}
