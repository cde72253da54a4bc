// Stand-in for the shop's server, which commands the PC room's machines and is not part of this
// project. It serves the kiosk's JSON commands over WebSocket on 127.0.0.1:7699, keeps cards,
// charges and machines in memory and computes every answer from the requests it has had. Commands
// for the PCs (reboot, shut down) are printed on its console.
// Usage: mono ShopServer.exe [--version 2.0.0.0] shop1 [shop2 ...]
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WebSocketSharp;
using WebSocketSharp.Server;

public class ShopServer
{
    private readonly List<string> _shops;
    private readonly Version _newest;
    private readonly WebSocketServer _server;
    private readonly object _lock = new object();
    private readonly Dictionary<string, int> _credit = new Dictionary<string, int>(); // card -> credit
    private readonly Dictionary<string, int> _idx = new Dictionary<string, int>();    // card -> number
    private readonly SortedDictionary<int, int[]> _settlement = new SortedDictionary<int, int[]>(); // kid -> amount, count
    private readonly SortedDictionary<int, int> _machines = new SortedDictionary<int, int>(); // mid -> remaining time

    /// <summary>Every PC command received, as printed on the console.</summary>
    public readonly List<string> PcCommands = new List<string>();

    public ShopServer(IEnumerable<string> shops, Version newest, int port = 7699)
    {
        _shops = shops.ToList();
        _newest = newest;
        _server = new WebSocketServer(IPAddress.Loopback, port) { ReuseAddress = true };
        _server.AddWebSocketService<Session>("/", session => session.Server = this);
    }

    public static void Main(string[] args)
    {
        var list = args.ToList();
        Version newest = new Version(0, 0);
        int at = list.IndexOf("--version");
        if (at >= 0) { newest = new Version(list[at + 1]); list.RemoveRange(at, 2); }
        var server = new ShopServer(list, newest);
        server.Start();
        Console.WriteLine($"shop server stand-in on ws://127.0.0.1:7699 for shops: {string.Join(", ", list)}; version {newest}");
        Thread.Sleep(Timeout.Infinite);
    }

    public void Start() { _server.Start(); }
    public void Stop() { _server.Stop(); }

    /// <summary>Closes every open connection, as when the server drops its clients.</summary>
    public void DropAll()
    {
        foreach (var id in _server.WebSocketServices["/"].Sessions.ActiveIDs.ToList())
            _server.WebSocketServices["/"].Sessions.CloseSession(id);
    }

    public class Session : WebSocketBehavior
    {
        public ShopServer Server;
        public int Kid, Mid;
        protected override void OnMessage(MessageEventArgs e) { Send(Server.Handle(this, e.Data)); }
    }

    private static string List(object rows) => JsonConvert.SerializeObject(rows);

    public string Handle(Session s, string text)
    {
        var req = JObject.Parse(text);
        string cmd = (string)req["command"];
        string card = (string)req["card"];
        var reply = new Dictionary<string, object> { { "ID", cmd }, { "error", 0 } };
        Func<string, string> fail = msg => { reply["error"] = 1; reply["err_msg"] = msg; return JsonConvert.SerializeObject(reply); };
        lock (_lock)
        {
            switch (cmd)
            {
                case "LOGIN":
                    int sid = _shops.IndexOf((string)req["shop"]) + 1;
                    reply["sid"] = sid;
                    if (req["mid"] != null)
                    {
                        s.Mid = (int)req["mid"];
                        if (sid > 0) _machines[s.Mid] = (int)req["remainingTime"];
                        reply["mid"] = s.Mid;
                    }
                    else
                    {
                        s.Kid = (int)req["kid"];
                        reply["kid"] = s.Kid;
                    }
                    break;
                case "PING":
                case "PC_START":
                case "PC_STOP":
                    if (s.Mid > 0 && _machines.ContainsKey(s.Mid)) _machines[s.Mid] = (int)req["remainingTime"];
                    break;
                case "VERSION":
                    bool update = _newest > new Version((string)req["version"]);
                    reply["update_required"] = update;
                    if (update)
                    {
                        reply["url"] = $"http://kiosk-server.example:7699/update/{req["app"]}-{_newest}.zip";
                        reply["exe"] = "TelneDex.exe";
                    }
                    break;
                case "REGISTER_CARD":
                    int idx = (int)req["idx"];
                    if (_idx.ContainsValue(idx)) return fail($"{idx}번은 이미 등록된 번호입니다.");
                    if (_idx.ContainsKey(card)) return fail("이미 등록된 카드입니다.");
                    _idx[card] = idx;
                    _credit[card] = 0;
                    reply["idx"] = idx;
                    reply["card"] = card;
                    break;
                case "QUERY_CARD":
                    reply["idx"] = _idx.TryGetValue(card, out int known) ? known : 0;
                    reply["credit"] = known > 0 ? _credit[card] : 0;
                    reply["card"] = card;
                    if (known == 0) reply["err_msg"] = "미등록 카드입니다.";
                    break;
                case "CHARGE_TO_CARD":
                    if (!_idx.ContainsKey(card)) return fail("미등록 카드입니다.");
                    int value = (int)req["value"];
                    _credit[card] += value;
                    if (!_settlement.ContainsKey(s.Kid)) _settlement[s.Kid] = new int[2];
                    _settlement[s.Kid][0] += value;
                    _settlement[s.Kid][1] += 1;
                    reply["idx"] = _idx[card];
                    reply["value"] = _credit[card];
                    break;
                case "RESET_CARD":
                    if (!_idx.ContainsKey(card)) return fail("미등록 카드입니다.");
                    _credit[card] = 0;
                    reply["idx"] = _idx[card];
                    break;
                case "LIST_CARD":
                    reply["cards"] = List(_idx.OrderBy(c => c.Value).Select(c => new { idx = c.Value.ToString(), value = _credit[c.Key] }));
                    break;
                case "DELETE_CARD":
                    string gone = _idx.FirstOrDefault(c => c.Value == (int)req["idx"]).Key;
                    if (gone == null) return fail("미등록 카드입니다.");
                    _idx.Remove(gone);
                    _credit.Remove(gone);
                    break;
                case "CLEAR_DAILY_SETTLEMENT":
                    _settlement.Clear();
                    goto case "DAILY_SETTLEMENT";
                case "DAILY_SETTLEMENT":
                    reply["data"] = List(_settlement.Select(r => new { mid = r.Key, total_amount = r.Value[0], service_count = r.Value[1] }));
                    break;
                case "LIST_MACHINE":
                    reply["machines"] = List(_machines.Select(m => new { mid = m.Key, remaining_time = m.Value }));
                    break;
                case "REBOOT_PC":
                case "SHUTDOWN_PC":
                case "REBOOT_ALL_PC":
                case "SHUTDOWN_ALL_PC":
                    string line = req["mid"] != null ? $"{cmd} {req["mid"]}" : cmd;
                    PcCommands.Add(line);
                    Console.WriteLine(line);
                    break;
                default:
                    return fail("알 수 없는 명령입니다.");
            }
        }
        return JsonConvert.SerializeObject(reply);
    }
}
