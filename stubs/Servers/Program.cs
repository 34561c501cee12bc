// Stand-in for the game's servers: starts them on 127.0.0.1 and runs until stopped (Ctrl+C or SIGTERM).
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace Servers
{
    public static class Program
    {
        /// <summary>Arg (or env SERVERS_HTTP_PORT): the HTTP port, default 8765. Serves stubs/Servers/www.</summary>
        public static void Main(string[] args)
        {
            int httpPort = int.Parse(Arg(args, 0, "SERVERS_HTTP_PORT") ?? "8765");
            string www = FindUp("stubs/Servers/www");
            FileServer files = new FileServer(www, httpPort);
            files.Start();
            Console.WriteLine("file server: http://127.0.0.1:" + files.Port + "/ over " + www);

            ManualResetEventSlim stop = new ManualResetEventSlim();
            using (PosixSignalRegistration.Create(PosixSignal.SIGINT, c => { c.Cancel = true; stop.Set(); }))
            using (PosixSignalRegistration.Create(PosixSignal.SIGTERM, c => { c.Cancel = true; stop.Set(); }))
            {
                stop.Wait();
            }
            files.Stop();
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
