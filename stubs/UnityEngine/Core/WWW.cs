// Stand-in for Unity's engine API (engine not available here): WWW, an HTTP GET on a worker thread.
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction
    {
        static readonly HttpClient s_Http = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        readonly Task m_Task;
        byte[] m_Bytes;
        string m_Error;

        public WWW(string url)
        {
            // This stub logs each request's URL, which Unity's WWW does not do when it is
            // constructed.
            Debug.Log("WWW GET " + url);
            m_Task = Task.Run(() => Fetch(url));
        }

        async Task Fetch(string u)
        {
            try
            {
                if (u.StartsWith("file://", StringComparison.OrdinalIgnoreCase)) { m_Bytes = File.ReadAllBytes(new Uri(u).LocalPath); return; }
                using (var r = await s_Http.GetAsync(u).ConfigureAwait(false))
                {
                    m_Bytes = await r.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    if (!r.IsSuccessStatusCode) m_Error = (int)r.StatusCode + " " + r.ReasonPhrase;
                }
            }
            catch (Exception e) { m_Error = e.InnerException?.Message ?? e.Message; m_Bytes = null; }
        }

        /// <summary>
        /// isDone and bytes are private in this stub, whereas Unity's WWW exposes both as public
        /// properties.
        /// </summary>
        bool isDone => m_Task.IsCompleted;
        public override bool keepWaiting => !isDone;
        public string error => isDone ? m_Error : null;
        byte[] bytes => isDone && m_Bytes != null ? m_Bytes : new byte[0];
        public string text
        {
            get
            {
                var b = bytes; int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
                return System.Text.Encoding.UTF8.GetString(b, skip, b.Length - skip);
            }
        }
        public Texture2D texture
        {
            get { var t = new Texture2D(2, 2); t.LoadImage(bytes); return t; }
        }
    }
}
