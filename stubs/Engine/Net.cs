// Stand-in for Unity's web requests (WWW, WWWForm, UnityWebRequest and its handlers): real HTTP
// over HttpClient, and file:/// URLs read from disk.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    internal class Transfer
    {
        /// <summary>
        /// Every request here shares this fixed 100-second limit, while a Unity request has no
        /// timeout unless its timeout is set.
        /// </summary>
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(100) };
        public byte[] body;
        public string error;
        public long code;
        public Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public volatile bool done;

        public static Transfer Start(string url, string method, byte[] data, Dictionary<string, string> requestHeaders)
        {
            var t = new Transfer();
            Task.Run(async () =>
            {
                try
                {
                    if (url.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
                    {
                        var path = "/" + Uri.UnescapeDataString(url.Substring(5)).TrimStart('/');
                        if (File.Exists(path)) { t.body = File.ReadAllBytes(path); t.code = 200; }
                        else t.error = "Cannot read file " + path;
                        return;
                    }
                    var req = new HttpRequestMessage(new HttpMethod(method), url);
                    string contentType = null;
                    foreach (var h in requestHeaders)
                        if (h.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase)) contentType = h.Value;
                        else req.Headers.TryAddWithoutValidation(h.Key, h.Value);
                    if (data != null)
                    {
                        req.Content = new ByteArrayContent(data);
                        if (contentType != null) req.Content.Headers.TryAddWithoutValidation("Content-Type", contentType);
                    }
                    using (var resp = await client.SendAsync(req))
                    {
                        t.code = (long)resp.StatusCode;
                        t.body = await resp.Content.ReadAsByteArrayAsync();
                        foreach (var h in resp.Headers.Concat(resp.Content.Headers)) t.headers[h.Key] = string.Join(", ", h.Value);
                        if (!resp.IsSuccessStatusCode) t.error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
                    }
                }
                catch (Exception e) { t.error = e.InnerException?.Message ?? e.Message; }
                finally { t.done = true; }
            });
            return t;
        }
    }

    public sealed class WWWForm
    {
        readonly List<string> fields = new List<string>();
        public void AddField(string fieldName, string value) { fields.Add(Uri.EscapeDataString(fieldName) + "=" + Uri.EscapeDataString(value ?? "")); }
        public byte[] data { get { return Encoding.UTF8.GetBytes(string.Join("&", fields)); } }
    }

    public class WWW : IDisposable
    {
        readonly Transfer transfer;
        AssetBundle bundle;

        public WWW(string url) { this.url = url; transfer = Transfer.Start(url, "GET", null, new Dictionary<string, string>()); }

        public string url { get; }
        public bool isDone { get { return transfer.done; } }
        /// <summary>
        /// Progress stays at 0 until completion and then jumps to 1; downloadProgress below does
        /// the same. Unity reports fractional progress while bytes arrive.
        /// </summary>
        public float progress { get { return isDone ? 1 : 0; } }
        public string error { get { return isDone ? transfer.error : null; } }
        public byte[] bytes { get { return isDone ? transfer.body : null; } }
        public string text { get { return bytes == null ? null : Encoding.UTF8.GetString(bytes); } }

        public AssetBundle assetBundle
        {
            get
            {
                if (bundle == null && error == null && bytes != null)
                {
                    bundle = AssetBundle.LoadFromMemory(bytes);
                    bundle.name = Path.GetFileNameWithoutExtension(url.Split('?')[0]);
                }
                return bundle;
            }
        }

        public void Dispose() { }
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        internal byte[] body;
        public byte[] data { get { return body; } }
        public string text { get { return body == null ? null : Encoding.UTF8.GetString(body); } }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler { }

    public class UploadHandler
    {
        internal byte[] payload;
    }

    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) { payload = data; }
    }

    public sealed class UnityWebRequest : IDisposable
    {
        public const string kHttpVerbGET = "GET";
        public const string kHttpVerbPOST = "POST";
        readonly Dictionary<string, string> headers = new Dictionary<string, string>();
        Transfer transfer;

        public UnityWebRequest() { }
        public UnityWebRequest(string url) { this.url = url; }

        public string url { get; set; }
        public string method { get; set; } = kHttpVerbGET;
        public DownloadHandler downloadHandler { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public bool isDone
        {
            get
            {
                if (transfer == null || !transfer.done) return false;
                if (downloadHandler != null) downloadHandler.body = transfer.body;
                return true;
            }
        }

        public bool isError { get { return isDone && transfer.error != null && transfer.code == 0; } }
        public string error { get { return isDone ? transfer.error : null; } }
        public long responseCode { get { return isDone ? transfer.code : 0; } }
        public float downloadProgress { get { return isDone ? 1 : 0; } }

        public void SetRequestHeader(string name, string value) { headers[name] = value; }
        public string GetResponseHeader(string name) { return isDone && transfer.headers.TryGetValue(name, out var v) ? v : null; }

        public AsyncOperation Send()
        {
            transfer = Transfer.Start(url, method, uploadHandler?.payload, headers);
            return new AsyncOperation { check = () => isDone };
        }

        public void Dispose() { }
    }
}
