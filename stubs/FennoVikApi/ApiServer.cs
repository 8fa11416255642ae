// A stand-in of the FennoVik CDN API, not the real API: a small working server that signs in the
// users of its data file and serves their accounts and live resources.
// Usage: FennoVikApi.exe 127.0.0.1:8765 [data.json]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Web.Script.Serialization;

namespace FennoVikApi
{
    public static class ApiServer
    {
        public static void Main(string[] args)
        {
            Start(args[0], args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json"));
            Console.WriteLine("FennoVik API stand-in on http://" + args[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>Serves the data file's users on address (host:port) until the listener is stopped.</summary>
        public static HttpListener Start(string address, string dataFile)
        {
            var json = new JavaScriptSerializer();
            var data = (Dictionary<string, object>)json.DeserializeObject(File.ReadAllText(dataFile));
            var tokens = new Dictionary<string, Dictionary<string, object>>();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://" + address + "/");
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); }
                    catch (HttpListenerException) { return; }
                    catch (ObjectDisposedException) { return; }
                    int status;
                    object body = Answer(context.Request, data, tokens, out status);
                    context.Response.StatusCode = status;
                    if (body != null)
                    {
                        byte[] bytes = Encoding.UTF8.GetBytes(json.Serialize(body));
                        context.Response.ContentType = "application/json";
                        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    }
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        private static object Answer(HttpListenerRequest request, Dictionary<string, object> data, Dictionary<string, Dictionary<string, object>> tokens, out int status)
        {
            status = 200;
            string path = request.Url.AbsolutePath;
            Dictionary<string, object> user;
            if (request.HttpMethod == "POST" && path == "/app/oauth/v1/token/")
            {
                var form = HttpUtility.ParseQueryString(new StreamReader(request.InputStream).ReadToEnd());
                user = ((object[])data["users"]).Cast<Dictionary<string, object>>()
                    .FirstOrDefault(u => (string)u["username"] == form["username"] && (string)u["password"] == form["password"]);
                if (user == null) { status = 401; return null; }
                string token = Guid.NewGuid().ToString("N");
                tokens[token] = user;
                return new { status = 200, person_id = user["person_id"], token, lifetime = 3600 };
            }
            if (request.HttpMethod != "GET" || !tokens.TryGetValue(request.Headers["CDN-AUTH-TOKEN"] ?? "", out user)) { status = 401; return null; }
            var owned = ((object[])user["accounts"]).Cast<string>().ToList();
            var accounts = ((object[])data["accounts"]).Cast<Dictionary<string, object>>().Where(a => owned.Contains((string)a["name"])).ToList();
            if (path == "/app/inventory/v1/accounts/") return accounts;
            var live = Regex.Match(path, "^/cdn/api/v1/([^/]+)/resource/live$");
            string name = Uri.UnescapeDataString(live.Groups[1].Value);
            if (!live.Success || !owned.Contains(name)) { status = 404; return null; }
            var lives = (Dictionary<string, object>)data["lives"];
            return lives.ContainsKey(name) ? lives[name] : new object[0];
        }
    }
}
