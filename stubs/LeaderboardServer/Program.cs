// Stand-in for the game's online leaderboard server (not the real service): a small HTTP server
// on this machine that keeps scores in memory.
//   /add/<name>/<score>  stores the entry and answers OK
//   /list                answers "name|score" lines, fewest days first, ten at most
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;

public static class LeaderboardServer
{
    public static void Main(string[] args)
    {
        string port = args.Length > 0 ? args[0] : "8765";
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://localhost:" + port + "/");
        listener.Start();
        Console.WriteLine("Leaderboard stand-in listening on http://localhost:" + port + "/");
        List<(string name, int score)> entries = new List<(string, int)>();
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            string[] parts = context.Request.Url.AbsolutePath.Trim('/').Split('/');
            string body;
            if (parts.Length == 3 && parts[0] == "add" && int.TryParse(parts[2], out int score))
            {
                entries.Add((Uri.UnescapeDataString(parts[1]), score));
                body = "OK";
            }
            else if (parts.Length == 1 && parts[0] == "list")
            {
                body = string.Join("\n", entries.OrderBy(e => e.score).Take(10).Select(e => e.name + "|" + e.score));
            }
            else
            {
                context.Response.StatusCode = 404;
                body = "not found";
            }
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
