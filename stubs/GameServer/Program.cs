// Stand-in for the game's web server (join, ranking, poll and usage-count pages); keeps its data in memory.
using System.Globalization;

namespace GameServer;

public static class Server {
	public static WebApplication Create(string[] args) {
		var builder = WebApplication.CreateBuilder(args);
		builder.Logging.SetMinimumLevel(LogLevel.Warning);
		var app = builder.Build();
		var gate = new object();
		var joined = new Dictionary<string, string>();
		var scores = new Dictionary<string, (string score, string country)>();
		var votes = new Dictionary<string, int>();
		var members = new Dictionary<(string, string), string>();
		var used = new Dictionary<(string, string), int>();
		List<string> Order() => scores.OrderByDescending(p => double.TryParse(p.Value.score, NumberStyles.Float, CultureInfo.InvariantCulture, out var s) ? s : 0).Select(p => p.Key).ToList();
		void On(string path, Func<Func<string, string>, object> handle) => app.Map(path, async (HttpContext c) => {
			var f = c.Request.HasFormContentType
				? (await c.Request.ReadFormAsync()).ToDictionary(p => p.Key, p => p.Value.ToString())
				: c.Request.Query.ToDictionary(p => p.Key, p => p.Value.ToString());
			Console.WriteLine(path + " " + string.Join("&", f.Select(p => p.Key + "=" + p.Value)));
			lock (gate) return handle(k => f.GetValueOrDefault(k, ""));
		});

		On("/apps/brazil_sim/join.php", f => joined.TryAdd(f("ID"), f("UID")) ? "success" : "id exist");
		On("/apps/brazil_sim/update_ranking.php", f => { scores[f("ID")] = (f("SCORE"), f("COUNTRY")); return "success"; });
		On("/apps/brazil_sim/get_ranking.php", f => Order().Select(id => new { id, score = scores[id].score, country = scores[id].country }).ToList());
		On("/apps/brazil_sim/get_my_ranking.php", f => {
			var order = Order();
			var i = order.IndexOf(f("ID"));
			return (i < 0 ? order.Count + 1 : i + 1).ToString();
		});
		On("/apps/brazil_sim/update_poll.php", f => { votes[f("POLL")] = votes.GetValueOrDefault(f("POLL")) + 1; return "success"; });
		On("/0_app/members/update_ranking.php", f => { members[(f("user_id"), f("game_id"))] = f("score"); return "success"; });
		On("/phps/cartoon_camera/set_used_plus.php", f => {
			var key = (f("table_name"), f("item_name"));
			used[key] = used.GetValueOrDefault(key) + 1;
			return "success";
		});
		return app;
	}
}

public static class Program {
	public static void Main(string[] args) => Server.Create(args).Run();
}
