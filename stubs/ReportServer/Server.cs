// Stand-in for the GalteTec reports server (not the real product): serves the app's API and dashboards from a JSON data file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace ReportServer
{
    public record User(string Login, string Password);

    public record MenuEntry(string Uuid, string Name, int Type);

    public record Item(string Id, string RefId, string ParentId, string Name, int Type);

    public class ReportData
    {
        public List<User> Users { get; set; } = new List<User>();
        public List<MenuEntry> Menu { get; set; } = new List<MenuEntry>();
        public List<Item> Items { get; set; } = new List<Item>();
    }

    public class Server
    {
        private static readonly JsonSerializerOptions ReadOptions = new JsonSerializerOptions { PropertyNameCaseInsensitive = true };
        private static readonly JsonSerializerOptions WriteOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        private readonly HttpListener api = new HttpListener();
        private readonly HttpListener dashboards = new HttpListener();
        private readonly ReportData data;

        public Server(int apiPort, int dashboardPort, string dataFile)
        {
            data = JsonSerializer.Deserialize<ReportData>(File.ReadAllText(dataFile), ReadOptions);
            api.Prefixes.Add($"http://127.0.0.1:{apiPort}/");
            dashboards.Prefixes.Add($"http://127.0.0.1:{dashboardPort}/");
        }

        public void Start()
        {
            api.Start();
            dashboards.Start();
            Task.Run(() => Listen(api, HandleApi));
            Task.Run(() => Listen(dashboards, HandleDashboard));
        }

        public void Stop()
        {
            api.Stop();
            api.Close();
            dashboards.Stop();
            dashboards.Close();
        }

        private static void Listen(HttpListener listener, Action<HttpListenerContext> handler)
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ =>
                {
                    try
                    {
                        handler(context);
                    }
                    catch (Exception)
                    {
                        context.Response.Abort();
                    }
                });
            }
        }

        private void HandleApi(HttpListenerContext context)
        {
            if (context.Request.Url.AbsolutePath != "/test/mobil/list.jsp")
            {
                Send(context, 404, "application/json; charset=utf-8", "{\"error\":\"not_found\"}");
                return;
            }
            // The token request posts its parameters as a form; the others send them in the url.
            var query = context.Request.HttpMethod == "POST" ? HttpUtility.ParseQueryString(new StreamReader(context.Request.InputStream).ReadToEnd()) : context.Request.QueryString;
            var action = query["action"];
            object body;
            var status = 200;
            if (action == "getMenu")
            {
                body = data.Menu.Select((m, i) => new { uuid = m.Uuid, name = m.Name, url = (string)null, countChildrens = data.Items.Count(x => x.ParentId == m.Uuid), defaultMenu = false, sortOrder = i, type = m.Type });
            }
            else if (action == "getNavigationItems")
            {
                var parent = query["uuid"]?.Trim('[', ']');
                body = data.Items.Where(x => parent != null && x.ParentId == parent).Select(x => new { name = x.Name, id = x.Id, refId = x.RefId, parentId = x.ParentId, type = x.Type, numberChildren = data.Items.Count(c => c.ParentId == x.RefId), children = (object)null });
            }
            else if (query["grant_type"] == "password")
            {
                if (data.Users.Any(u => u.Login == query["username"] && u.Password == query["password"]))
                {
                    body = new { token_type = "bearer", access_token = Guid.NewGuid().ToString("N"), expires_in = 3600, refresh_token = Guid.NewGuid().ToString(), scope = "reports" };
                }
                else
                {
                    status = 401;
                    body = new { error = "invalid_grant", error_description = "Wrong login or password" };
                }
            }
            else
            {
                status = 400;
                body = new { error = "unknown_request" };
            }
            Send(context, status, "application/json; charset=utf-8", JsonSerializer.Serialize(body, WriteOptions));
        }

        private void HandleDashboard(HttpListenerContext context)
        {
            var path = context.Request.Url.AbsolutePath;
            var uuid = path.StartsWith("/dashboard/") ? Uri.UnescapeDataString(path.Substring("/dashboard/".Length)) : null;
            var report = data.Items.FirstOrDefault(x => uuid != null && x.RefId == uuid && x.Type == 1);
            if (report == null)
            {
                Send(context, 404, "text/html; charset=utf-8", "<html><body><h1>Not found</h1></body></html>");
                return;
            }
            var name = WebUtility.HtmlEncode(report.Name);
            var id = WebUtility.HtmlEncode(report.RefId);
            Send(context, 200, "text/html; charset=utf-8", $"<html><head><title>{name}</title></head><body><h1>{name}</h1><p>Report {id}</p></body></html>");
        }

        private static void Send(HttpListenerContext context, int status, string contentType, string text)
        {
            var bytes = Encoding.UTF8.GetBytes(text);
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
