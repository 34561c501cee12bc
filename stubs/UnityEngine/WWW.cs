// Stand-in for the Unity engine (UnityEngine): WWW, http(s) downloads over HttpClient and reads of local files and bundle folders.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>
    /// Http and https urls are fetched on a thread-pool task that fills the bytes, headers and
    /// received count and sets the done flag last. Other urls are read at once in the constructor.
    /// An existing folder is kept so assetBundle can load from it, whereas Unity builds a bundle
    /// from a downloaded file's bytes.
    /// </summary>
    public class WWW : IDisposable
    {
        private static readonly HttpClient s_http = new HttpClient();
        private readonly CancellationTokenSource m_cancel = new CancellationTokenSource();
        private volatile bool m_isDone;
        private byte[] m_bytes = Array.Empty<byte>();
        private string m_error, m_folder;
        private long m_received, m_length = -1;
        private Dictionary<string, string> m_headers = new Dictionary<string, string>();
        private AssetBundle m_bundle;

        /// <summary>http(s) urls download in the background; file:// urls and plain paths are read at once.</summary>
        public WWW(string url)
        {
            this.url = url;
            if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                Task.Run(Download);
                return;
            }
            string path = url;
            if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
            {
                path = Uri.UnescapeDataString(url.Substring(7));
                while (path.StartsWith("//")) path = path.Substring(1);
            }
            if (Directory.Exists(path)) m_folder = path;
            else if (File.Exists(path)) m_bytes = File.ReadAllBytes(path);
            else m_error = "Couldn't open file " + path;
            m_received = m_bytes.Length;
            m_isDone = true;
        }

        public string url { get; }
        public bool isDone { get { return m_isDone; } }
        public float progress { get { return m_isDone ? 1f : m_length > 0 ? (float)Interlocked.Read(ref m_received) / m_length : 0f; } }
        public int bytesDownloaded { get { return (int)Interlocked.Read(ref m_received); } }
        public string error { get { return m_isDone ? m_error : null; } }
        public byte[] bytes { get { return m_isDone ? m_bytes : Array.Empty<byte>(); } }
        public string text { get { return TextAsset.Decode(bytes); } }

        /// <summary>Headers with upper-case names, and STATUS ("HTTP/1.1 200 OK").</summary>
        public Dictionary<string, string> responseHeaders { get { return m_headers; } }

        /// <summary>The bundle when the url names a bundle folder.</summary>
        public AssetBundle assetBundle
        {
            get
            {
                if (m_bundle == null && m_isDone && m_folder != null) m_bundle = AssetBundle.LoadFromFile(m_folder);
                return m_bundle;
            }
        }

        public AudioClip GetAudioClipCompressed(bool threeD, AudioType audioType)
        {
            // Both arguments are ignored, unlike Unity, which decodes the downloaded data by its
            // audio type. Here the clip is built from the text and named after the url's file
            // name.
            return AudioClip.FromText(Path.GetFileNameWithoutExtension(url), text);
        }

        public void Dispose() { m_cancel.Cancel(); }

        private async Task Download()
        {
            try
            {
                using (HttpResponseMessage resp = await s_http.GetAsync(url, HttpCompletionOption.ResponseHeadersRead, m_cancel.Token))
                {
                    Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    headers["STATUS"] = "HTTP/" + resp.Version + " " + (int)resp.StatusCode + " " + resp.ReasonPhrase;
                    foreach (KeyValuePair<string, IEnumerable<string>> h in resp.Headers.Concat(resp.Content.Headers))
                    {
                        headers[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
                    }
                    m_headers = headers;
                    m_length = resp.Content.Headers.ContentLength ?? -1;
                    using (Stream s = await resp.Content.ReadAsStreamAsync(m_cancel.Token))
                    {
                        MemoryStream data = new MemoryStream();
                        byte[] buffer = new byte[81920];
                        int n;
                        while ((n = await s.ReadAsync(buffer, 0, buffer.Length, m_cancel.Token)) > 0)
                        {
                            data.Write(buffer, 0, n);
                            Interlocked.Add(ref m_received, n);
                        }
                        m_bytes = data.ToArray();
                    }
                    if (!resp.IsSuccessStatusCode) m_error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                m_error = e.Message;
            }
            m_isDone = true;
        }
    }

    public enum AudioType { UNKNOWN = 0, MPEG = 13 }
}
