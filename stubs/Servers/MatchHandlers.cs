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

        /// <summary>Map 1's buildings (ids as in m1_json): id, type (2 camp, 3 tower), camp (0 player, 1 rival, 4 neutral), soldiers.</summary>
        private static readonly byte[,] s_map1 = { { 1, 2, 0, 30 }, { 2, 2, 1, 30 }, { 3, 2, 4, 10 }, { 4, 3, 4, 20 }, { 5, 2, 4, 10 } };

        /// <summary>A session's role: coins and cup change by GM; Match is the pending match, null when not matching.</summary>
        private class State
        {
            public uint Gold = 10, Copper = 1000, Cup;
            public Timer Match;
        }

        /// <summary>
        /// role_info: the session's role. match_do (match 1, the arena, only): starts a match that sends the fight info (the player against an AI
        /// rival on map 1) after MatchDelay; match_cancel stops it. gm: "arena_cup|gold|copper,N" sets that value.
        /// </summary>
        public static void Register(GameServer server)
        {
            ConditionalWeakTable<GameSession, State> states = new ConditionalWeakTable<GameSession, State>();
            server.On<m_role_info_tos>((req, session) =>
            {
                State st = states.GetOrCreateValue(session);
                session.Send(new m_role_info_toc
                {
                    role = new p_role_base { id = session.RoleId, name = session.Account, lv = 1, exp = 0 },
                    coin = new p_role_coin { gold = st.Gold, copper = st.Copper },
                    arena = new p_role_arena { arena_lv = 1, cup = st.Cup },
                });
            });
            server.On<m_match_do_tos>((req, session) =>
            {
                State st = states.GetOrCreateValue(session);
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
                State st = states.GetOrCreateValue(session);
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
                State st = states.GetOrCreateValue(session);
                m_system_gm_toc toc = new m_system_gm_toc();
                string[] parts = (req.gm ?? "").Split(',');
                if (parts.Length != 2 || !uint.TryParse(parts[1], out uint n)
                    || !(parts[0] == "arena_cup" || parts[0] == "gold" || parts[0] == "copper"))
                {
                    toc.errno = ERR_PARAM;
                    toc.msg = "unknown gm: " + req.gm;
                }
                else
                {
                    lock (st)
                    {
                        if (parts[0] == "arena_cup") st.Cup = n;
                        else if (parts[0] == "gold") st.Gold = n;
                        else st.Copper = n;
                    }
                    toc.msg = parts[0] + "=" + n;
                }
                session.Send(toc);
            });
        }

        /// <summary>The match found: unless cancelled meanwhile, sends the fight info and ends the match.</summary>
        private static void Matched(GameSession session, State st)
        {
            m_fight_info_toc info = new m_fight_info_toc { map_id = 1 };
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
            info.roles.Add(new p_fight_role { id = session.RoleId + 100000, camp = 1, role_name = "AI", arena_lv = 1, cup = info.roles[0].cup, is_in = true });
            for (int i = 0; i < s_map1.GetLength(0); i++)
            {
                info.buildings.Add(new p_fight_building { id = s_map1[i, 0], type = s_map1[i, 1], camp = s_map1[i, 2], lv = 1, soldier = s_map1[i, 3] });
            }
            FightHandlers.Begin(session, info);
            session.Send(info);
        }
    }
}
