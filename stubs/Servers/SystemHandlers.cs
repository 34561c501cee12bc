// Stand-in for the game server's system module: auth and login, answered from the request.
using System.Collections.Generic;
using Game;

namespace Servers
{
    public static class SystemHandlers
    {
        /// <summary>f_errno 2: 参数错误.</summary>
        private const uint ERR_PARAM = 2;

        /// <summary>
        /// auth: the ticket must be the account's from the login route; the reply lists the account's one role,
        /// made on its first auth. login: the role must be that of the session's account.
        /// </summary>
        public static void Register(GameServer server)
        {
            Dictionary<string, uint> roles = new Dictionary<string, uint>();
            server.On<m_system_auth_tos>((req, session) =>
            {
                m_system_auth_toc toc = new m_system_auth_toc();
                if (req.ticket != LoginRoute.Ticket(req.account))
                {
                    toc.errno = ERR_PARAM;
                }
                else
                {
                    session.Account = req.account;
                    if (!roles.TryGetValue(req.account, out uint role))
                    {
                        roles[req.account] = role = 10001 + (uint)roles.Count;
                    }
                    toc.roles.Add(new p_role_login { role_id = role });
                }
                session.Send(toc);
            });
            server.On<m_system_login_tos>((req, session) =>
            {
                m_system_login_toc toc = new m_system_login_toc();
                if (session.Account == null || roles[session.Account] != req.role_id)
                {
                    toc.errno = ERR_PARAM;
                }
                else
                {
                    session.RoleId = req.role_id;
                }
                session.Send(toc);
            });
        }
    }
}
