// Stand-in for the game's web login server (HTTP paths user/…, accounts in memory).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

public static class WebLogin
{
    const int SiteId = 2;
    // a server in maintenance (listed below the open one) and the notices the web server holds
    const int ClosedSiteId = 1;
    const string Notice = "Server notice", ClosedTitle = "Maintenance", ClosedNotice = "S1 is closed for maintenance";

    public static void Start(int port)
    {
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
        listener.Prefixes.Add(string.Format("http://localhost:{0}/", port));
        listener.Start();
        Thread thread = new Thread(() =>
        {
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Serve(ctx));
            }
        });
        thread.IsBackground = true;
        thread.Start();
    }

    static void Serve(HttpListenerContext ctx)
    {
        string reply;
        string type = "application/json";
        try
        {
            Dictionary<string, string> f = Form(ctx.Request);
            string path = ctx.Request.Url.AbsolutePath;
            string name = path.Substring(path.LastIndexOf('/') + 1);
            Console.WriteLine("web {0} {1}", name, string.Join("&", f.Keys));
            if (path.StartsWith("/share/"))
            {
                // the share code image the login reply names (codUrl): blank, as missing art
                type = "image/png";
                reply = "";
            }
            else if (!path.StartsWith("/user/"))
            {
                // no files here (update tables, downloads): as a CDN without them
                ctx.Response.StatusCode = 404;
                reply = "";
            }
            else if (name == "serverList")
            {
                type = "text/xml";
                reply = string.Format("<RECORDS><RECORD><id>{0}</id><site_id>{0}</site_id><site_name>S{0}</site_name>"
                    + "<site_ip>127.0.0.1</site_ip><site_port>{1}</site_port><type>1</type></RECORD>"
                    + "<RECORD><id>{2}</id><site_id>{2}</site_id><site_name>S{2}</site_name>"
                    + "<site_ip>127.0.0.1</site_ip><site_port>{1}</site_port><type>3</type></RECORD></RECORDS>", SiteId, Program.GamePort, ClosedSiteId);
            }
            else
                reply = Json(Answer(name, f));
        }
        catch (Exception e)
        {
            Console.WriteLine("web error: " + e);
            ctx.Response.StatusCode = 500;
            reply = "";
        }
        byte[] bytes = Encoding.UTF8.GetBytes(reply);
        ctx.Response.ContentType = type + "; charset=utf-8";
        ctx.Response.ContentLength64 = bytes.Length;
        ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
        ctx.Response.Close();
    }

    static Dictionary<string, object> Answer(string name, Dictionary<string, string> f)
    {
        Dictionary<string, object> r = new Dictionary<string, object>();
        Account a;
        switch (name)
        {
            case "register":
                if (Get(f, "username") == "" || Get(f, "password") == "")
                    r["result"] = 3;
                else
                    r["result"] = Accounts.Add(f["username"], f["password"]) != null ? 1 : 2;
                break;
            case "getTourist":
                do
                    a = Accounts.Add("guest" + new Random().Next(100000, 999999), Guid.NewGuid().ToString("N").Substring(0, 8));
                while (a == null);
                a.player.tourist = true;
                r["touristID"] = a.name;
                r["password"] = a.password;
                break;
            case "login":
                a = Accounts.Find(Get(f, "username"));
                if (a == null)
                    r["result"] = 2; // unknown account
                else if (Get(f, "type") != "1" && a.password != Get(f, "password"))
                    r["result"] = 3; // wrong password
                else
                {
                    a.sign = Guid.NewGuid().ToString("N");
                    if (Get(f, "mac") != "")
                        a.mac = f["mac"];
                    r["result"] = 1;
                    r["user"] = a.name;
                    r["username"] = a.name;
                    r["password"] = a.password;
                    r["time"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();
                    r["sign"] = a.sign;
                    r["lastloginsite"] = SiteId.ToString();
                    r["loginSites"] = SiteId.ToString();
                }
                break;
            case "bind":
                a = Accounts.Find(Get(f, "oldname"));
                if (Get(f, "newname") == "" || Get(f, "password") == "")
                    r["result"] = 3;
                else if (a == null)
                    r["result"] = 6;
                else
                    r["result"] = Accounts.Rename(a, f["newname"], f["password"]) ? 1 : 2;
                break;
            case "lastLoginUser":
                a = Accounts.ByMac(Get(f, "mac"));
                r["ret"] = a == null ? 1 : 0;
                if (a != null)
                {
                    r["username"] = a.name;
                    r["password"] = a.password;
                }
                break;
            case "selectSite":
                r["result"] = 1;
                break;
            case "getCloseNotice":
                r["ret"] = 1;
                if (Get(f, "siteId") == ClosedSiteId.ToString())
                {
                    r["ret"] = 0;
                    r["title"] = ClosedTitle;
                    r["content"] = ClosedNotice;
                }
                break;
            case "systemNotice":
                r["content"] = Notice;
                break;
            default:
                r["result"] = 0;
                break;
        }
        return r;
    }

    static string Get(Dictionary<string, string> f, string key)
    {
        string v;
        return f.TryGetValue(key, out v) ? v : "";
    }

    static string Json(Dictionary<string, object> r)
    {
        List<string> parts = new List<string>();
        foreach (KeyValuePair<string, object> p in r)
        {
            string v = p.Value is int ? p.Value.ToString()
                : "\"" + p.Value.ToString().Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
            parts.Add("\"" + p.Key + "\":" + v);
        }
        return "{" + string.Join(",", parts) + "}";
    }

    /// <summary>Query string and form fields (url-encoded or multipart).</summary>
    static Dictionary<string, string> Form(HttpListenerRequest req)
    {
        Dictionary<string, string> f = new Dictionary<string, string>();
        AddPairs(f, req.Url.Query.TrimStart('?'));
        if (!req.HasEntityBody)
            return f;
        string body;
        using (StreamReader reader = new StreamReader(req.InputStream, Encoding.UTF8))
            body = reader.ReadToEnd();
        string ctype = req.ContentType ?? "";
        int b = ctype.IndexOf("boundary=");
        if (b < 0)
        {
            AddPairs(f, body);
            return f;
        }
        string boundary = "--" + ctype.Substring(b + 9).Trim('"');
        foreach (string part in body.Split(new[] { boundary }, StringSplitOptions.None))
        {
            int n = part.IndexOf("name=\"");
            int sep = part.IndexOf("\r\n\r\n");
            if (n < 0 || sep < 0)
                continue;
            string key = part.Substring(n + 6, part.IndexOf('"', n + 6) - n - 6);
            string value = part.Substring(sep + 4);
            if (value.EndsWith("\r\n"))
                value = value.Substring(0, value.Length - 2);
            f[key] = value;
        }
        return f;
    }

    static void AddPairs(Dictionary<string, string> f, string s)
    {
        foreach (string pair in s.Split('&'))
        {
            if (pair == "")
                continue;
            int eq = pair.IndexOf('=');
            string key = WebUtility.UrlDecode(eq < 0 ? pair : pair.Substring(0, eq));
            f[key] = eq < 0 ? "" : WebUtility.UrlDecode(pair.Substring(eq + 1));
        }
    }
}
