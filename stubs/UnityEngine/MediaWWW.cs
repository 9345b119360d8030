// Stand-in for the Unity engine: WWW. http(s) URLs are fetched with HttpClient in the background,
// file:// URLs are read from disk; isDone turns true when the data (or the error) is there.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromSeconds(100) };

        readonly CancellationTokenSource cancel = new CancellationTokenSource();
        volatile bool done;
        volatile string failure;
        byte[] data;
        long received, expected;
        AssetBundle bundle;

        public WWW(string url)
        {
            this.url = url;
            // File URLs are read here in the constructor, so isDone is already true when it
            // returns, while Unity's WWW reports even local reads as done only later.
            if (url != null && url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
                ReadFile(url.Substring(7));
            else if (url != null && (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase)))
                Task.Run(Fetch);
            else
                Finish(null, "<url> malformed");
        }

        public string url { get; }
        public bool isDone => done;
        public string error => done ? failure : null;

        public float progress
        {
            get
            {
                if (done)
                    return 1f;
                long e = Interlocked.Read(ref expected);
                return e > 0 ? Math.Min(1f, Interlocked.Read(ref received) / (float)e) : 0f;
            }
        }

        public byte[] bytes => done && data != null ? data : new byte[0];

        public string text
        {
            get
            {
                byte[] b = bytes;
                int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(b, skip, b.Length - skip);
            }
        }

        // A new texture per call, as in Unity; data that is not an image gives the 8x8 placeholder.
        public Texture2D texture
        {
            get
            {
                if (!done)
                    return null;
                var t = new Texture2D(2, 2);
                LoadImageIntoTexture(t);
                return t;
            }
        }

        public void LoadImageIntoTexture(Texture2D tex)
        {
            if (tex != null && done)
                tex.LoadImage(data);
        }

        // The downloaded data read as a stand-in bundle file; null (and an error logged) if it is not one.
        public AssetBundle assetBundle
        {
            get
            {
                if (bundle == null && done && data != null)
                    bundle = AssetBundle.FromBytes(data, url);
                return bundle;
            }
        }

        public void Dispose()
        {
            cancel.Cancel();
            data = null;
            bundle = null;
        }

        void ReadFile(string path)
        {
            if (!File.Exists(path) && File.Exists(Uri.UnescapeDataString(path)))
                path = Uri.UnescapeDataString(path);
            try
            {
                Finish(File.ReadAllBytes(path), null);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                Finish(null, "Couldn't open file " + path);
            }
        }

        async Task Fetch()
        {
            try
            {
                using (HttpResponseMessage response = await Client.GetAsync(url, HttpCompletionOption.ResponseHeadersRead, cancel.Token))
                {
                    Interlocked.Exchange(ref expected, response.Content.Headers.ContentLength ?? 0);
                    var buffer = new MemoryStream();
                    using (Stream s = await response.Content.ReadAsStreamAsync(cancel.Token))
                    {
                        var chunk = new byte[81920];
                        int n;
                        while ((n = await s.ReadAsync(chunk, 0, chunk.Length, cancel.Token)) > 0)
                        {
                            buffer.Write(chunk, 0, n);
                            Interlocked.Add(ref received, n);
                        }
                    }
                    string err = response.IsSuccessStatusCode ? null : (int)response.StatusCode + " " + response.ReasonPhrase;
                    Finish(buffer.ToArray(), err);
                }
            }
            catch (OperationCanceledException) when (cancel.IsCancellationRequested)
            {
                Finish(null, "Aborted");
            }
            catch (Exception e)
            {
                Finish(null, e is TaskCanceledException ? "Request timeout" : e.InnerException?.Message ?? e.Message);
            }
        }

        void Finish(byte[] result, string err)
        {
            data = result;
            failure = err;
            done = true;
        }
    }
}
