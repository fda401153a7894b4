// Stand-in for the game's account ("center") server and game server: one HttpListener on 127.0.0.1. The account
// server's *.py scripts answer plain text; the game server answers /checkLogin and the binary messages of /hr.
// The state starts from world.json and changes in memory as requests come.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;

namespace StandIn
{
    /// <summary>Marks an account-server script handler: the method takes the query and returns the reply text.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class ScriptAttribute : Attribute
    {
        public readonly string name;
        public ScriptAttribute(string name) { this.name = name; }
    }

    public partial class StandInServer
    {
        public readonly int port;
        public readonly JsonObject world;
        HttpListener listener;
        readonly object gate = new object();
        readonly Dictionary<string, MethodInfo> scripts = new Dictionary<string, MethodInfo>();

        /// <summary>Where the server's log lines go.</summary>
        public Action<string> Log = line => Console.WriteLine("[server] " + line);

        public StandInServer(int port, string worldJson)
        {
            this.port = port;
            world = JsonNode.Parse(worldJson).AsObject();
            foreach (MethodInfo m in GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                ScriptAttribute s = m.GetCustomAttribute<ScriptAttribute>();
                if (s != null) scripts[s.name] = m;
                MessageAttribute msg = m.GetCustomAttribute<MessageAttribute>();
                if (msg != null) messages[msg.id] = m;
            }
        }

        public string BaseUrl { get { return "http://127.0.0.1:" + port; } }

        /// <summary>Starts listening; after Stop it can start again with the same state.</summary>
        public void Start()
        {
            listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            HttpListener current = listener;
            new Thread(() => Loop(current)) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            try { listener.Stop(); listener.Close(); } catch (Exception) { }
        }

        void Loop(HttpListener listener)
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (Exception) { return; }
                try
                {
                    lock (gate) Handle(ctx);
                }
                catch (Exception e)
                {
                    Log("error: " + e);
                    ctx.Response.StatusCode = 500;
                }
                try { ctx.Response.Close(); } catch (Exception) { }
            }
        }

        void Handle(HttpListenerContext ctx)
        {
            string path = ctx.Request.Url.AbsolutePath;
            string script = path.Substring(path.LastIndexOf('/') + 1);
            Dictionary<string, string> query = ParseQuery(ctx.Request.Url.Query);
            byte[] body;
            using (MemoryStream ms = new MemoryStream())
            {
                ctx.Request.InputStream.CopyTo(ms);
                body = ms.ToArray();
            }
            if (script.EndsWith(".py") && ctx.Request.HttpMethod == "POST")
                foreach (var pair in ParseQuery("?" + Encoding.UTF8.GetString(body))) query[pair.Key] = pair.Value;

            byte[] reply;
            if (scripts.TryGetValue(script, out MethodInfo m))
            {
                string text = (string)m.Invoke(this, new object[] { query });
                Log(script + " " + string.Join("&", query.Select(p => p.Key + "=" + p.Value)) + " -> " + text);
                reply = Encoding.UTF8.GetBytes(text);
            }
            else if (script == "checkLogin")
            {
                string text = CheckLogin(query, ctx.Response);
                Log("checkLogin uid=" + Get(query, "uid") + " -> " + text);
                reply = Encoding.UTF8.GetBytes(text);
            }
            else if (script == "hr")
            {
                reply = HandlePacket(Get(query, "uid"), ctx.Request.Headers["Cookie"], body);
            }
            else if (path.EndsWith("/version.txt"))
            {
                reply = Encoding.UTF8.GetBytes("version = " + (string)world["resourceBranch"] + "\n");
            }
            else
            {
                Log("no handler for " + path);
                ctx.Response.StatusCode = 404;
                return;
            }
            ctx.Response.ContentLength64 = reply.Length;
            ctx.Response.OutputStream.Write(reply, 0, reply.Length);
        }

        static Dictionary<string, string> ParseQuery(string query)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            foreach (string part in query.TrimStart('?').Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = part.IndexOf('=');
                string key = Uri.UnescapeDataString(eq < 0 ? part : part.Substring(0, eq));
                result[key] = eq < 0 ? "" : Uri.UnescapeDataString(part.Substring(eq + 1).Replace('+', ' '));
            }
            return result;
        }

        internal static string Get(Dictionary<string, string> query, string key)
        {
            return query.TryGetValue(key, out string v) ? v : "";
        }

        /// <summary>The signature the client computes: the upper-cased middle 16 hex digits of the MD5.</summary>
        internal static string Sign(string text)
        {
            return MUtils.Get16Md5Str(text).ToUpper();
        }

        internal JsonArray Array(string key)
        {
            if (!(world[key] is JsonArray a)) world[key] = a = new JsonArray();
            return a;
        }
    }
}
