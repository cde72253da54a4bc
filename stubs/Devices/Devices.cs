// Stand-in for the kiosk's two serial devices, the bill validator (19200 baud) and the RF card
// reader (9600 baud). It speaks at the far ends of two socat pty lines whose kiosk ends are
// /dev/ttyUSB0 and /dev/ttyUSB1, and takes one command a line on its standard input:
//   bill 1000 (5000, 10000, 50000)  sends the escrow frame, then echoes the kiosk's accept or
//                                   reject as the stacked or returned report
//   card 0000001234                 sends STX, the ten characters, CR LF, ETX
// Usage: mono Devices.exe [bill-line-far-end rf-line-far-end]
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;

public class Devices
{
    private static readonly Dictionary<int, byte> Notes = new Dictionary<int, byte> { { 1000, 0x31 }, { 5000, 0x32 }, { 10000, 0x33 }, { 50000, 0x34 } };
    private readonly FileStream _bill, _rf;
    private readonly AutoResetEvent _answered = new AutoResetEvent(false);

    /// <summary>Raised with the kiosk's answer to a note: true when stacked, false when returned.</summary>
    public event Action<bool> Answered;

    public Devices(string billPath, string rfPath)
    {
        _bill = new FileStream(billPath, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
        _rf = new FileStream(rfPath, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
        new Thread(ReadBill) { IsBackground = true }.Start();
        // The bytes the RF reader gets from the kiosk are read and dropped.
        new Thread(() => { var b = new byte[64]; while (_rf.Read(b, 0, b.Length) > 0) { } }) { IsBackground = true }.Start();
    }

    public static void Main(string[] args)
    {
        var devices = new Devices(args.Length > 0 ? args[0] : "/tmp/telnedex-bill", args.Length > 1 ? args[1] : "/tmp/telnedex-rf");
        devices.Answered += stacked => Console.WriteLine(stacked ? "지폐 적립 (stacked)" : "지폐 반환 (returned)");
        Console.WriteLine("bill 1000|5000|10000|50000, card <10 characters>");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try { devices.Command(line); }
            catch (Exception ex) { Console.WriteLine(ex.Message); }
        }
    }

    public void Command(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 2 && words[0] == "bill" && int.TryParse(words[1], out int amount) && Notes.ContainsKey(amount))
        {
            // One note is in escrow at a time: the next waits until the kiosk has answered this one.
            _answered.Reset();
            Write(_bill, new byte[] { (byte)'s', (byte)'C', Notes[amount], (byte)'e' });
            if (!_answered.WaitOne(5000)) Console.WriteLine("지폐 응답 없음 (no answer)");
        }
        else if (words.Length == 2 && words[0] == "card" && words[1].Length == 10)
            Write(_rf, Encoding.ASCII.GetBytes("\x02" + words[1] + "\r\n\x03"));
        else if (words.Length > 0)
            throw new ArgumentException("? " + line);
    }

    private static void Write(FileStream line, byte[] frame)
    {
        line.Write(frame, 0, frame.Length);
        line.Flush();
    }

    /// <summary>
    /// Reads what the kiosk sends on the bill line; its answer to an escrow ('s' 'B' code 'e') goes
    /// back unchanged as the report, everything else (the bytes sent on opening) is dropped.
    /// </summary>
    private void ReadBill()
    {
        var window = new List<byte>();
        int b;
        while ((b = _bill.ReadByte()) >= 0)
        {
            window.Add((byte)b);
            if (window.Count > 4) window.RemoveAt(0);
            if (window.Count == 4 && window[0] == 's' && window[1] == 'B' && window[3] == 'e' && (window[2] == 0x6C || window[2] == 0x4F))
            {
                Write(_bill, window.ToArray());
                Answered?.Invoke(window[2] == 0x6C);
                _answered.Set();
                window.Clear();
            }
        }
    }
}
