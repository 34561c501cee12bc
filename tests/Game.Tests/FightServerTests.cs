/*
 * Runs a GameServer with the system, match and fight handlers on a loopback port and plays a whole
 * fight over a raw TCP socket, framing every message by hand. Send writes a message into a
 * ByteArray and wraps it in a SendSerialBuf frame. Receive reads a two-byte length, then the rest
 * of the frame, and checks the header's module and method against the expected class before
 * reading the body. The replies must be read in exactly the order the server sends them, because
 * each frame is read as the class the caller names, and a frame read out of order fails the header
 * check.
 */
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Engine;
using Game;
using Servers;
using Xunit;

public class FightServerTests
{
    // After a match on map 1 (the AI rival listed first; building 1 the player's with 30, building 2 the rival's
    // with 30, building 3 neutral with 10), a squad of 25 takes building 3 with 15 left (the occupy sync, then the
    // count); the 5 left at home cannot pay a level-up, the rival's building, played by this client, can; quitting
    // loses, and the role's copper, exp and cup follow the result.
    [Fact]
    public void TheStandInAnswersMoveStobLvupAndQuitFromTheFightState()
    {
        // Port 0 lets the system choose a free port; server.Port gives the real one for Connect.
        GameServer server = new GameServer(0);
        SystemHandlers.Register(server);
        MatchHandlers.Register(server);
        FightHandlers.Register(server);
        // MatchDelay is a static field, so this setting also applies to the other tests that start
        // match handlers.
        MatchHandlers.MatchDelay = 300;
        server.Start();
        using (Socket client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
        {
            client.Connect(IPAddress.Loopback, server.Port);
            // The ticket comes from LoginRoute.Ticket for the same account name, as in the other
            // tests that authenticate.
            Send(client, new m_system_auth_tos { account = "bob", ticket = LoginRoute.Ticket("bob") });
            Receive<m_system_auth_toc>(client);
            Send(client, new m_system_login_tos { role_id = 10001 });
            Receive<m_system_login_toc>(client);
            Send(client, new m_match_do_tos { match_id = 1 });
            Receive<m_match_do_toc>(client);
            // The match reply is followed by the fight info, which must be read before the first
            // fight request so that the next frame is the move reply.
            Receive<m_fight_info_toc>(client);

            Send(client, new m_fight_move_tos { client_id = 7, from = 1, to = 3, cnt = 25 });
            m_fight_move_toc move = Receive<m_fight_move_toc>(client);
            // The soldier id is known only from the move reply, so the squad's arrival has to be
            // sent after that reply is read.
            Send(client, new m_fight_stob_tos { soldier_id = move.soldier.id, building_id = 3 });
            m_fight_building_sync_toc sync = Receive<m_fight_building_sync_toc>(client);
            m_fight_building_sync_toc count = Receive<m_fight_building_sync_toc>(client);
            // Building 1 started with 30 and sent 25, so 5 remain, and the level-up comes back
            // with errno 3.
            Send(client, new m_fight_building_lvup_tos { building_id = 1 });
            m_fight_building_lvup_toc lvup = Receive<m_fight_building_lvup_toc>(client);
            Send(client, new m_fight_building_lvup_tos { building_id = 2 });
            // The rival's level-up succeeds and is followed by two syncs; the second is read
            // without checks only to keep the frames in step.
            m_fight_building_lvup_toc rivalLvup = Receive<m_fight_building_lvup_toc>(client);
            m_fight_building_sync_toc rivalSync = Receive<m_fight_building_sync_toc>(client);
            Receive<m_fight_building_sync_toc>(client);
            Send(client, new m_fight_quit_tos());
            Receive<m_fight_quit_toc>(client);
            // Quitting yields the quit reply, then the result, the role info and the coin, in that
            // order.
            m_fight_result_toc result = Receive<m_fight_result_toc>(client);
            m_role_info_toc role = Receive<m_role_info_toc>(client);
            m_role_coin_toc coin = Receive<m_role_coin_toc>(client);

            Assert.Equal(7, move.client_id);
            // The soldier's camp is 0, the camp of building 1, from which it was sent.
            Assert.Equal(new[] { 0, 1, 3, 25 }, new int[] { move.soldier.camp, move.soldier.from, move.soldier.to, move.soldier.cnt });
            Assert.Equal(new[] { k_fight.KBUILDING_OPSRC_OCC, 3, 0, 15 }, new int[] { sync.opsrc, sync.building.id, sync.building.camp, sync.building.soldier });
            Assert.Equal(new[] { k_fight.KBUILDING_OPSRC_ATT, 3, 15 }, new int[] { count.opsrc, count.building.id, count.building.soldier });
            Assert.Equal(3u, lvup.errno);
            Assert.Equal(0u, rivalLvup.errno);
            // The rival's building went from 30 to 20, so the level-up took 10 soldiers.
            Assert.Equal(new[] { k_fight.KBUILDING_OPSRC_UPLV0, 2, 20 }, new int[] { rivalSync.opsrc, rivalSync.building.id, rivalSync.building.soldier });
            Assert.Equal(new[] { 110001u }, result.win_roles.Select(r => r.id));
            Assert.Equal(new[] { 10001u }, result.lose_roles.Select(r => r.id));
            Assert.Empty(result.draw_roles);
            Assert.Equal((2u, 0u), (role.role.exp, role.arena.cup));
            Assert.Equal((1020u, (byte)2, 1020u), (role.coin.copper, coin.type, coin.cnt));
        }
        server.Stop();
    }

    static void Send(Socket client, m_hdr msg)
    {
        ByteArray bytes = new ByteArray();
        msg.write(bytes);
        SendSerialBuf buf = new SendSerialBuf();
        buf.setMsg(bytes);
        buf.endMsg();
        client.Send(buf.getBuf(), 0, buf.getBufSize(), SocketFlags.None);
    }

    // The next frame, read with the client's class that must match its module and method.
    static T Receive<T>(Socket client) where T : m_hdr, new()
    {
        // A 5-second timeout makes a missing reply end the test with an exception instead of
        // blocking it.
        client.ReceiveTimeout = 5000;
        byte[] buf = new byte[2048];
        Read(client, buf, 0, 2);
        // The length is little-endian and includes its own two bytes, since size - 2 more bytes
        // are read; bytes 0x1A 0x00 give 26 in all and 24 still to read.
        int size = buf[0] | (buf[1] << 8);
        Read(client, buf, 2, size - 2);
        ByteArray bytes = new ByteArray(size);
        bytes.CreateFromSocketBuff(buf, size);
        T msg = new T();
        m_hdr hdr = new m_hdr();
        // The header is read on its own first to compare module and method; Postion is then reset
        // because msg.read reads the header again.
        hdr.read(bytes);
        Assert.Equal((msg.module, msg.method), (hdr.module, hdr.method));
        bytes.Postion = 0;
        msg.read(bytes);
        return msg;
    }

    static void Read(Socket client, byte[] buf, int at, int count)
    {
        // Receive can return fewer bytes than asked, so the loop reads until count reaches 0; a
        // return of 0 means the peer closed the connection and fails the assert.
        while (count > 0)
        {
            int n = client.Receive(buf, at, count, SocketFlags.None);
            Assert.True(n > 0);
            at += n;
            count -= n;
        }
    }
}
