// Stand-in for the web services the plug-in talks to: the entitlement, storage, files and
// presentation APIs, served on this machine so the example and the tests can run. It holds no
// entitlement unless a test adds one, so by default the user is not entitled.

using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace StandInServer
{
    public sealed class Server : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _baseUrl;
        private readonly string _token;
        private readonly Dictionary<string, MemoryStream> _files = new Dictionary<string, MemoryStream>();

        public Server(string baseUrl, string token)
        {
            _baseUrl = baseUrl.TrimEnd('/');
            _token = token;
            _listener.Prefixes.Add(_baseUrl + "/");
        }

        /// <summary>
        /// The entitlements answered for the signed-in user, each {product, expires, expirationDate}.
        /// </summary>
        internal JArray Entitlements { get; } = new JArray();

        public void Start()
        {
            _listener.Start();
            Task.Run(ServeAsync);
        }

        public void Dispose() => _listener.Close();

        private async Task ServeAsync()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync().ConfigureAwait(false);
                }
                catch (Exception) when (!_listener.IsListening)
                {
                    return;
                }

                using (var response = context.Response)
                {
                    lock (_files)
                    {
                        var answer = context.Request.Headers["Authorization"] == "Bearer " + _token ? Answer(context.Request) : null;
                        response.StatusCode = answer == null ? 401 : answer.Type == JTokenType.Null ? 404 : 200;
                        var body = Encoding.UTF8.GetBytes(answer?.ToString() ?? "");
                        response.ContentType = "application/json";
                        response.ContentLength64 = body.Length;
                        response.KeepAlive = false;
                        response.OutputStream.Write(body, 0, body.Length);
                    }
                }
            }
        }

        private JToken Answer(HttpListenerRequest request)
        {
            var path = request.Url.AbsolutePath.Trim('/').Split('/');
            string id = null;
            for (var i = 1; i < path.Length; i++)
            {
                if (path[i - 1] == "me" || path[i - 1] == "files")
                {
                    id = path[i];
                    path[i] = "*";
                }
            }

            var route = request.HttpMethod + " " + string.Join("/", path);
            switch (route.ToLowerInvariant())
            {
                case "get api/v1/entitlements/me":
                    return new JObject { ["entitlements"] = Entitlements };
                case "get api/v1/entitlements/me/*/locations":
                    return new JObject { ["product"] = id, ["locations"] = new JArray(new JObject { ["baseUrl"] = _baseUrl, ["displayName"] = id + " library" }) };
                case "post api/v1/storage/files":
                    id = Guid.NewGuid().ToString("N");
                    _files[id] = new MemoryStream();
                    return new JObject { ["fileId"] = id };
                case "post api/v1/storage/files/*/parts" when _files.ContainsKey(id):
                    request.InputStream.CopyTo(_files[id]);
                    return new JObject();
                case "post api/v1/storage/files/*/complete" when _files.ContainsKey(id):
                    return new JObject();
                case "get api/v1/files/*" when _files.ContainsKey(id):
                    return new JObject { ["id"] = id, ["size"] = _files[id].Length };
                case "post api/v0/media":
                    var media = JObject.Parse(new StreamReader(request.InputStream).ReadToEnd());
                    return (string)media["fileId"] is string fileId && _files.ContainsKey(fileId) ? new JObject { ["hash"] = fileId.Substring(0, 12) } : JValue.CreateNull();
                default:
                    return JValue.CreateNull();
            }
        }

        private static void Main(string[] args)
        {
            using (var server = new Server(args[0], args[1]))
            {
                server.Start();
                Console.WriteLine($"Stand-in services on {args[0]}");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
