using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TelneDex;
using UniLib;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs a test on the shared UI thread with KioskForm created and shown as Program.Main does, and
/// answers every CustomMessageBox it opens, keeping the messages.
/// </summary>
public sealed class Kiosk
{
    public KioskForm Form;
    public readonly List<string> Messages = new List<string>();
    /// <summary>Name of the button that answers the next message boxes: btnOK, btnYes or btnNo.</summary>
    public string Answer = "btnYes";

    public static void Run(string shopId, int kioskNumber, Action<Kiosk> body, Action<RegistryManager> registry = null)
    {
        Exception error = null;
        OnUiThread(() =>
        {
            var k = new Kiosk();
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            try
            {
                var reg = Singleton<RegistryManager>.Instance;
                Singleton<Settings>.Instance.Load(); // sets the registry key on first use
                reg.SetString("ShopID", shopId);
                reg.SetInt("KioskNumber", kioskNumber);
                reg.SetString("AdminPassword", Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("0000")));
                reg.SetInt("AccumulatedAmount", 0);
                reg.SetInt("AmountToCharge", 0);
                registry?.Invoke(reg);
                Singleton<Settings>.Instance.Load();

                timer.Tick += (s, e) =>
                {
                    foreach (var box in Application.OpenForms.OfType<CustomMessageBox>().ToList())
                    {
                        if (!box.Visible) continue;
                        k.Messages.Add(box.Controls.Find("lblMessage", true)[0].Text);
                        var button = (Button)box.Controls.Find(k.Answer, true)[0];
                        (button.Visible ? button : (Button)box.Controls.Find("btnOK", true)[0]).PerformClick();
                    }
                };
                timer.Start();

                FontManager.LoadCustomFont("MyCustomFont.ttf");
                k.Form = new KioskForm();
                k.Form.Show();
                k.Until(() => k.View != null);
                body(k);
            }
            catch (Exception ex) { error = ex; }
            finally
            {
                timer.Dispose();
                k.Form?.Close();
                k.Form?.Dispose();
            }
        });
        if (error != null) throw new Exception(error.Message, error);
    }

    // Every test uses the same UI thread: Mono's WinForms posts await continuations to a control
    // made on the first thread that used it.
    private static readonly System.Collections.Concurrent.BlockingCollection<Action> UiQueue = StartUiThread();

    private static System.Collections.Concurrent.BlockingCollection<Action> StartUiThread()
    {
        var queue = new System.Collections.Concurrent.BlockingCollection<Action>();
        var thread = new Thread(() => { foreach (var work in queue.GetConsumingEnumerable()) work(); }) { IsBackground = true };
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        return queue;
    }

    private static void OnUiThread(Action work)
    {
        var done = new ManualResetEventSlim();
        UiQueue.Add(() => { try { work(); } finally { done.Set(); } });
        done.Wait();
    }

    /// <summary>Pumps the message loop until the condition holds; fails the test after the time.</summary>
    public void Until(Func<bool> condition, int ms = 10000, string what = null)
    {
        var sw = Stopwatch.StartNew();
        while (!condition())
        {
            if (sw.ElapsedMilliseconds > ms) Assert.Fail("timed out: " + (what ?? "condition") + ", network: " + (Form == null ? "-" : Network));
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }

    /// <summary>Pumps the message loop for a while.</summary>
    public void Wait(int ms) { var sw = Stopwatch.StartNew(); while (sw.ElapsedMilliseconds < ms) { Application.DoEvents(); Thread.Sleep(10); } }

    public void WaitMessage(string part) => Until(() => Messages.Any(m => m.Contains(part)), 20000, "message " + part);

    public UserControl View => Get<UserControl>(Form, "_currentView");

    public T Screen<T>() where T : UserControl => (T)typeof(KioskForm).GetFields(BindingFlags.NonPublic | BindingFlags.Instance).First(f => f.FieldType == typeof(T)).GetValue(Form);

    public static T Get<T>(object o, string field) => (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

    public static Control Find(Control root, string name) => root.Controls.Find(name, true)[0];

    public static void Click(Control root, string name) => ((Button)Find(root, name)).PerformClick();

    /// <summary>Presses the keypad buttons of a screen, one a digit.</summary>
    public static void Type(Control root, string digits) { foreach (char c in digits) Click(root, "btnNum" + c); }

    public string Label(string name) => Find(Screen<UCCardCharge>(), name).Text;

    /// <summary>The network status line of the charge screen.</summary>
    public string Network => Label("lblNetworkStatus_L");

    /// <summary>Waits for the login; a first connect that fails is tried again by the kiosk after 8 to 25 s.</summary>
    public void LoggedIn() => Until(() => Network == "키오스크 로그인 성공", 40000, "login");

    /// <summary>The amount shown on the charge screen, as the customer reads it.</summary>
    public string Amount => Find(Screen<UCCardCharge>(), "lblAccumulatedAmount_L").Text;
}

/// <summary>The shop server stand-in on 127.0.0.1:7699, new for each test that asks for it.</summary>
public static class Shop
{
    private static ShopServer _server;

    public static ShopServer Start(string newestVersion = "0.0")
    {
        _server?.Stop();
        _server = new ShopServer(new[] { "shop1" }, new Version(newestVersion));
        _server.Start();
        return _server;
    }

    /// <summary>Sends a command to the stand-in as kiosk 1 would, to set up its state.</summary>
    public static string Seed(string json) => _server.Handle(new ShopServer.Session { Kid = 1 }, json);

    public static void Card(int idx, string card, int charge = 0)
    {
        Seed($"{{\"command\":\"REGISTER_CARD\",\"idx\":{idx},\"card\":\"{card}\"}}");
        if (charge > 0) Seed($"{{\"command\":\"CHARGE_TO_CARD\",\"card\":\"{card}\",\"value\":{charge}}}");
    }

    /// <summary>The far ends of the two serial lines that tests/run makes.</summary>
    public static readonly Lazy<Devices> Devices = new Lazy<Devices>(() => new Devices("/tmp/telnedex-bill", "/tmp/telnedex-rf"));
}
