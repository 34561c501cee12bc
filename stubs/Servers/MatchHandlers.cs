// Stand-in for the game server's role, match and GM modules: answered from the request and the session's state.
using System.Runtime.CompilerServices;
using System.Threading;
using Game;

namespace Servers
{
    public static class MatchHandlers
    {
        /// <summary>f_errno: 2 参数错误, 301 已在匹配中, 302 当前不在匹配中.</summary>
        private const uint ERR_PARAM = 2, ERR_MATCHING = 301, ERR_NOT_MATCHING = 302;

        /// <summary>How long a match takes before the fight info is sent, in ms.</summary>
        public static int MatchDelay = 2000;

        /// <summary>The map a match sends: 1, or the rookie map (f_etc rookie_train_mapid 2) when set (env SERVERS_ROOKIE=1).</summary>
        public static uint MapId = 1;

        /// <summary>
        /// The maps' buildings (ids as in m1_json, which both maps use): id, type (2 camp, 3 tower), camp (0 player,
        /// 1 rival, 4 neutral), soldiers. The rookie map holds the player's camp and the tower the guide points at, and
        /// the rival's camp.
        /// </summary>
        private static readonly byte[,] s_map1 = { { 1, 2, 0, 30 }, { 2, 2, 1, 30 }, { 3, 2, 4, 10 }, { 4, 3, 4, 20 }, { 5, 2, 4, 10 } };
        private static readonly byte[,] s_map2 = { { 1, 2, 0, 30 }, { 2, 2, 1, 30 }, { 4, 3, 4, 5 } };

        /// <summary>
        /// A session's role: coins, cup and arena win count change by GM, exp, copper and cup by a fight result;
        /// Match is the pending match, null when not matching.
        /// </summary>
        private class State
        {
            public uint Gold = 10, Copper = 1000, Cup, WinCnt, Exp;
            public Timer Match;
        }

        private static readonly ConditionalWeakTable<GameSession, State> s_states = new ConditionalWeakTable<GameSession, State>();

        /// <summary>
        /// role_info: the session's role. match_do (match 1, the arena, only): starts a match that sends the fight info (the player against an AI
        /// rival on MapId) after MatchDelay; match_cancel stops it. gm: "arena_cup|win_cnt|gold|copper,N" sets that value, then the
        /// changed role info and coin go out.
        /// </summary>
        public static void Register(GameServer server)
        {
            server.On<m_role_info_tos>((req, session) => RoleInfo(session, s_states.GetOrCreateValue(session)));
            server.On<m_match_do_tos>((req, session) =>
            {
                State st = s_states.GetOrCreateValue(session);
                m_match_do_toc toc = new m_match_do_toc();
                lock (st)
                {
                    if (req.match_id != 1)
                    {
                        toc.errno = ERR_PARAM;
                    }
                    else if (st.Match != null)
                    {
                        toc.errno = ERR_MATCHING;
                    }
                    else
                    {
                        st.Match = new Timer(_ => Matched(session, st), null, Timeout.Infinite, Timeout.Infinite);
                    }
                    session.Send(toc);
                    if (toc.errno == 0)
                    {
                        st.Match.Change(MatchDelay, Timeout.Infinite);
                    }
                }
            });
            server.On<m_match_cancel_tos>((req, session) =>
            {
                State st = s_states.GetOrCreateValue(session);
                m_match_cancel_toc toc = new m_match_cancel_toc();
                lock (st)
                {
                    if (st.Match == null)
                    {
                        toc.errno = ERR_NOT_MATCHING;
                    }
                    else
                    {
                        st.Match.Dispose();
                        st.Match = null;
                    }
                    session.Send(toc);
                }
            });
            server.On<m_system_gm_tos>((req, session) =>
            {
                State st = s_states.GetOrCreateValue(session);
                m_system_gm_toc toc = new m_system_gm_toc();
                string[] parts = (req.gm ?? "").Split(',');
                uint n = 0;
                if (parts.Length != 2 || !uint.TryParse(parts[1], out n)
                    || !(parts[0] == "arena_cup" || parts[0] == "win_cnt" || parts[0] == "gold" || parts[0] == "copper"))
                {
                    toc.errno = ERR_PARAM;
                    toc.msg = "unknown gm: " + req.gm;
                }
                else
                {
                    lock (st)
                    {
                        if (parts[0] == "arena_cup") st.Cup = n;
                        else if (parts[0] == "win_cnt") st.WinCnt = n;
                        else if (parts[0] == "gold") st.Gold = n;
                        else st.Copper = n;
                    }
                    toc.msg = parts[0] + "=" + n;
                }
                session.Send(toc);
                if (toc.errno == 0)
                {
                    RoleInfo(session, st);
                    if (parts[0] == "gold" || parts[0] == "copper")
                    {
                        Coin(session, parts[0] == "gold" ? (byte)1 : (byte)2, n);
                    }
                }
            });
        }

        /// <summary>The session's role as its state holds it.</summary>
        private static void RoleInfo(GameSession session, State st)
        {
            session.Send(new m_role_info_toc
            {
                role = new p_role_base { id = session.RoleId, name = session.Account, lv = 1, exp = st.Exp },
                coin = new p_role_coin { gold = st.Gold, copper = st.Copper },
                arena = new p_role_arena { arena_lv = 1, cup = st.Cup },
            });
        }

        /// <summary>A coin's new total: type 1 gold, 2 copper.</summary>
        private static void Coin(GameSession session, byte type, uint cnt)
        {
            session.Send(new m_role_coin_toc { type = type, cnt = cnt });
        }

        /// <summary>After a fight result: the session role's exp, copper and cup change by what the result names, then the role info and copper go out.</summary>
        public static void Rewarded(GameSession session, p_result_role result)
        {
            State st = s_states.GetOrCreateValue(session);
            lock (st)
            {
                st.Exp = (uint)System.Math.Max(0, st.Exp + result.exp);
                st.Copper = (uint)System.Math.Max(0, st.Copper + result.copper);
                st.Cup = (uint)System.Math.Max(0, st.Cup + result.cup);
            }
            RoleInfo(session, st);
            Coin(session, 2, st.Copper);
        }

        /// <summary>
        /// The match found: unless cancelled meanwhile, sends the fight info and ends the match. In this PVE match the AI rival is
        /// listed before the player, and the client's trustor plays it.
        /// </summary>
        private static void Matched(GameSession session, State st)
        {
            m_fight_info_toc info = new m_fight_info_toc { map_id = MapId };
            lock (st)
            {
                if (st.Match == null)
                {
                    return;
                }
                st.Match.Dispose();
                st.Match = null;
                info.roles.Add(new p_fight_role { id = session.RoleId, camp = 0, role_name = session.Account, arena_lv = 1, cup = st.Cup, is_in = true });
            }
            info.roles.Insert(0, new p_fight_role { id = session.RoleId + 100000, camp = 1, role_name = "AI", arena_lv = 1, cup = info.roles[0].cup, is_in = true });
            byte[,] map = MapId == 1 ? s_map1 : s_map2;
            for (int i = 0; i < map.GetLength(0); i++)
            {
                info.buildings.Add(new p_fight_building { id = map[i, 0], type = map[i, 1], camp = map[i, 2], lv = 1, soldier = map[i, 3] });
            }
            FightHandlers.Begin(session, info);
            session.Send(info);
        }
    }
}
