/*
 * Tests UniLib on its own: NetClient against a loopback TcpListener, the MD5 helper,
 * RegistryManager, PipeData formatting and Singleton. The NetClient test also adds a TraceListener
 * to watch the client's trace output, which is how it learns that the send has ended.
 */
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UniLib;
using Xunit;

public class UniLibTests
{
    [Fact]
    public void NetClient_SendsJsonLine_AndHandsReceivedTextToTheParser()
    {
        // Port 0 lets the system pick a free port, which the test reads back from LocalEndpoint.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        string received = null;
        var got = new ManualResetEventSlim();
        var trace = new Lines();
        Trace.Listeners.Add(trace);
        using (var client = new NetClient())
        {
            // The parser callback receives the raw reply text on the client's own thread, hence
            // the event.
            client._ParseReceivedData = data => { received = data; got.Set(); };
            client.Connect("127.0.0.1", port).Wait();
            Assert.Equal(NetClient.ConnectState.Connected, client.State);
            using (var peer = listener.AcceptTcpClient())
            {
                client.Send(new System.Collections.Generic.Dictionary<string, object> { { "command", "PING" }, { "n", 1 } });
                var reader = new StreamReader(peer.GetStream(), Encoding.UTF8);
                // The dictionary goes out as one JSON line with keys in insertion order, which
                // ReadLine reads up to the newline.
                Assert.Equal("{\"command\":\"PING\",\"n\":1}", reader.ReadLine());

                // The reply has no newline at its end, and the parser still receives it whole.
                byte[] reply = Encoding.UTF8.GetBytes("{\"ID\":\"확인\"}");
                peer.GetStream().Write(reply, 0, reply.Length);
                Assert.True(got.Wait(5000));
                Assert.Equal("{\"ID\":\"확인\"}", received);
                // closed only once its send has ended: a send that ends after Close stops the process
                Assert.True(SpinWait.SpinUntil(() => trace.Has("Sent 25 bytes."), 5000));
            }
            // Disposing the peer closes the far end, after which the client drops to Disconnected.
            Assert.True(SpinWait.SpinUntil(() => client.State == NetClient.ConnectState.Disconnected, 5000));
        }
        // Removed so that later tests' trace output is not collected here.
        Trace.Listeners.Remove(trace);
        listener.Stop();
    }

    /// <summary>
    /// Keeps WriteLine messages under a lock, since trace lines come from the client's threads
    /// while the test reads them.
    /// </summary>
    private sealed class Lines : TraceListener
    {
        private readonly System.Collections.Generic.List<string> _lines = new System.Collections.Generic.List<string>();
        public bool Has(string line) { lock (_lines) return _lines.Contains(line); }
        public override void Write(string message) { }
        public override void WriteLine(string message) { lock (_lines) _lines.Add(message); }
    }

    [Fact]
    public void Md5Checksum_OfBytesAndOfFile_MissingFileGivesEmpty()
    {
        byte[] data = Encoding.ASCII.GetBytes("abc");
        // The MD5 of "abc" is the standard test vector, from bytes and from a file alike.
        Assert.Equal("900150983cd24fb0d6963f7d28e17f72", Md5Checksum.FromMemory(data));
        string path = Path.GetTempFileName();
        File.WriteAllBytes(path, data);
        Assert.Equal("900150983cd24fb0d6963f7d28e17f72", Md5Checksum.FromFile(path));
        File.Delete(path);
        // A missing file gives an empty string rather than an exception.
        Assert.Equal("", Md5Checksum.FromFile(path));
    }

    [Fact]
    public void RegistryManager_StoresValues_AndPipeDataFormatsALogLine()
    {
        var reg = new RegistryManager();
        // Before any key is set, a missing value returns the given default.
        Assert.Equal("x", reg.GetString("Name", "x"));
        // The software key can be set once on this instance; a second call returns false.
        Assert.True(reg.SetSoftwareKey("TelneDex\\UniLibTest"));
        Assert.False(reg.SetSoftwareKey("Other"));
        reg.SetString("Name", "값");
        reg.SetInt("Count", 42);
        Assert.Equal("값", reg.GetString("Name"));
        Assert.Equal(42, reg.GetInt("Count"));

        var line = new PipeData(MessageType.Log, "시작") { Timestamp = new System.DateTime(2026, 1, 2, 3, 4, 5) };
        // The time is written as HH:mm:ss in brackets, then the message type in brackets, then the
        // text.
        Assert.Equal("[03:04:05] [Log] 시작", line.ToString());
        // Singleton hands out the same instance on every call.
        Assert.Same(Singleton<RegistryManager>.Instance, Singleton<RegistryManager>.Instance);
    }
}
