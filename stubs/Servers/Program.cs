// Stand-in for the game's servers: starts them on 127.0.0.1 and runs until stopped (Ctrl+C or SIGTERM).
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace Servers
{
    public static class Program
    {
        /// <summary>
        /// Args (or env SERVERS_HTTP_PORT, SERVERS_GAME_PORT): the HTTP port, default 8765, serving stubs/Servers/www and
        /// the login route, and the game server's port, default 8766. Env SERVERS_GAME_DOWN=1 lists the game server
        /// without starting it; env SERVERS_ROOKIE=1 makes matches send the rookie map, where the guide runs.
        /// </summary>
        public static void Main(string[] args)
        {
            int httpPort = int.Parse(Arg(args, 0, "SERVERS_HTTP_PORT") ?? "8765");
            GameServer game = new GameServer(int.Parse(Arg(args, 1, "SERVERS_GAME_PORT") ?? "8766"));
            SystemHandlers.Register(game);
            MatchHandlers.Register(game);
            FightHandlers.Register(game);
            if (Environment.GetEnvironmentVariable("SERVERS_ROOKIE") == "1")
            {
                MatchHandlers.MapId = 2;
            }
            if (Environment.GetEnvironmentVariable("SERVERS_GAME_DOWN") == null)
            {
                game.Start();
                Console.WriteLine("game server: 127.0.0.1:" + game.Port);
            }
            string www = FindUp("stubs/Servers/www");
            FileServer files = new FileServer(www, httpPort);
            files.Routes.Add(LoginRoute.Create(game.Port));
            files.Start();
            Console.WriteLine("file server: http://127.0.0.1:" + files.Port + "/ over " + www);

            ManualResetEventSlim stop = new ManualResetEventSlim();
            using (PosixSignalRegistration.Create(PosixSignal.SIGINT, c => { c.Cancel = true; stop.Set(); }))
            using (PosixSignalRegistration.Create(PosixSignal.SIGTERM, c => { c.Cancel = true; stop.Set(); }))
            {
                stop.Wait();
            }
            files.Stop();
            game.Stop();
        }

        private static string Arg(string[] args, int index, string env)
        {
            return args.Length > index ? args[index] : Environment.GetEnvironmentVariable(env);
        }

        /// <summary>The folder at that relative path from the current directory or one above it.</summary>
        private static string FindUp(string relative)
        {
            for (string d = Directory.GetCurrentDirectory(); d != null; d = Path.GetDirectoryName(d))
            {
                if (Directory.Exists(Path.Combine(d, relative))) return Path.Combine(d, relative);
            }
            throw new DirectoryNotFoundException(relative);
        }
    }
}
