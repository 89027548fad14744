// Stand-in for the HTTP.Request web client: one request over HttpClient, yielded from a
// coroutine until it is answered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace HTTP
{
    public class Headers
    {
        readonly Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public void Add(string name, string value) { values[name] = value; }
        public string Get(string name) { return values.TryGetValue(name, out var v) ? v : null; }
        public bool Contains(string name) { return values.ContainsKey(name); }
        internal IEnumerable<KeyValuePair<string, string>> All { get { return values; } }
    }

    public class Response
    {
        public int status;
        public byte[] Bytes;
        public Headers headers = new Headers();
        public string Text { get { return Bytes == null ? null : System.Text.Encoding.UTF8.GetString(Bytes); } }
    }

    public class Request
    {
        public static readonly CookieContainer cookies = new CookieContainer();
        readonly string method;
        public bool acceptGzip, enableCookies, useCache;
        public int timeout = 100;
        public string Text;
        public Headers headers = new Headers();
        public Response response;
        public Exception exception;

        public Request(string method, string url) { this.method = method; uri = new Uri(url); }

        public Uri uri { get; }

        public IEnumerator Send()
        {
            var task = Task.Run(Run);
            while (!task.IsCompleted) yield return null;
        }

        async Task Run()
        {
            var handler = new HttpClientHandler { CookieContainer = cookies, UseCookies = enableCookies };
            if (acceptGzip) handler.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
            try
            {
                using (var client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(timeout > 0 ? Math.Min(timeout, int.MaxValue / 1000) : 100) })
                {
                    var req = new HttpRequestMessage(new HttpMethod(method), uri);
                    string type = null;
                    foreach (var h in headers.All)
                        if (h.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase)) type = h.Value;
                        else req.Headers.TryAddWithoutValidation(h.Key, h.Value);
                    if (Text != null)
                    {
                        req.Content = new StringContent(Text);
                        if (type != null) { req.Content.Headers.Remove("Content-Type"); req.Content.Headers.TryAddWithoutValidation("Content-Type", type); }
                    }
                    using (var resp = await client.SendAsync(req))
                    {
                        response = new Response { status = (int)resp.StatusCode, Bytes = await resp.Content.ReadAsByteArrayAsync() };
                        foreach (var h in resp.Headers.Concat(resp.Content.Headers)) response.headers.Add(h.Key, string.Join(", ", h.Value));
                    }
                }
            }
            catch (TaskCanceledException) { exception = new TimeoutException(); }
            catch (Exception e) { exception = e; }
        }
    }
}
