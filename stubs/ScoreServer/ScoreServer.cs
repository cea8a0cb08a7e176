// Stand-in for the game's score server (its PHP pages are not part of the project) and for the
// status API that Twitter.cs posts to. A small HTTP server on 127.0.0.1 that keeps what it is sent
// in memory and answers from it. The game reaches it through http_proxy, so the addresses written
// in the scripts stay as they are.
//   ScoreServer [port, 8080 by default] [page=key ...]   (a page's key for its hash check)
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

public sealed class ScoreServer
{
    // The keys that each script hashes with, as written in the scripts.
    public readonly Dictionary<string, string> Keys = new Dictionary<string, string>
    {
        { "login.php", "YOUR_LOGIN_SECRET_KEY" }, { "get_sumero.php", "YOUR_LOGIN_SECRET_KEY" },
        { "push_session.php", "YOUR_SECRET_KEY" }, { "addscore.php", "YOUR_SCORE_SECRET_KEY" },
        { "addsession.php", "SECRET_KEY_PLACEHOLDER" }, { "add_session_results.php", "SECRET_KEY_PLACEHOLDER" },
    };
    public readonly List<Dictionary<string, string>> Users = new List<Dictionary<string, string>>();
    public readonly List<Dictionary<string, string>> Sessions = new List<Dictionary<string, string>>();
    public readonly List<Dictionary<string, string>> Scores = new List<Dictionary<string, string>>();
    public readonly List<string> Statuses = new List<string>();
    public readonly List<string> Log = new List<string>();   // each request's address, as a server's access log keeps it
    readonly TcpListener listener;

    public ScoreServer(int port)
    {
        listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Task.Run(Accept);
    }

