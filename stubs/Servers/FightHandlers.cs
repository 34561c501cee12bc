// Stand-in for the game server's fight module: answered from the requests and the session's fight state.
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Game;

namespace Servers
{
    public static class FightHandlers
    {
        /// <summary>f_errno: 2 参数错误, 3 {0}不足.</summary>
        private const uint ERR_PARAM = 2, ERR_LACK = 3;

        /// <summary>A session's fight: its roles, its buildings, the squads on the way (server id to squad).</summary>
        private class Fight
        {
            public List<p_fight_role> Roles;
            public List<p_fight_building_base> Buildings;
            public readonly Dictionary<uint, p_fight_soldier> Squads = new Dictionary<uint, p_fight_soldier>();
            public uint NextId = 1;
        }

        private static readonly ConditionalWeakTable<GameSession, Fight> s_fights = new ConditionalWeakTable<GameSession, Fight>();

        /// <summary>Keeps the state of the fight the info starts, before it is sent.</summary>
        public static void Begin(GameSession session, m_fight_info_toc info)
        {
            s_fights.AddOrUpdate(session, new Fight
            {
                Roles = info.roles.ToList(),
                Buildings = info.buildings.Select(b => new p_fight_building_base { id = b.id, type = b.type, camp = b.camp, lv = b.lv, soldier = b.soldier }).ToList(),
            });
        }

        /// <summary>
        /// move: a new squad of cnt leaves the from building (its count goes down) with the camp of that building.
        /// stob: the squad reinforces an own building or attacks another, capturing it when the count goes below
        /// zero (the occupy sync, then the count in an attack sync); when then every building has one camp, that
        /// camp's roles win. soldier_sync sets a squad's count. lvup costs 10 soldiers a level (5 then 6); convert
        /// gives the new type at level 1 (7 then 8); both on the buildings of a camp the session plays. quit: the
        /// quitter loses. A request out of a fight is refused.
        /// </summary>
        public static void Register(GameServer server)
        {
            server.On<m_fight_in_tos>((req, session) =>
            {
                session.Send(new m_fight_in_toc { errno = s_fights.TryGetValue(session, out _) ? 0 : ERR_PARAM });
            });
            server.On<m_fight_move_tos>((req, session) =>
            {
                m_fight_move_toc toc = new m_fight_move_toc { client_id = req.client_id };
                Run(session, toc, f =>
                {
                    p_fight_building_base from = Building(f, req.from);
                    if (from == null || Building(f, req.to) == null) return false;
                    from.soldier = (ushort)System.Math.Max(0, from.soldier - req.cnt);
                    toc.soldier = new p_fight_soldier { id = f.NextId++, camp = from.camp, from = req.from, to = req.to, cnt = req.cnt };
                    f.Squads[toc.soldier.id] = toc.soldier;
                    return true;
                });
            });
            server.On<m_fight_stob_tos>((req, session) =>
            {
                Run(session, new m_fight_stob_toc(), f =>
                {
                    p_fight_building_base b = Building(f, req.building_id);
                    if (b == null || !f.Squads.Remove(req.soldier_id, out p_fight_soldier squad)) return false;
                    int left = b.camp == squad.camp ? b.soldier + squad.cnt : b.soldier - squad.cnt;
                    bool captured = left < 0;
                    if (captured) b.camp = squad.camp;
                    b.soldier = (ushort)System.Math.Abs(left);
                    Sync(session, b, captured ? k_fight.KBUILDING_OPSRC_OCC : k_fight.KBUILDING_OPSRC_SUP);
                    if (captured) Sync(session, b, k_fight.KBUILDING_OPSRC_ATT);
                    if (captured && f.Buildings.All(o => o.camp == b.camp)) End(session, f, b.camp);
                    return true;
                }, false);
            });
            server.On<m_fight_soldier_sync_tos>((req, session) =>
            {
                m_fight_soldier_sync_toc toc = new m_fight_soldier_sync_toc();
                Run(session, toc, f =>
                {
                    if (!f.Squads.TryGetValue(req.id, out p_fight_soldier squad)) return false;
                    squad.cnt = req.cnt;
                    toc.soldier = squad;
                    return true;
                });
            });
            server.On<m_fight_building_lvup_tos>((req, session) =>
            {
                m_fight_building_lvup_toc toc = new m_fight_building_lvup_toc();
                Run(session, toc, f =>
                {
                    p_fight_building_base b = Own(f, session, req.building_id);
                    if (b == null) return false;
                    if (b.soldier < 10 * b.lv)
                    {
                        toc.errno = ERR_LACK;
                        toc.strerrno.Add("士兵");
                        return true;
                    }
                    b.soldier -= (ushort)(10 * b.lv);
                    session.Send(toc);
                    Sync(session, b, k_fight.KBUILDING_OPSRC_UPLV0);
                    b.lv++;
                    Sync(session, b, k_fight.KBUILDING_OPSRC_UPLV);
                    return true;
                }, false);
            });
            server.On<m_fight_building_convert_tos>((req, session) =>
            {
                m_fight_building_convert_toc toc = new m_fight_building_convert_toc();
                Run(session, toc, f =>
                {
                    p_fight_building_base b = Own(f, session, req.building_id);
                    if (b == null || b.type == req.type) return false;
                    session.Send(toc);
                    Sync(session, b, k_fight.KBUILDING_OPSRC_CONVERT0);
                    b.type = req.type;
                    b.lv = 1;
                    Sync(session, b, k_fight.KBUILDING_OPSRC_CONVERT);
                    return true;
                }, false);
            });
            server.On<m_fight_quit_tos>((req, session) =>
            {
                m_fight_quit_toc toc = new m_fight_quit_toc();
                Run(session, toc, f =>
                {
                    session.Send(toc);
                    p_fight_role rival = f.Roles.FirstOrDefault(r => r.id != session.RoleId);
                    End(session, f, rival?.camp ?? k_fight.KCAMP_NONE);
                    return true;
                }, false);
            });
        }

