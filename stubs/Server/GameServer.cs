// Stand-in for the app's server (every https://…example/… address src names, and the legacy
// ServiceApp.asmx/<Op> calls): an HttpListener on 127.0.0.1 that answers each path src calls from
// tables seeded from Data/<TABLE>.json and kept in memory while it runs.
//
// Adding a handler: write a file Handlers/<Area>.cs with
//     public partial class GameServer
//     {
//         [Route("api/subscribers/GetSubscribersV3")]          // the path after the host, case ignored
//         [Route("ServiceApp.asmx/Get_SUBSCRIBERS")]           // legacy ops: "ServiceApp.asmx/<Op>"
//         Answer GetSubscribersV3(Request r) { ... r["username"] ... return Json(rows); }
//     }
// Handlers are found by their [Route] attributes; they read r[name] (query, then form), r.Body,
// use Rows(table) / NewRow() / Insert(table, row) / Str / Int / ParseValues, and answer with Json(value), Soap(value),
// Text(text) or NotFound(). Seed rows: add a row to Data/<TABLE>.json (an array of objects; the
// first row's property order is the table's column order, used by the legacy nQuery inserts).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;

namespace ServerStandIn
{
    /// <summary>Marks a handler method with a path it answers (the path after the host, case ignored).</summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class RouteAttribute : Attribute
    {
        public string Path { get; }
        public RouteAttribute(string path) { Path = path; }
    }

    /// <summary>One request as a handler sees it.</summary>
    public sealed class Request
    {
        public string Method;
        /// <summary>The unescaped path without the leading '/', e.g. "api/general/GetAppSettings".</summary>
        public string Path;
        public Dictionary<string, string> Query = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public Dictionary<string, string> Form = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>The raw body text (a JSON list for CallSevicePOSTList, the form for posts).</summary>
        public string Body = string.Empty;

        /// <summary>A parameter from the query string, else from the form; null when absent.</summary>
        public string this[string name]
        {
            get
            {
                string value;
                if (Query.TryGetValue(name, out value)) return value;
                if (Form.TryGetValue(name, out value)) return value;
                return null;
            }
        }

        /// <summary>A parameter read as an int; the fallback when absent or not a number.</summary>
        public int Int(string name, int fallback = 0)
        {
            int value;
            return int.TryParse(this[name], out value) ? value : fallback;
        }
    }

    /// <summary>What a handler answers.</summary>
    public sealed class Answer
    {
        public int Status = 200;
        public string ContentType = "application/json; charset=utf-8";
        public string Body = string.Empty;
    }

    public partial class GameServer
    {
        static readonly JsonNodeOptions NodeOptions = new JsonNodeOptions { PropertyNameCaseInsensitive = true };
        static readonly JsonSerializerOptions WriteOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        readonly object gate = new object();
        readonly Dictionary<string, List<JsonObject>> tables = new Dictionary<string, List<JsonObject>>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, Func<Request, Answer>> routes = new Dictionary<string, Func<Request, Answer>>(StringComparer.OrdinalIgnoreCase);
        HttpListener listener;
        Thread thread;

        /// <summary>Folder of the seed files (Data/ beside the assembly).</summary>
        public string DataFolder { get; set; }
        /// <summary>Where 404s and handler failures are printed.</summary>
        public Action<string> Log { get; set; } = Console.WriteLine;
        public int Port { get; private set; }
        /// <summary>Base address, e.g. http://127.0.0.1:5080 (the value for GAME_SERVER).</summary>
        public string Url { get { return "http://127.0.0.1:" + Port; } }

        GameServer()
        {
            DataFolder = Path.Combine(Path.GetDirectoryName(typeof(GameServer).Assembly.Location), "Data");
            foreach (MethodInfo method in typeof(GameServer).GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                foreach (RouteAttribute route in method.GetCustomAttributes<RouteAttribute>())
                {
                    routes[route.Path.Trim('/')] = (Func<Request, Answer>)method.CreateDelegate(typeof(Func<Request, Answer>), this);
                }
            }
        }

        /// <summary>Starts listening on 127.0.0.1:port (0 picks a free port).</summary>
        public static GameServer Start(int port)
        {
            GameServer server = new GameServer();
            server.Port = port != 0 ? port : FreePort();
            server.listener = new HttpListener();
            server.listener.Prefixes.Add(server.Url + "/");
            server.listener.Start();
            server.thread = new Thread(server.Listen) { IsBackground = true, Name = "GameServer" };
            server.thread.Start();
            return server;
        }

        public void Stop()
        {
            if (listener == null) return;
            listener.Close();
            listener = null;
        }

        /// <summary>Drops every change: each table is read again from its seed file when next used.</summary>
        public void Reset()
        {
            lock (gate) tables.Clear();
        }

