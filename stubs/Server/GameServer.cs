// Stand-in for the game's server, and for its licence server, on this machine. Requests reach it
// as a proxy, so it reads the host from each request. It keeps the players in memory. The
// licence server always refuses, and Book.php is not served.
public static class GameServer
{
    const string Path = "/Projects/Class/lajifenlei/";

    public static WebApplication Build(params string[] args)
    {
        var app = WebApplication.Create(args);
        var players = new Dictionary<string, Dictionary<string, string>>();
        int lastId = 0;
        int AllTag(Dictionary<string, string> player) => int.Parse(player.GetValueOrDefault("AllTag", "0"));

        app.MapPost(Path + "Login01.php", (HttpRequest request) =>
        {
            if (request.Host.Host == "server.example") return "Over";
            lock (players) players[(++lastId).ToString()] = new();
            return lastId.ToString();
        });
        app.MapPost(Path + "Update_list.php", (HttpRequest request) =>
        {
            lock (players)
            {
                var player = request.Form.Keys.ToDictionary(k => k, k => request.Form[k].ToString());
                players[player["ID"]] = player;
                return (1 + players.Values.Count(p => AllTag(p) > AllTag(player))).ToString();
            }
        });
        app.MapPost(Path + "GetAll.php", (HttpRequest request) =>
        {
            lock (players)
                return players.TryGetValue(request.Form["ID"].ToString(), out var p) && p.Count > 0
                    ? $"{p["passbest"]}#{p["AllTag"]}#{p["danciBest"]}" : "0#0#0";
        });
        return app;
    }
}
