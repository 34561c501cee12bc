// Stand-in for the game's login web service: the auth answer with the account's ticket and the server list.
using System;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace Servers
{
    public static class LoginRoute
    {
        /// <summary>
        /// A FileServer route for GET /auth?uid=..&amp;username=..: HttpLoginData's JSON, {"code":0,"uid","username",
        /// "ticket","timestamp","server_list":[{"name","ip","port","flag"}]}, listing the game server at
        /// 127.0.0.1:gamePort twice, open (flag 0) and closed for maintenance; without a uid, {"code":1}.
        /// </summary>
        public static Func<HttpListenerContext, bool> Create(int gamePort)
        {
            return context =>
            {
                if (context.Request.Url.AbsolutePath != "/auth")
                {
                    return false;
                }
                string uid = context.Request.QueryString["uid"];
                object answer = string.IsNullOrEmpty(uid) ? new { code = 1 } : new
                {
                    code = 0,
                    uid,
                    username = context.Request.QueryString["username"] ?? uid,
                    ticket = Ticket(uid),
                    timestamp = DateTimeOffset.UtcNow.ToUnixTimeSeconds(),
                    server_list = new[]
                    {
                        new { name = "本地服", ip = "127.0.0.1", port = gamePort, flag = ServerData.FLAG_NORMAL },
                        new { name = "维护服", ip = "127.0.0.1", port = gamePort, flag = ServerData.FLAG_CLOSE },
                    },
                };
                FileServer.Answer(context.Response, 200, JsonSerializer.SerializeToUtf8Bytes(answer), "application/json; charset=utf-8");
                return true;
            };
        }

        /// <summary>The account's ticket, which the game server's auth checks.</summary>
        public static string Ticket(string account)
        {
            return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes("stand-in ticket " + account)), 0, 8);
        }
    }
}