        /// <summary>
        /// Runs act on the session's fight; when there is none or act refuses it, toc goes out with ERR_PARAM,
        /// else toc goes out after act unless act sends its own replies (sendAfter false).
        /// </summary>
        private static void Run(GameSession session, m_fight_toc toc, System.Func<Fight, bool> act, bool sendAfter = true)
        {
            if (!s_fights.TryGetValue(session, out Fight f))
            {
                toc.errno = ERR_PARAM;
                session.Send(toc);
                return;
            }
            lock (f)
            {
                bool done = act(f);
                if (!done) toc.errno = ERR_PARAM;
                if (!done || sendAfter || toc.errno != 0) session.Send(toc);
            }
        }

        private static p_fight_building_base Building(Fight f, byte id)
        {
            return f.Buildings.Find(b => b.id == id);
        }

        /// <summary>
        /// The building when it is of a camp the session plays: its role's, or the AI rival's that its client plays as
        /// trustee in this PVE match, i.e. any role's of the fight.
        /// </summary>
        private static p_fight_building_base Own(Fight f, GameSession session, byte id)
        {
            p_fight_building_base b = Building(f, id);
            return b != null && f.Roles.Exists(r => r.camp == b.camp) ? b : null;
        }

        private static void Sync(GameSession session, p_fight_building_base b, byte opsrc)
        {
            session.Send(new m_fight_building_sync_toc { opsrc = opsrc, building = b });
        }

        /// <summary>Ends the fight: the roles of the winning camp win, the others lose.</summary>
        private static void End(GameSession session, Fight f, byte winner)
        {
            m_fight_result_toc toc = new m_fight_result_toc();
            foreach (p_fight_role r in f.Roles)
            {
                bool won = r.camp == winner;
                (won ? toc.win_roles : toc.lose_roles).Add(new p_result_role { id = r.id, exp = won ? 10 : 2, copper = won ? 100 : 20, cup = (short)(won ? 10 : -10) });
            }
            s_fights.Remove(session);
            session.Send(toc);
            p_result_role mine = toc.win_roles.Concat(toc.lose_roles).First(r => r.id == session.RoleId);
            MatchHandlers.Rewarded(session, mine);
        }
    }
}