    public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }
    public void Stop() { listener.Stop(); }

    public static void Main(string[] args)
    {
        ScoreServer server = new ScoreServer(args.Length > 0 ? int.Parse(args[0]) : 8080);
        foreach (string[] setting in args.Skip(1).Select(a => a.Split(new[] { '=' }, 2)))
            server.Keys[setting[0]] = setting[1];
        Console.WriteLine("score server on 127.0.0.1:" + server.Port);
        Task.Delay(-1).Wait();
    }

    async Task Accept()
    {
        while (true)
        {
            TcpClient client;
            try { client = await listener.AcceptTcpClientAsync(); }
            catch (Exception) { return; }
            _ = Task.Run(() => Serve(client));
        }
    }

    void Serve(TcpClient client)
    {
        using (client)
        using (NetworkStream stream = client.GetStream())
        {
            StreamReader reader = new StreamReader(stream, Encoding.UTF8);
            string[] request = (reader.ReadLine() ?? "").Split(' ');
            int length = 0;
            for (string header = reader.ReadLine(); !string.IsNullOrEmpty(header); header = reader.ReadLine())
                if (header.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)) length = int.Parse(header.Substring(15).Trim());
            char[] body = new char[length];
            for (int read = 0; read < length;) read += reader.Read(body, read, length - read);
            Uri url = new Uri(new Uri("http://localhost/"), request.Length > 1 ? request[1] : "/");
            Dictionary<string, string> fields = Fields(url.Query.TrimStart('?'));
            foreach (var field in Fields(new string(body))) fields[field.Key] = field.Value;
            int status = 200;
            string answer;
            lock (this)
            {
                Log.Add(url.PathAndQuery);
                answer = Answer(url.AbsolutePath, fields, ref status);
            }
            byte[] content = Encoding.UTF8.GetBytes(answer);
            byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + (status == 200 ? " OK" : " Refused") + "\r\nContent-Type: text/plain\r\nContent-Length: " + content.Length + "\r\nConnection: close\r\n\r\n");
            stream.Write(head, 0, head.Length);
            stream.Write(content, 0, content.Length);
        }
    }

    static Dictionary<string, string> Fields(string text)
    {
        return text.Split('&').Where(p => p.Length > 0).Select(p => p.Split(new[] { '=' }, 2))
            .GroupBy(p => p[0]).ToDictionary(g => g.Key, g => Uri.UnescapeDataString((g.Last().Length > 1 ? g.Last()[1] : "").Replace('+', ' ')));
    }

    string Answer(string path, Dictionary<string, string> f, ref int status)
    {
        string page = path.EndsWith("/statuses/update.json") ? "statuses/update.json" : path.Substring(path.LastIndexOf('/') + 1);
        string key;
        if (Keys.TryGetValue(page, out key) && Get(f, "hash") != Md5(Signed(page, f) + key))
        {
            status = 403;
            return "wrong hash";
        }
        switch (page)
        {
            case "login.php":
                Dictionary<string, string> user = Users.FirstOrDefault(u => u["name"] == Get(f, "name"));
                if (user == null)
                {
                    user = new Dictionary<string, string>(f) { ["id"] = (Users.Count + 1).ToString() };
                    Users.Add(user);
                }
                return user["password"] == Get(f, "password") ? user["id"] : "";
            case "push_session.php":
            case "addsession.php":
                Dictionary<string, string> session = new Dictionary<string, string>(f) { ["id"] = (Sessions.Count + 1).ToString() };
                Sessions.Add(session);
                return session["id"];
            case "get_session_id.php":
                return Sessions.Where(s => Get(s, "user_id") == Get(f, "user_id") && Get(s, "session_start_local") == Get(f, "session_start_local")).Select(s => s["id"]).LastOrDefault() ?? "";
            case "add_session_results.php":
                Dictionary<string, string> open = Sessions.FirstOrDefault(s => s["id"] == Get(f, "id"));
                if (open == null)
                {
                    status = 404;
                    return "no such session";
                }
                foreach (var field in f) if (field.Key != "id") open[field.Key] = field.Value;
                return open["id"];
            case "addscore.php":
                Scores.Add(f);
                return "ok";
            case "display.php":
                return Board(Scores);
            case "get_sumero.php":
                return Board(Sessions.Where(s => Get(s, "difficulty_id") == Get(f, "difficulty") && Get(s, "level_id") == Get(f, "level") && s.ContainsKey("score")));
            // This page has no key in Keys, so it takes any request and answers with only a text
            // field. The public status API, by contrast, requires an OAuth-signed request and
            // returns a full status object.
            case "statuses/update.json":
                Statuses.Add(Get(f, "status"));
                return "{\"text\":\"" + Get(f, "status").Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"}";
        }
        status = 404;
        return "no such page";
    }

    // What each page's hash is made of, before its key.
    static string Signed(string page, Dictionary<string, string> f)
    {
        switch (page)
        {
            case "login.php": return Get(f, "name") + Get(f, "password");
            case "add_session_results.php": return Get(f, "id");
            case "addscore.php": return (Number(Get(f, "user_id")) + Number(Get(f, "score")) + Number(Get(f, "difficulty_id"))).ToString();
            default: return Get(f, "user_id");
        }
    }

    // Lines "position:name:score", best first.
    string Board(IEnumerable<Dictionary<string, string>> rows)
    {
        return string.Join("\n", rows.OrderByDescending(r => Number(Get(r, "score"))).Select((r, i) => (i + 1) + ":" + Name(Get(r, "user_id")) + ":" + Get(r, "score")));
    }

    string Name(string id)
    {
        Dictionary<string, string> user = Users.FirstOrDefault(u => u["id"] == id);
        return user == null || user["name"] == "" ? "player " + id : user["name"];
    }

    static string Get(Dictionary<string, string> f, string key) { string v; return f.TryGetValue(key, out v) ? v : ""; }
    static long Number(string s) { long n; return long.TryParse(s, out n) ? n : 0; }

    static string Md5(string text)
    {
        return string.Concat(MD5.HashData(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
    }
}
