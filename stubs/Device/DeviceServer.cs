// Stands in for the audio-over-IP device: its HTTP JSON API, served by the framework's own web
// server on one address and answered from a data file that holds the accounts and each path's
// reply.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace Device
{
    public class DeviceServer
    {
        private const string Success = "{\"status\":0}";
        private const string AuthFailed = "{\"status\":36}";     // MW_STATUS_AUTH_FAILED
        private const string NotLoggedIn = "{\"status\":37}";    // MW_STATUS_NOT_LOGGED_IN

        private readonly string address;
        private readonly Dictionary<string, string> passwordHashes = new Dictionary<string, string>();
        private readonly JsonObject replies;
        private readonly HashSet<string> sids = new HashSet<string>();
        private readonly List<(string Path, string Body)> requests = new List<(string Path, string Body)>();
        private WebApplication app;

        /// <param name="address">ip:port to listen on, e.g. 127.0.0.1:8090</param>
        /// <param name="dataFile">the device's state: its accounts and the reply for each path</param>
        public DeviceServer(string address, string dataFile)
        {
            JsonNode data = JsonNode.Parse(File.ReadAllText(dataFile));
            foreach (JsonNode account in data["accounts"].AsArray())
            {
                passwordHashes[(string)account["username"]] = Sha256Hex((string)account["password"]);
            }
            replies = data["replies"].AsObject();
            this.address = address;
        }

        /// <summary>
        /// The requests received so far, path and body as they arrived.
        /// </summary>
        public List<(string Path, string Body)> Requests
        {
            get { lock (requests) { return new List<(string Path, string Body)>(requests); } }
        }

        public void Start()
        {
            WebApplicationBuilder builder = WebApplication.CreateSlimBuilder();
            builder.Logging.ClearProviders();
            builder.WebHost.UseUrls("http://" + address);
            app = builder.Build();
            app.Run(Serve);
            app.StartAsync().GetAwaiter().GetResult();
        }

        public void Stop()
        {
            app.StopAsync().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Waits until the process is asked to stop (Ctrl+C or SIGTERM), then stops.
        /// </summary>
        public void WaitForShutdown()
        {
            app.WaitForShutdown();
        }

        private async Task Serve(HttpContext context)
        {
            string path = context.Request.Path.Value;
            string body = await new StreamReader(context.Request.Body, Encoding.UTF8).ReadToEndAsync();
            lock (requests) { requests.Add((path, body)); }
            Console.WriteLine("{0} {1}", path, body);

            byte[] answer = Encoding.UTF8.GetBytes(Answer(path, body, context.Request.Headers["Cookie"]));
            context.Response.ContentType = "application/json";
            context.Response.ContentLength = answer.Length;
            await context.Response.Body.WriteAsync(answer);
        }

        private string Answer(string path, string body, string cookie)
        {
            if (path == "/api/user/login")
            {
                return Login(body);
            }
            if (path == "/api/ping")
            {
                return Success;
            }
            string sid = CookieSid(cookie);
            lock (sids)
            {
                if (sid == null || !sids.Contains(sid))
                {
                    return NotLoggedIn;
                }
                if (path == "/api/user/logout")
                {
                    sids.Remove(sid);
                }
                JsonNode reply = replies[path];
                return reply == null ? Success : reply.ToJsonString();
            }
        }

        /// <summary>
        /// The password arrives as the lower-case SHA-256 hex of the account's password.
        /// </summary>
        private string Login(string body)
        {
            string hash;
            try
            {
                JsonNode login = JsonNode.Parse(body);
                if (!passwordHashes.TryGetValue((string)login["username"], out hash) || hash != (string)login["password"])
                {
                    return AuthFailed;
                }
            }
            catch (Exception)
            {
                return AuthFailed;
            }
            string sid = Convert.ToHexString(RandomNumberGenerator.GetBytes(16)).ToLowerInvariant();
            lock (sids) { sids.Add(sid); }
            return "{\"status\":0,\"sid\":\"" + sid + "\"}";
        }

        private static string CookieSid(string cookie)
        {
            foreach (string part in (cookie ?? "").Split(';'))
            {
                string item = part.Trim();
                if (item.StartsWith("sid="))
                {
                    return item.Substring(4);
                }
            }
            return null;
        }

        private static string Sha256Hex(string text)
        {
            return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(text))).ToLowerInvariant();
        }
    }
}
