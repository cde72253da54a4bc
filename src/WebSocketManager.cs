/*
 * Wraps a WebSocketSharp client. Send only queues text; a background loop started in the
 * constructor pushes one queued message at a time every 30 ms while connected, with _sending as a
 * guard that the send-completion callback releases. Socket events update the connected flag and
 * are raised again as this class's events. Disconnect arms a reconnect time, either now or 5 to 15
 * seconds later, which the owner polls through ToReconnect before calling Connect; ToSendPing
 * likewise turns true 30 seconds after the last PING or LOGIN. Dispose cancels the loop and closes
 * the socket.
 */
using System;
using System.Threading.Tasks;
using System.Threading;
using System.Collections.Concurrent;
using Newtonsoft.Json;
using WebSocketSharp;
using UniLib;

public class WebSocketManager : IDisposable
{
    private WebSocket _ws;
    private string _url;
    private bool toReconnect = false;
    private long reconnectStartTime = 0; // 재연결 시작 시간기록
    private long lastPingTime = 0; // 마지막 핑 시간 (Ticks 단위)
    private ConcurrentQueue<string> queueToSend = null;
    /// <summary>
    /// Compares against ticks stored by Disconnect. For example, a disconnect at 12:00:00 that
    /// draws 7 seconds makes this true from 12:00:07 until Connect clears it.
    /// </summary>
    public bool ToReconnect => toReconnect && reconnectStartTime <= System.DateTime.Now.Ticks;
    /// <summary>
    /// lastPingTime starts at 0, so this is true at once after construction.
    /// </summary>
    public bool ToSendPing => (DateTime.Now.Ticks - lastPingTime) >= TimeSpan.FromSeconds(30).Ticks;
    public event EventHandler OnConnected;
    public event EventHandler<string> OnMessageReceived;
    public event EventHandler<string> OnDisconnected;
    public event EventHandler<string> OnErrorOccurred;
    private readonly System.Action<bool> _sendCompletedCallback;
    private readonly Task _taskSendInQueue;
    private System.Random random = new System.Random();
    private readonly CancellationTokenSource _cts = new CancellationTokenSource();
    private volatile bool _isConnected;
    public bool IsConnected => _isConnected;
    private int _sending = 0;  // 0: 비어있음, 1: SendInQueue 이 코드를 실행중

    public WebSocketManager()
    {
        queueToSend = new ConcurrentQueue<string>();
        // The success flag is ignored: completion only releases the guard, and the message was
        // dequeued already.
        _sendCompletedCallback = isSuccess => Interlocked.Exchange(ref _sending, 0);
        // Drains the queue every 30 ms until Dispose cancels; a failed send releases the guard and
        // the loop goes on, so the message still queued goes out on a later tick.
        _taskSendInQueue = Task.Run(() =>
        {
            try
            {
                while (!_cts.Token.IsCancellationRequested)
                {
                    try { SendInQueue(); }
                    catch (Exception) { Interlocked.Exchange(ref _sending, 0); }
                    Thread.Sleep(30);
                }
            }
            catch (Exception) { }
        }, _cts.Token);
    }
    /// <summary>
    /// Chains to the parameterless constructor so the queue and the send loop exist.
    /// </summary>
    public WebSocketManager(string url):this()
    {
        _url = url;
    }
    public void SetUrl(string url)
    {
        // Only an open connection blocks the change; while a connect is still pending, IsConnected
        // is false and the URL can be replaced.
        if (IsConnected) { throw new InvalidOperationException("이미 연결된 상태에서는 URL을 변경할 수 없습니다. 먼저 Disconnect()를 호출하세요."); }
        _url = url;
    }
    public void Connect()
    {
        // 이전 연결이 남아 있다면 정리
        if (_ws != null)
        {
            // This arms a delayed reconnect, but the two assignments after ConnectAsync clear it
            // again.
            Disconnect(false);
        }
        _ws = new WebSocket(_url);
        _ws.OnOpen += Ws_OnOpen;
        _ws.OnMessage += Ws_OnMessage;
        _ws.OnClose += Ws_OnClose;
        _ws.OnError += Ws_OnError;
        // Returns before the handshake ends; IsConnected turns true only in Ws_OnOpen.
        _ws.ConnectAsync();
        toReconnect = false;
        reconnectStartTime = 0;
    }

    public void Disconnect(bool shouldReconnectImmediately = false)
    {
        if (_ws != null)
        {
            // Handlers are removed before Close, so a deliberate disconnect raises no
            // OnDisconnected; the flag is cleared directly below.
            _ws.OnOpen -= Ws_OnOpen;
            _ws.OnMessage -= Ws_OnMessage;
            _ws.OnClose -= Ws_OnClose;
            _ws.OnError -= Ws_OnError;

            _ws.Close();
            _ws = null;
        }
        _isConnected = false;
        // Every Disconnect arms a reconnect, including the one Dispose makes.
        toReconnect = true;
        // random.Next(5, 16) excludes 16, so the delayed path waits 5 to 15 whole seconds.
        if (shouldReconnectImmediately) reconnectStartTime = DateTime.Now.Ticks;
        else reconnectStartTime = (DateTime.Now + TimeSpan.FromSeconds(random.Next(5, 16))).Ticks;
    }

    private void Ws_OnOpen(object sender, EventArgs e)
    {
        _isConnected = true;
        OnConnected?.Invoke(this, e);
    }

    private void Ws_OnMessage(object sender, MessageEventArgs e)
    {
        OnMessageReceived?.Invoke(this, e.Data);
    }

    private void Ws_OnClose(object sender, CloseEventArgs e)
    {
        _isConnected = false;
        OnDisconnected?.Invoke(this, e.Reason);
    }

