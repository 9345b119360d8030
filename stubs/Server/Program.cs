// Stand-in for the experiences service (FentaRen: GetExperiences, GetChannelGroup) and the analytics
// service (Hit): a small HTTP program on 127.0.0.1 that answers from the catalogue in data/ and serves
// its media files. Usage: Server PORT [DATA_DIR]; PORT 0 picks a free port.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

namespace StandInServer
{
    /// <summary>
    /// The clients POST a request's JSON to /api/v1/FentaRen/OPERATION or /api/v1/Analytics/Hit and get the
    /// response object itself. GET /media/PATH serves data/media/PATH (query ignored); GET /hits lists the hits.
    /// </summary>
    public static class Program
    {
        static readonly JsonSerializerOptions output = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
        static readonly List<string> hits = new List<string>();
        static JsonObject catalogue;
        static string mediaDir;

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 5080;
            string dataDir = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "data");
            catalogue = Expand(JsonNode.Parse(File.ReadAllText(Path.Combine(dataDir, "catalogue.json"))).AsObject());
            mediaDir = Path.Combine(dataDir, "media");
            HttpListener listener = Listen(port, out port);
            Console.WriteLine("listening http://127.0.0.1:" + port + "/");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                Task.Run(() => Handle(context));
            }
        }

        /// <summary>
        /// With port 0 a free port is asked of the system, again if another program takes it first.
        /// </summary>
        static HttpListener Listen(int port, out int bound)
        {
            for (int attempt = 0; ; attempt++)
            {
                bound = port != 0 ? port : FreePort();
                HttpListener listener = new HttpListener();
                listener.Prefixes.Add("http://127.0.0.1:" + bound + "/");
                try
                {
                    listener.Start();
                    return listener;
                }
                catch (HttpListenerException) when (port == 0 && attempt < 10)
                {
                    listener.Close();
                }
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

        static void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string path = request.Url.AbsolutePath;
            string method = request.HttpMethod;
            // Media paths point back at this program under the host name the client used.
            string self = "http://" + (request.Headers["Host"] ?? request.Url.Authority);
            try
            {
                if (method == "POST" && path == "/api/v1/FentaRen/GetExperiences")
                    Reply(context, 200, GetExperiences(ReadBody(request), self).ToJsonString(output));
                else if (method == "POST" && path == "/api/v1/FentaRen/GetChannelGroup")
                    Reply(context, 200, GetChannelGroup(ReadBody(request), self).ToJsonString(output));
                else if (method == "POST" && path == "/api/v1/Analytics/Hit")
                    Reply(context, 200, Hit(ReadBody(request)));
                else if (method == "GET" && path == "/hits")
                    lock (hits)
                        Reply(context, 200, "[" + string.Join(",", hits) + "]");
                else if (method == "GET" && path.StartsWith("/media/"))
                    ServeMedia(context, Uri.UnescapeDataString(path.Substring("/media/".Length)));
                else
                    Reply(context, 404, "{}");
            }
            catch (JsonException e)
            {
                Reply(context, 400, JsonSerializer.Serialize(new { Error = e.Message }, output));
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                try { Reply(context, 500, "{}"); } catch (Exception) { }
            }
        }

        static JsonElement ReadBody(HttpListenerRequest request)
        {
            using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                string text = reader.ReadToEnd();
                using (JsonDocument document = JsonDocument.Parse(string.IsNullOrWhiteSpace(text) ? "{}" : text))
                    return document.RootElement.Clone();
            }
        }

        #region Operations

        /// <summary>
        /// The experiences named by ExperienceIds and by MarkerKey, the groups named by ExperienceGroups with
        /// their experiences, and the media contents that all of these refer to.
        /// </summary>
        static JsonObject GetExperiences(JsonElement request, string self)
        {
            lock (catalogue)
            {
                JsonArray experiences = new JsonArray();
                JsonArray groups = new JsonArray();
                foreach (long id in Ids(request, "ExperienceIds"))
                    if (Find("Experiences", id) is JsonNode experience)
                        experiences.Add(experience.DeepClone());
                string markerKey = Text(request, "MarkerKey");
                if (markerKey != null)
                    foreach (JsonNode experience in catalogue["Experiences"].AsArray())
                        if (Objects(experience).Any(o => o["MarkerKey"] is JsonValue key && (string)key == markerKey)
                            && !experiences.Any(e => (long)e["Id"] == (long)experience["Id"]))
                            experiences.Add(experience.DeepClone());
                foreach (long id in Ids(request, "ExperienceGroups"))
                    if (Find("ExperienceGroups", id) is JsonNode entry)
                    {
                        JsonObject group = entry.DeepClone().AsObject();
                        JsonArray members = new JsonArray();
                        foreach (JsonNode member in group["ExperienceIds"].AsArray())
                            members.Add(Find("Experiences", (long)member).DeepClone());
                        group.Remove("ExperienceIds");
                        group["Experiences"] = members;
                        groups.Add(group);
                    }
                JsonObject answer = new JsonObject { ["ExperienceGroups"] = groups, ["Experiences"] = experiences };
                answer["MediaContents"] = new JsonArray(MediaIds(answer).Select(id => Media(id, self)).Where(m => m != null).ToArray());
                answer["SupportedFeatures"] = catalogue["SupportedFeatures"]?.DeepClone();
                return answer;
            }
        }

        static JsonObject GetChannelGroup(JsonElement request, string self)
        {
            lock (catalogue)
            {
                string channelId = Text(request, "ChannelId");
                JsonNode entry = catalogue["Channels"].AsArray().FirstOrDefault(c => (string)c["ChannelId"] == channelId);
                if (entry == null)
                    return new JsonObject();
                JsonObject channel = entry.DeepClone().AsObject();
                if (channel["ImageMCId"] != null)
                {
                    channel["ImageUrl"] = (string)Media((long)channel["ImageMCId"], self)?["Path"];
                    channel.Remove("ImageMCId");
                }
                return new JsonObject { ["Channel"] = channel };
            }
        }

        static string Hit(JsonElement body)
        {
            string hit = JsonSerializer.Serialize(body, output);
            lock (hits)
                hits.Add(hit);
            Console.WriteLine("hit: " + hit);
            return "{}";
        }

        #endregion

        #region Catalogue

        /// <summary>
        /// Writes out the catalogue's shorthands: a content's Markers name entries of Markers by key (an object
        /// adds fields to the named entry), and each configuration adds to DefaultConfiguration.
        /// </summary>
        static JsonObject Expand(JsonObject data)
        {
            JsonNode defaults = data["DefaultConfiguration"] ?? new JsonObject();
            JsonArray markers = data["Markers"]?.AsArray() ?? new JsonArray();
            foreach (JsonNode experience in data["Experiences"].AsArray())
                foreach (JsonObject content in experience["Contents"].AsArray().Select(c => c.AsObject()))
                {
                    if (content["Markers"] is JsonArray used)
                        content["Markers"] = new JsonArray(used.Select(m => Merge(
                            markers.First(t => (string)t["MarkerKey"] == (string)(m is JsonObject o ? o["MarkerKey"] : m)), m as JsonObject)).ToArray());
                    if (content["Configurations"] is JsonArray configurations)
                        content["Configurations"] = new JsonArray(configurations.Select(c => Merge(defaults, c.AsObject())).ToArray());
                }
            return data;
        }

        static JsonNode Merge(JsonNode original, JsonObject additions)
        {
            JsonObject merged = original.DeepClone().AsObject();
            if (additions != null)
                foreach (KeyValuePair<string, JsonNode> field in additions)
                    merged[field.Key] = field.Value?.DeepClone();
            return merged;
        }

        static JsonNode Find(string list, long id)
        {
            return catalogue[list].AsArray().FirstOrDefault(n => (long)n["Id"] == id);
        }

        /// <summary>
        /// Every media content id in an answer: the values of fields named ...MCId and the items of ...MCIds.
        /// </summary>
        static SortedSet<long> MediaIds(JsonNode answer)
        {
            SortedSet<long> ids = new SortedSet<long>();
            foreach (JsonObject item in Objects(answer))
                foreach (KeyValuePair<string, JsonNode> field in item)
                    if (field.Key.EndsWith("MCId") && field.Value is JsonValue)
                        ids.Add((long)field.Value);
                    else if (field.Key.EndsWith("MCIds") && field.Value is JsonArray list)
                        foreach (JsonNode id in list)
                            ids.Add((long)id);
            return ids;
        }

        static IEnumerable<JsonObject> Objects(JsonNode node)
        {
            if (node is JsonObject item)
            {
                yield return item;
                foreach (KeyValuePair<string, JsonNode> field in item)
                    foreach (JsonObject inner in Objects(field.Value))
                        yield return inner;
            }
            else if (node is JsonArray list)
                foreach (JsonNode element in list)
                    foreach (JsonObject inner in Objects(element))
                        yield return inner;
        }

        /// <summary>
        /// A media content of the answer: a File becomes an absolute URL on this program and the file's size.
        /// </summary>
        static JsonObject Media(long id, string self)
        {
            if (!(Find("MediaContents", id) is JsonNode entry))
                return null;
            JsonObject media = entry.DeepClone().AsObject();
            string file = (string)media["File"];
            if (file != null)
            {
                FileInfo info = new FileInfo(Path.Combine(mediaDir, file));
                media.Remove("File");
                media["Path"] = self + "/media/" + file;
                media["Size"] = info.Exists ? info.Length : ((long?)media["Size"] ?? 0);
            }
            return media;
        }

        #endregion

        #region HTTP

        static List<long> Ids(JsonElement request, string name)
        {
            List<long> ids = new List<long>();
            if (request.ValueKind == JsonValueKind.Object && request.TryGetProperty(name, out JsonElement list) && list.ValueKind == JsonValueKind.Array)
                foreach (JsonElement id in list.EnumerateArray())
                    ids.Add(id.ValueKind == JsonValueKind.String ? long.Parse(id.GetString()) : id.TryGetInt64(out long whole) ? whole : (long)id.GetDouble());
            return ids;
        }

        static string Text(JsonElement request, string name)
        {
            return request.ValueKind == JsonValueKind.Object && request.TryGetProperty(name, out JsonElement value)
                && value.ValueKind == JsonValueKind.String ? value.GetString() : null;
        }

        static void ServeMedia(HttpListenerContext context, string relative)
        {
            string file = Path.Combine(mediaDir, relative);
            if (!File.Exists(file))
                Reply(context, 404, "{}");
            else
                Send(context, 200, File.ReadAllBytes(file), ContentType(file));
        }

        static string ContentType(string file)
        {
            switch (Path.GetExtension(file))
            {
                case ".png": return "image/png";
                case ".html": return "text/html; charset=utf-8";
                case ".json": return "application/json";
                case ".xml": return "application/xml";
                case ".mp4": return "video/mp4";
                case ".zip": return "application/zip";
                default: return "application/octet-stream";
            }
        }

        static void Reply(HttpListenerContext context, int status, string json)
        {
            Send(context, status, Encoding.UTF8.GetBytes(json), "application/json; charset=utf-8");
        }

        static void Send(HttpListenerContext context, int status, byte[] body, string type)
        {
            HttpListenerResponse response = context.Response;
            response.StatusCode = status;
            response.ContentType = type;
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
            response.Close();
        }

        #endregion
    }
}
