// Stand-in for the game's rank server (http://203.0.113.10:8088/...): serves /sanxiao/phb.php and
// /football/up_phb_2.php on 127.0.0.1, keeping each player's best score in memory.
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading;

public class RankServer
{
    public const int TopCount = 10;   // rows in a top list (and in a page of up_phb_2.php)
    public const int NearCount = 2;   // players shown above and below the caller

    class Player
    {
        public int id;
        public string name;
        public int score;
    }

    // One list of players per game path ("sanxiao", "football").
    class Board
    {
        public Dictionary<int, Player> players = new Dictionary<int, Player>();
        public int nextId = 1;
    }

    static readonly JsonSerializerOptions jsonOptions = new JsonSerializerOptions
    {
        Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
    };

    readonly Dictionary<string, Board> boards = new Dictionary<string, Board>();
    readonly HttpListener listener = new HttpListener();
    public int Port { get; private set; }

    public static void Main(string[] args)
    {
        int port = 8088;
        if (args.Length > 0) port = int.Parse(args[0]);
        Start(port);
        Console.WriteLine("rank server listening on http://127.0.0.1:" + port + "/");
        Thread.Sleep(Timeout.Infinite);
    }

    // Starts listening on 127.0.0.1:port and returns at once; requests are served on a background
    // thread until Stop(). Each server keeps its own players.
    public static RankServer Start(int port)
    {
        RankServer server = new RankServer();
        server.Port = port;
        server.listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        server.listener.Prefixes.Add("http://localhost:" + port + "/");
        server.listener.Start();
        Thread thread = new Thread(server.Serve);
        thread.IsBackground = true;
        thread.Start();
        return server;
    }

    public void Stop()
    {
        listener.Close();
    }

    void Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext ctx;
            try { ctx = listener.GetContext(); }
            catch (HttpListenerException) { return; }
            catch (ObjectDisposedException) { return; }
            catch (InvalidOperationException) { return; }
            // The request line arrives as Latin-1 chars: re-read it as UTF-8 (names sent unescaped).
            string url = Encoding.UTF8.GetString(Encoding.Latin1.GetBytes(ctx.Request.RawUrl));
            int mark = url.IndexOf('?');
            int status = 200;
            string body;
            try
            {
                body = Answer(mark < 0 ? url : url.Substring(0, mark), ParseQuery(mark < 0 ? "" : url.Substring(mark)));
                if (body == null) { status = 404; body = "{\"error\":\"not found\"}"; }
            }
            catch (Exception e)
            {
                status = 500;
                body = JsonSerializer.Serialize(new { error = e.Message }, jsonOptions);
            }
            Console.WriteLine(ctx.Request.HttpMethod + " " + url + " -> " + status + " " + body);
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            try
            {
                ctx.Response.StatusCode = status;
                ctx.Response.ContentType = "application/json; charset=utf-8";
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
            catch (Exception) { }
        }
    }

    static Dictionary<string, string> ParseQuery(string query)
    {
        Dictionary<string, string> q = new Dictionary<string, string>();
        foreach (string part in query.TrimStart('?').Split('&'))
        {
            if (part.Length == 0) continue;
            int eq = part.IndexOf('=');
            string key = eq < 0 ? part : part.Substring(0, eq);
            string value = eq < 0 ? "" : part.Substring(eq + 1);
            q[WebUtility.UrlDecode(key)] = WebUtility.UrlDecode(value);
        }
        return q;
    }

    static string Get(Dictionary<string, string> q, string key, string fallback)
    {
        string v;
        return q.TryGetValue(key, out v) ? v : fallback;
    }

    static int GetInt(Dictionary<string, string> q, string key, int fallback)
    {
        int v;
        return int.TryParse(Get(q, key, ""), out v) ? v : fallback;
    }

    // The JSON answer for a path, or null for an unknown path.
    string Answer(string path, Dictionary<string, string> q)
    {
        if (path == "/sanxiao/phb.php") return Phb(q);
        if (path == "/football/up_phb_2.php") return UpPhb2(q);
        return null;
    }

    // phb.php?rlt=score&name=...&id=...  (ui_RankManger.LoadJson)
    string Phb(Dictionary<string, string> q)
    {
        Board board = GetBoard("sanxiao");
        Player self = Record(board, GetInt(q, "id", -1), Get(q, "name", "uname"), GetInt(q, "rlt", 0));
        List<Player> ranked = Ranked(board);
        int index = ranked.IndexOf(self);

        List<object> near = new List<object>();
        for (int i = Math.Max(0, index - NearCount); i <= index + NearCount && i < ranked.Count; i++)
            if (i != index) near.Add(new { id = ranked[i].id, name = ranked[i].name, score = ranked[i].score });

        return JsonSerializer.Serialize(new
        {
            id = self.id,
            name = self.name,
            paiming = index + 1,
            score = self.score,
            players = Rows(ranked, 0),
            nearSelfPlayers = near
        }, jsonOptions);
    }

    // up_phb_2.php?id=...&rlt=score&page=N&name=...  (Json.SendMessage)
    // rlt in the answer is the caller's best score; players is page N of the list, best first.
    string UpPhb2(Dictionary<string, string> q)
    {
        Board board = GetBoard("football");
        Player self = Record(board, GetInt(q, "id", -1), Get(q, "name", ""), GetInt(q, "rlt", 0));
        List<Player> ranked = Ranked(board);
        int page = Math.Max(0, GetInt(q, "page", 0));

        return JsonSerializer.Serialize(new
        {
            rlt = self.score,
            id = self.id,
            paiming = ranked.IndexOf(self) + 1,
            players = Rows(ranked, page * TopCount)
        }, jsonOptions);
    }

    // TopCount rows of the ranked list from index first, each with its place (row).
    static List<object> Rows(List<Player> ranked, int first)
    {
        List<object> rows = new List<object>();
        for (int i = first; i < ranked.Count && i < first + TopCount; i++)
            rows.Add(new { id = ranked[i].id, name = ranked[i].name, row = i + 1, score = ranked[i].score });
        return rows;
    }

    Board GetBoard(string game)
    {
        Board board;
        if (!boards.TryGetValue(game, out board)) boards[game] = board = new Board();
        return board;
    }

    // Finds the player by id (-1 or unknown: registers one), takes the latest name and keeps the best score.
    static Player Record(Board board, int id, string name, int score)
    {
        Player p;
        if (id < 0 || !board.players.TryGetValue(id, out p))
        {
            if (id < 0) id = board.nextId;
            board.nextId = Math.Max(board.nextId, id + 1);
            p = new Player { id = id, name = name, score = score };
            board.players[id] = p;
        }
        p.name = name;
        p.score = Math.Max(p.score, score);
        return p;
    }

    // Best score first; equal scores in the order the players registered.
    static List<Player> Ranked(Board board)
    {
        List<Player> list = new List<Player>(board.players.Values);
        list.Sort((a, b) => a.score != b.score ? b.score.CompareTo(a.score) : a.id.CompareTo(b.id));
        return list;
    }
}
