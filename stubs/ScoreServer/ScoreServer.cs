// Stand-in for the game's score server, not the server itself: on 127.0.0.1 under /sc/, it keeps
// in memory each score that score.jsp receives and answers GetDC with a page of the best.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

public class ScoreServer
{
	public record Entry(int id, string name, int score, string email, string mark);

	const int PageSize = 30;
	readonly HttpListener listener = new HttpListener();
	public readonly List<Entry> Entries = new List<Entry>();

	public ScoreServer(int port)
	{
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/sc/");
		listener.Start();
		new Thread(Serve) { IsBackground = true }.Start();
	}

	public static void Main(string[] args)
	{
		int port = args.Length > 0 ? int.Parse(args[0]) : 8089;
		new ScoreServer(port);
		Console.WriteLine("score server at http://127.0.0.1:" + port + "/sc/");
		Thread.Sleep(Timeout.Infinite);
	}

	public void Stop() { listener.Close(); }

	void Serve()
	{
		while (listener.IsListening)
		{
			HttpListenerContext context;
			try { context = listener.GetContext(); }
			catch (Exception) { return; }
			string answer = Answer(context.Request);
			context.Response.StatusCode = answer == null ? 404 : 200;
			context.Response.ContentType = "text/xml; charset=utf-8";
			context.Response.OutputStream.Write(Encoding.UTF8.GetBytes(answer ?? "not found"));
			context.Response.Close();
		}
	}

	string Answer(HttpListenerRequest request)
	{
		var query = request.QueryString;
		string page = request.Url.AbsolutePath.Substring("/sc/".Length);
		lock (Entries)
		{
			if (page == "score.jsp")
			{
				int.TryParse(query["score"], out int score);
				Entries.Add(new Entry(Entries.Count + 1, query["name"], score, query["email"], query["mark"]));
				return "ok";
			}
			if (page != "GetDC") return null;
			List<Entry> best = Entries.OrderByDescending(e => e.score).ToList();
			if (!int.TryParse(query["page"], out int number)) number = 1;
			var root = new XElement("players", new XAttribute("count", Math.Max(1, (best.Count + PageSize - 1) / PageSize)));
			for (int i = Math.Max(0, (number - 1) * PageSize); i < Math.Min(best.Count, number * PageSize); i++)
			{
				Entry e = best[i];
				root.Add(new XElement("player", new XElement("id", e.id), new XElement("name", e.name), new XElement("score", e.score),
					new XElement("email", e.email), new XElement("mark", e.mark), new XElement("pos", i + 1)));
			}
			return root.ToString();
		}
	}
}