    private void Ws_OnError(object sender, ErrorEventArgs e)
    {
        // An error on a connection that is still alive leaves IsConnected as it was.
        if(_ws != null && !_ws.IsAlive){ _isConnected = false; }
        OnErrorOccurred?.Invoke(this, e.Message);
    }

    public void Send(string data)
    {
        // Messages are queued whatever the connection state; they wait through disconnects and go
        // out, in order, once connected.
        queueToSend.Enqueue(data);
    }
    public void SendInQueue()
    {
        // While disconnected the guard is left alone and the queue keeps its messages.
        if (IsConnected && _sendCompletedCallback != null)
        {
            // When this takes the guard and the queue is empty, the else branch gives it back;
            // otherwise the completion callback does.
            if (Interlocked.CompareExchange(ref _sending, 1, 0) == 1) return; // 이미 누군가 실행 중인지 확인 (실행중이면 1, 아니면 0)
            else if (queueToSend.TryPeek(out string parameter))
            {
                // Dequeued only once the socket took it; a socket closed or cleared by another
                // thread throws first, and the message stays queued.
                _ws.SendAsync(parameter, _sendCompletedCallback); // 전송이 끝나면 _sendCompletedCallback이 호출됨
                queueToSend.TryDequeue(out parameter);
            }
            else Interlocked.Exchange(ref _sending, 0);
        }
    }
    public void SendPing(int remainingTime)
    {
        // For example, SendPing(120) queues {"command":"PING","remainingTime":120}.
        var request = new { command = "PING", remainingTime = remainingTime };
        lastPingTime = DateTime.Now.Ticks;
        Send(JsonConvert.SerializeObject(request));
    }
    public void SendLoginMachine(string shop, int mid, int remainingTime)
    {
        var request = new { command = "LOGIN", shop = shop, mid = mid, remainingTime = remainingTime };
        // A login also restarts the 30-second ping timer.
        lastPingTime = DateTime.Now.Ticks;
        Send(JsonConvert.SerializeObject(request));
    }
    public void SendLoginKiosk(string shop, int kid)
    {
        var request = new { command = "LOGIN", shop = shop, kid = kid };
        lastPingTime = DateTime.Now.Ticks;
        Send(JsonConvert.SerializeObject(request));
    }
    public void SendVersion(string app, string version)
    {
        var request = new { command = "VERSION", app = app, version = version };
        Send(JsonConvert.SerializeObject(request));
    }
    public void SendQueryCard(string card)
    {
        // Each request is an anonymous object whose property names become the JSON keys, such as
        // {"command":"QUERY_CARD","card":"..."}.
        var request = new { command = "QUERY_CARD", card = card };
        Send(JsonConvert.SerializeObject(request));
    }
    public void SendTouchCard(string card, int time)
    {
        var request = new { command = "TOUCH_CARD", card = card, time = time };
        Send(JsonConvert.SerializeObject(request));
    }
    public void SendChargeToCard(string card, int value)
    {
        var request = new { command = "CHARGE_TO_CARD", card = card, value = value };
        Send(JsonConvert.SerializeObject(request));
    }
    public void SendRegisterCard(int idx, string card)
    {
        // Integers serialize as JSON numbers and strings as quoted text, so idx 3 appears as
        // "idx":3.
        var request = new { command = "REGISTER_CARD", idx = idx, card = card };
        Send(JsonConvert.SerializeObject(request));
    }
    public void SendResetCard(string card)
    {
        var request = new { command = "RESET_CARD", card = card };
        Send(JsonConvert.SerializeObject(request));
    }
    public void SendPCStart(string cardID, int remainingTime)
    {
        var request = new { command = "PC_START", cardID = cardID, remainingTime = remainingTime };
        Send(JsonConvert.SerializeObject(request));
    }
    public void SendPCStop(string cardID, int remainingTime)
    {
        var request = new { command = "PC_STOP", cardID = cardID, remainingTime = remainingTime };
        Send(JsonConvert.SerializeObject(request));
    }
    public void SendListMachine()
    {
        var request = new { command = "LIST_MACHINE" };
        Send(JsonConvert.SerializeObject(request));
    }
    
    public void SendListCard()
    {
        var request = new { command = "LIST_CARD" };
        Send(JsonConvert.SerializeObject(request));
    }
    public void SendDailySettlement()
    {
        var request = new { command = "DAILY_SETTLEMENT" };
        Send(JsonConvert.SerializeObject(request));
    }
    public void SendClearDailySettlement()
    {
        var request = new { command = "CLEAR_DAILY_SETTLEMENT" };
        Send(JsonConvert.SerializeObject(request));
    }
    public void SendDeleteCard(int idx)
    {
        var request = new { command = "DELETE_CARD", idx = idx };
        Send(JsonConvert.SerializeObject(request));
    }
    public void SendRebootPC(int mid)
    {
        var request = new { command = "REBOOT_PC", mid = mid };
        Send(JsonConvert.SerializeObject(request));
    }
    public void SendShutdownPC(int mid)
    {
        var request = new { command = "SHUTDOWN_PC", mid = mid };
        Send(JsonConvert.SerializeObject(request));
    }
    public void SendRebootAllPC()
    {
        // The commands for all machines carry no id: the JSON holds only the command name.
        var request = new { command = "REBOOT_ALL_PC" };
        Send(JsonConvert.SerializeObject(request));
    }
    public void SendShutdownAllPC()
    {
        var request = new { command = "SHUTDOWN_ALL_PC" };
        Send(JsonConvert.SerializeObject(request));
    }


    public void Dispose()
    {
        // Cancellation stops the loop at its next check; the task is not awaited, so one last send
        // can still be started.
        _cts.Cancel();
        Disconnect(false);
        _cts.Dispose();
    }
}
