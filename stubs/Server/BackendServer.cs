// Stands in for the company's back end (profile, order, job, assignment, notification, chat and
// logging services), which cannot be had: a plain HTTP server on 127.0.0.1 that answers from a
// data folder and computes nothing.
//
// Data folder layout:
// - A request METHOD /a/b/c (query ignored) is answered with the file DATA/METHOD/a/b/c.json.
//   A trailing "/" is ignored. Where a segment has no file or folder of its own name, a file or
//   folder named "_" stands for any value (ids): GET /profile/Candidates/42/ProfileDetails is
//   answered by GET/profile/Candidates/42/ProfileDetails.json, else by
//   GET/profile/Candidates/_/ProfileDetails.json.
// - The country list the app boots from (Master.CountryNames = Master.MultiCountry + "Countries",
//   the host setting Master.MultiCountry to this server's address) is GET/Countries.json.
// - In every answer "{server}" is replaced by this server's base address ("http://127.0.0.1:PORT/",
//   with the trailing slash), so service addresses in the country list point back here.
// - A file whose first line is "HTTP <code>" answers with that status; the lines after it up to
//   the first empty line are response headers ("Name: value"); the rest is the body.
// - With no file, the answer is 200 {"Responses":[{"StatusCode":"200","StatusMessage":"OK"}]}.
//
// Every request (method, path, query, body) is kept in Requests and, when a log folder is given
// (Start argument, or env DRAVEREL_SERVER_LOG), appended to LOGFOLDER/requests.log as one JSON line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading.Tasks;

namespace DraveRel.Server
{
    public class RequestRecord
    {
        public string Method { get; set; }
        public string Path { get; set; }
        public string Query { get; set; }
        public string Body { get; set; }
    }

    public class BackendServer
    {
        public const string DefaultEnvelope = "{\"Responses\":[{\"StatusCode\":\"200\",\"StatusMessage\":\"OK\"}]}";

        static readonly JsonSerializerOptions LogJson = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
        readonly List<RequestRecord> requests = new List<RequestRecord>();
        readonly object gate = new object();
        HttpListener listener;
        string dataFolder;
        string logFile;

        public string BaseAddress { get; private set; }

        /// <summary>A copy of the requests received so far, in order.</summary>
        public List<RequestRecord> Requests
        {
            get { lock (gate) return requests.ToList(); }
        }

        /// <summary>Starts listening on 127.0.0.1:port (0 = a free port) and returns the base address.</summary>
        public string Start(string dataFolder, int port = 0, string logFolder = null)
        {
            this.dataFolder = Path.GetFullPath(dataFolder);
            logFolder = logFolder ?? Environment.GetEnvironmentVariable("DRAVEREL_SERVER_LOG");
            if (!string.IsNullOrEmpty(logFolder))
            {
                Directory.CreateDirectory(logFolder);
                logFile = Path.Combine(logFolder, "requests.log");
            }
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            BaseAddress = "http://127.0.0.1:" + port + "/";
            listener = new HttpListener();
            listener.Prefixes.Add(BaseAddress);
            listener.Start();
            Task.Run(Loop);
            return BaseAddress;
        }

        public void Stop()
        {
            listener?.Close();
            listener = null;
        }

        async Task Loop()
        {
            var l = listener;
            while (l != null && l.IsListening)
            {
                HttpListenerContext context;
                try { context = await l.GetContextAsync(); }
                catch (Exception) { return; }
                _ = Task.Run(() => Answer(context));
            }
        }

        void Answer(HttpListenerContext context)
        {
            var request = context.Request;
            string body;
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                body = reader.ReadToEnd();
            var record = new RequestRecord
            {
                Method = request.HttpMethod,
                Path = request.Url.AbsolutePath,
                Query = request.Url.Query.TrimStart('?'),
                Body = body
            };
            lock (gate)
            {
                requests.Add(record);
                if (logFile != null)
                    File.AppendAllText(logFile, JsonSerializer.Serialize(record, LogJson) + "\n");
            }

            var segments = record.Path.Split('/', StringSplitOptions.RemoveEmptyEntries).Select(Uri.UnescapeDataString).ToArray();
            var file = segments.Length == 0 ? null : Find(Path.Combine(dataFolder, record.Method), segments, 0);
            var text = file == null ? DefaultEnvelope : File.ReadAllText(file);
            text = text.Replace("{server}", BaseAddress);

            var response = context.Response;
            response.StatusCode = 200;
            if (text.StartsWith("HTTP "))
            {
                var lines = text.Split('\n').Select(x => x.TrimEnd('\r')).ToList();
                response.StatusCode = int.Parse(lines[0].Substring(5).Trim());
                int i = 1;
                for (; i < lines.Count && lines[i].Length > 0; i++)
                {
                    var colon = lines[i].IndexOf(':');
                    response.AddHeader(lines[i].Substring(0, colon).Trim(), lines[i].Substring(colon + 1).Trim());
                }
                text = string.Join("\n", lines.Skip(i + 1));
            }
            var bytes = Encoding.UTF8.GetBytes(text);
            response.ContentType = "application/json; charset=utf-8";
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }

        // The file for segments[index..] under folder: each segment by its own name first, else "_".
        static string Find(string folder, string[] segments, int index)
        {
            foreach (var name in new[] { segments[index], "_" })
            {
                if (index == segments.Length - 1)
                {
                    var file = Path.Combine(folder, name + ".json");
                    if (File.Exists(file))
                        return file;
                }
                else if (Directory.Exists(Path.Combine(folder, name)))
                {
                    var found = Find(Path.Combine(folder, name), segments, index + 1);
                    if (found != null)
                        return found;
                }
            }
            return null;
        }
    }
}