        /// <summary>The live rows of a table (loaded from Data/&lt;table&gt;.json on first use; empty when there is no seed).</summary>
        public List<JsonObject> Rows(string table)
        {
            lock (gate)
            {
                List<JsonObject> rows;
                if (!tables.TryGetValue(table, out rows))
                {
                    rows = new List<JsonObject>();
                    string file = Directory.Exists(DataFolder)
                        ? Directory.GetFiles(DataFolder, "*.json").FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f), table, StringComparison.OrdinalIgnoreCase))
                        : null;
                    if (file != null)
                    {
                        foreach (JsonNode node in JsonNode.Parse(File.ReadAllText(file), NodeOptions).AsArray())
                            rows.Add(node.AsObject());
                    }
                    tables[table] = rows;
                }
                return rows;
            }
        }

        /// <summary>Adds a row; an absent or non-numeric ID gets the next free number. Returns the row.</summary>
        public JsonObject Insert(string table, JsonObject row)
        {
            List<JsonObject> rows = Rows(table);
            int id;
            if (!row.ContainsKey("ID") || !int.TryParse(Str(row, "ID"), out id))
                row["ID"] = rows.Count == 0 ? 1 : rows.Max(r => Int(r, "ID")) + 1;
            rows.Add(row);
            return row;
        }

        // ---- row helpers ------------------------------------------------------------------------

        /// <summary>An empty row whose field names are matched case-insensitively, like the seed rows.</summary>
        public static JsonObject NewRow()
        {
            return new JsonObject(NodeOptions);
        }

        /// <summary>A field as text (numbers as written), null when absent or null.</summary>
        public static string Str(JsonObject row, string key)
        {
            JsonNode node;
            if (row == null || !row.TryGetPropertyValue(key, out node) || node == null) return null;
            JsonValue value = node as JsonValue;
            string text;
            if (value != null && value.TryGetValue(out text)) return text;
            return node.ToJsonString();
        }

        /// <summary>A field as an int (numbers or numeric text), 0 otherwise.</summary>
        public static int Int(JsonObject row, string key)
        {
            int value;
            return int.TryParse(Str(row, key), out value) ? value : 0;
        }

        /// <summary>
        /// The values of a legacy insert's nQuery, e.g. "?ID,'text',12,sysdate": quoted text (with ''
        /// for a quote), numbers, sysdate (now), null, and bare words as they are.
        /// </summary>
        public static List<JsonNode> ParseValues(string query)
        {
            List<JsonNode> values = new List<JsonNode>();
            string text = (query ?? string.Empty).TrimStart('?');
            if (text.Trim().Length == 0) return values;
            int i = 0;
            while (i <= text.Length)
            {
                while (i < text.Length && text[i] == ' ') i++;
                StringBuilder token = new StringBuilder();
                bool quoted = i < text.Length && text[i] == '\'';
                if (quoted)
                {
                    i++;
                    while (i < text.Length)
                    {
                        if (text[i] == '\'' && i + 1 < text.Length && text[i + 1] == '\'') { token.Append('\''); i += 2; }
                        else if (text[i] == '\'') { i++; break; }
                        else token.Append(text[i++]);
                    }
                    while (i < text.Length && text[i] != ',') i++;
                }
                else
                {
                    while (i < text.Length && text[i] != ',') token.Append(text[i++]);
                }
                i++;
                string word = token.ToString();
                double number;
                if (quoted) values.Add(JsonValue.Create(word));
                else if (word.Trim().Equals("null", StringComparison.OrdinalIgnoreCase)) values.Add(null);
                else if (word.Trim().Equals("sysdate", StringComparison.OrdinalIgnoreCase)) values.Add(JsonValue.Create(DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss")));
                else if (double.TryParse(word, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number))
                    values.Add(word.Contains(".") ? JsonValue.Create(number) : JsonValue.Create((long)number));
                else values.Add(JsonValue.Create(word.Trim()));
            }
            return values;
        }

        // ---- answers ----------------------------------------------------------------------------

        /// <summary>JSON of a value: rows, a JsonNode, null, a number, or any object.</summary>
        public static Answer Json(object value)
        {
            return new Answer { Body = ToJson(value) };
        }

        /// <summary>
        /// The form an ASP.NET .asmx method returning a string answers with:
        /// &lt;?xml …?&gt;\r\n&lt;string xmlns="http://tempuri.org/"&gt;JSON&lt;/string&gt;. Use it for the ops whose callers
        /// strip that wrapper (they compare the stripped text with "\r\n[]"); the others answer Json.
        /// </summary>
        public static Answer Soap(object value)
        {
            return new Answer
            {
                ContentType = "text/xml; charset=utf-8",
                Body = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<string xmlns=\"http://tempuri.org/\">" + ToJson(value) + "</string>"
            };
        }

        public static Answer Text(string text)
        {
            return new Answer { ContentType = "text/plain; charset=utf-8", Body = text ?? string.Empty };
        }

        public static Answer NotFound(string what = "")
        {
            return new Answer { Status = 404, ContentType = "text/plain; charset=utf-8", Body = "not found " + what };
        }

        static string ToJson(object value)
        {
            if (value == null) return "null";
            JsonNode node = value as JsonNode;
            if (node != null) return node.ToJsonString(WriteOptions);
            IEnumerable<JsonObject> rows = value as IEnumerable<JsonObject>;
            if (rows != null) return new JsonArray(rows.Select(r => r.DeepClone()).ToArray()).ToJsonString(WriteOptions);
            return JsonSerializer.Serialize(value, WriteOptions);
        }

        // ---- listener ---------------------------------------------------------------------------

        void Listen()
        {
            while (true)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                try { Serve(context); }
                catch (Exception e) { Log("[server] failed to answer: " + e.Message); }
            }
        }

        void Serve(HttpListenerContext context)
        {
            Request request = Read(context.Request);
            Answer answer;
            Func<Request, Answer> handler = Find(request.Path);
            if (handler == null)
            {
                Log("[server] 404 " + request.Method + " /" + request.Path + context.Request.Url.Query);
                answer = NotFound("/" + request.Path);
            }
            else
            {
                try
                {
                    lock (gate) answer = handler(request);
                }
                catch (Exception e)
                {
                    Log("[server] 500 " + request.Method + " /" + request.Path + ": " + e);
                    answer = new Answer { Status = 500, ContentType = "text/plain; charset=utf-8", Body = e.Message };
                }
            }
            // Image and audio bodies carry one byte per character (Latin-1); text goes as UTF-8.
            bool binary = answer.ContentType.StartsWith("image/") || answer.ContentType.StartsWith("audio/");
            byte[] bytes = (binary ? Encoding.Latin1 : Encoding.UTF8).GetBytes(answer.Body ?? string.Empty);
            context.Response.StatusCode = answer.Status;
            context.Response.ContentType = answer.ContentType;
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        Func<Request, Answer> Find(string path)
        {
            Func<Request, Answer> handler;
            if (routes.TryGetValue(path, out handler)) return handler;
            // A legacy op answers under any folder before ServiceApp.asmx.
            int legacy = path.IndexOf("ServiceApp.asmx/", StringComparison.OrdinalIgnoreCase);
            if (legacy > 0 && routes.TryGetValue(path.Substring(legacy), out handler)) return handler;
            return null;
        }

        static Request Read(HttpListenerRequest http)
        {
            Request request = new Request
            {
                Method = http.HttpMethod,
                Path = Uri.UnescapeDataString(http.Url.AbsolutePath).Trim('/'),
            };
            ParsePairs(http.Url.Query.TrimStart('?'), request.Query);
            if (http.HasEntityBody)
            {
                byte[] body;
                using (MemoryStream memory = new MemoryStream())
                {
                    http.InputStream.CopyTo(memory);
                    body = memory.ToArray();
                }
                request.Body = Encoding.UTF8.GetString(body);
                string type = http.ContentType ?? string.Empty;
                if (type.StartsWith("application/x-www-form-urlencoded", StringComparison.OrdinalIgnoreCase))
                    ParsePairs(request.Body, request.Form);
                else if (type.StartsWith("multipart/form-data", StringComparison.OrdinalIgnoreCase))
                    ParseMultipart(request.Body, type, request.Form);
            }
            return request;
        }

        static void ParsePairs(string text, Dictionary<string, string> into)
        {
            foreach (string pair in text.Split('&'))
            {
                if (pair.Length == 0) continue;
                int eq = pair.IndexOf('=');
                string key = Decode(eq < 0 ? pair : pair.Substring(0, eq));
                string value = eq < 0 ? string.Empty : Decode(pair.Substring(eq + 1));
                if (!into.ContainsKey(key)) into[key] = value;
            }
        }

        static string Decode(string text)
        {
            return Uri.UnescapeDataString(text.Replace('+', ' '));
        }

        static void ParseMultipart(string body, string contentType, Dictionary<string, string> into)
        {
            int at = contentType.IndexOf("boundary=", StringComparison.OrdinalIgnoreCase);
            if (at < 0) return;
            string boundary = "--" + contentType.Substring(at + 9).Trim('"');
            foreach (string part in body.Split(new[] { boundary }, StringSplitOptions.None))
            {
                int headerEnd = part.IndexOf("\r\n\r\n", StringComparison.Ordinal);
                if (headerEnd < 0) continue;
                string headers = part.Substring(0, headerEnd);
                int name = headers.IndexOf("name=\"", StringComparison.OrdinalIgnoreCase);
                if (name < 0) continue;
                int nameEnd = headers.IndexOf('"', name + 6);
                string key = headers.Substring(name + 6, nameEnd - name - 6);
                string value = part.Substring(headerEnd + 4);
                if (value.EndsWith("\r\n")) value = value.Substring(0, value.Length - 2);
                if (!into.ContainsKey(key)) into[key] = value;
            }
        }

        static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }
    }
}
