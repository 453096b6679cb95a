// Stand-in for Unity's UnityEngine.Networking: UnityWebRequest, UnityWebRequestAsyncOperation,
// DownloadHandler(Buffer) and UploadHandler(Raw), doing real HTTP with one shared HttpClient (WebCall, also used by WWW).
// The environment variable GAME_SERVER (read at each request, e.g. http://127.0.0.1:5080) sends
// every http(s) request to that base with the same path and query; unset, the named address is used.
// Each call is made to the end when it is sent (blocking, at most `timeout` seconds or 30 s), so
// web calls reach the server in the order they are sent; a coroutine that yields one resumes in the next frame.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        internal byte[] m_data;
        public byte[] data => m_data;
        public string text
        {
            get
            {
                if (m_data == null) return "";
                string s = Encoding.UTF8.GetString(m_data);
                return s.Length > 0 && s[0] == '\uFEFF' ? s.Substring(1) : s;
            }
        }
    }

    public class DownloadHandlerBuffer : DownloadHandler { }

    public class UploadHandler
    {
        internal byte[] m_data;
        public byte[] data => m_data;
        public string contentType { get; set; }
    }

    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) { m_data = data; }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
        public override bool isDone => webRequest.call != null && webRequest.call.Done;
        protected internal override void WaitUntilDone() { webRequest.call?.Wait(); }
    }

    public class UnityWebRequest : IDisposable
    {
        internal WebCall call;
        readonly Dictionary<string, string> headers = new Dictionary<string, string>();

        public string url { get; set; }
        public string method { get; set; }
        public int timeout { get; set; }               // seconds; 0 = no limit of its own
        public DownloadHandler downloadHandler { get; set; }
        public UploadHandler uploadHandler { get; set; }

        // As in Unity, a request built with new has no handlers; Get and Post attach them.
        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, "GET") { downloadHandler = new DownloadHandlerBuffer() };
        public static UnityWebRequest Post(string uri, WWWForm formData) => new UnityWebRequest(uri, "POST")
        {
            downloadHandler = new DownloadHandlerBuffer(),
            uploadHandler = new UploadHandlerRaw(formData.data) { contentType = "application/x-www-form-urlencoded" }
        };
        public static string EscapeURL(string s) => WWW.EscapeURL(s);

        public void SetRequestHeader(string name, string value) { headers[name] = value; }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (call == null) call = WebCall.Start(method, url, uploadHandler?.data, uploadHandler?.contentType ?? "application/octet-stream", headers, timeout, this);
            return new UnityWebRequestAsyncOperation { webRequest = this };
        }

        internal void Finish(WebCall c) { if (downloadHandler != null) downloadHandler.m_data = c.body; }

        public bool isNetworkError => call != null && call.Done && call.networkError;
        public bool isHttpError => call != null && call.Done && !call.networkError && call.status >= 400;
        public string error => call == null || !call.Done ? null
            : call.networkError ? call.error
            : call.status >= 400 ? "HTTP/1.1 " + call.status + " " + call.reason : null;

        public void Dispose() { }
    }

    // One HTTP call on the shared client. Wait() blocks until it ends (bounded by its timeout).
    internal sealed class WebCall
    {
        static readonly HttpClient client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };
        const int CapSeconds = 30;

        Task task;
        UnityWebRequest owner;
        internal int status;
        internal string reason = "", error;
        internal bool networkError;
        internal byte[] body;
        bool done;
        internal bool Done { get { if (!done && task != null && task.IsCompleted) Settle(); return done; } }

        // GAME_SERVER redirects every http(s) address to this machine, keeping path and query.
        internal static string Target(string url)
        {
            string server = Environment.GetEnvironmentVariable("GAME_SERVER");
            if (string.IsNullOrEmpty(server) || !Uri.TryCreate(url, UriKind.Absolute, out Uri u) || (u.Scheme != "http" && u.Scheme != "https")) return url;
            return server.TrimEnd('/') + u.PathAndQuery;
        }

        internal static WebCall Start(string method, string url, byte[] content, string contentType, Dictionary<string, string> headers, int timeout, UnityWebRequest owner)
        {
            var c = new WebCall { owner = owner };
            int seconds = timeout > 0 ? Math.Min(timeout, CapSeconds) : CapSeconds;
            HttpRequestMessage req;
            try { req = new HttpRequestMessage(new HttpMethod(method ?? "GET"), Target(url)); }
            catch (Exception) { c.Fail("Malformed URL"); c.Settle(); return c; }
            if (content != null)
            {
                req.Content = new ByteArrayContent(content);
                if (contentType != null) req.Content.Headers.TryAddWithoutValidation("Content-Type", contentType);
            }
            if (headers != null)
                foreach (var h in headers)
                    if (!req.Headers.TryAddWithoutValidation(h.Key, h.Value) && req.Content != null)
                    { req.Content.Headers.Remove(h.Key); req.Content.Headers.TryAddWithoutValidation(h.Key, h.Value); }
            c.task = Task.Run(async () =>
            {
                using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(seconds));
                try
                {
                    using var resp = await client.SendAsync(req, cts.Token).ConfigureAwait(false);
                    c.status = (int)resp.StatusCode;
                    c.reason = resp.ReasonPhrase ?? "";
                    c.body = await resp.Content.ReadAsByteArrayAsync(cts.Token).ConfigureAwait(false);
                }
                catch (OperationCanceledException) { c.Fail("Request timeout"); }
                catch (HttpRequestException e) when (e.InnerException is SocketException se && se.SocketErrorCode == SocketError.HostNotFound) { c.Fail("Cannot resolve destination host"); }
                catch (HttpRequestException) { c.Fail("Cannot connect to destination host"); }
                catch (Exception e) { c.Fail(e.Message); }
            });
            c.Wait();
            return c;
        }

        void Fail(string message) { networkError = true; error = message; status = 0; body = null; }

        void Settle()
        {
            if (done) return;
            done = true;
            owner?.Finish(this);
        }

        internal void Wait()
        {
            if (done) return;
            if (!task.Wait(TimeSpan.FromSeconds(CapSeconds + 5))) Fail("Request timeout");
            Settle();
        }
    }
}
