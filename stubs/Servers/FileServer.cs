// Stand-in for the game's CDN and web servers: an HTTP server on 127.0.0.1 over a folder of files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using ICSharpCode.SharpZipLib.Zip;

namespace Servers
{
    /// <summary>
    /// Answers GET requests from a folder: a file as it is ("{host}" in .cfg files becomes the host:port asked,
    /// so the config points back at this server), "A_B.zip" as a zip of the folder "A_B" built at request time.
    /// Routes are tried first; a route that answers returns true.
    /// </summary>
    public class FileServer
    {
        public readonly List<Func<HttpListenerContext, bool>> Routes = new List<Func<HttpListenerContext, bool>>();

        private readonly string m_root;
        private HttpListener m_listener;

        public FileServer(string root, int port)
        {
            m_root = root;
            Port = port;
        }

        /// <summary>The port listened on; 0 before Start picks a free one.</summary>
        public int Port { get; private set; }

        public void Start()
        {
            if (Port == 0)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                Port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            m_listener = new HttpListener();
            m_listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
            m_listener.Start();
            Task.Run(Serve);
        }

        public void Stop()
        {
            m_listener.Close();
        }

        public static void Answer(HttpListenerResponse response, int status, byte[] body, string contentType)
        {
            response.StatusCode = status;
            response.ContentType = contentType;
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
            response.Close();
        }

        private async Task Serve()
        {
            while (m_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await m_listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Handle(context);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("http " + context.Request.Url + ": " + e.Message);
                    context.Response.Abort();
                }
            }
        }

        private void Handle(HttpListenerContext context)
        {
            Console.WriteLine("http GET " + context.Request.Url.PathAndQuery);
            if (Routes.Any(route => route(context)))
            {
                return;
            }
            string path = Path.Combine(m_root, context.Request.Url.AbsolutePath.TrimStart('/'));
            string pack = path.EndsWith(".zip") ? path.Substring(0, path.Length - 4) : null;
            if (File.Exists(path) && path.EndsWith(".cfg"))
            {
                string text = File.ReadAllText(path).Replace("{host}", context.Request.Url.Authority);
                Answer(context.Response, 200, Encoding.UTF8.GetBytes(text), "text/plain; charset=utf-8");
            }
            else if (File.Exists(path))
            {
                Answer(context.Response, 200, File.ReadAllBytes(path), "application/octet-stream");
            }
            else if (pack != null && Directory.Exists(pack))
            {
                MemoryStream zip = new MemoryStream();
                new FastZip().CreateZip(zip, pack, true, null, null);
                Answer(context.Response, 200, zip.ToArray(), "application/zip");
            }
            else
            {
                Answer(context.Response, 404, Array.Empty<byte>(), "text/plain");
            }
        }
    }
}
