/*
 * Drives the kiosk from the serial side. Each test sends text commands through Shop.Devices, whose
 * frames arrive on the lines that Ports stores in the registry, and then reads the charge screen
 * and the registry through the Kiosk helper. Devices.Answered gives one bool for each note
 * answered. The banknote test expects true for the two enabled notes and false for the disabled
 * one. A registry setup passed to Kiosk.Run applies only to that run, because Kiosk.Run first
 * resets the amounts to 0. The last check reads /proc/self/fd after the kiosk has closed.
 */
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using TelneDex;
using UniLib;
using Xunit;

/// <summary>
/// What starts at a serial device: frames written at the far ends of the socat lines that
/// tests/run makes, read by TokSerialBill and TokSerialRF on /dev/ttyUSB0 and /dev/ttyUSB1.
/// </summary>
public class DeviceTests
{
    /// <summary>
    /// Points both readers at the USB lines and enables the 1000 and 10000 notes but not the 5000,
    /// so the banknote test has exactly one note to refuse.
    /// </summary>
    private static void Ports(RegistryManager reg)
    {
        reg.SetString("BillValidatorPort", "/dev/ttyUSB0");
        reg.SetString("RFReaderPort", "/dev/ttyUSB1");
        reg.SetInt("Is1000WonEnabled", 1);
        reg.SetInt("Is5000WonEnabled", 0);
        reg.SetInt("Is10000WonEnabled", 1);
    }

    /// <summary>
    /// readlink writes a link's target into the buffer without a terminating zero and returns its
    /// length, or -1 on failure, so Target decodes only the first n bytes.
    /// </summary>
    [DllImport("libc")]
    private static extern int readlink(string path, byte[] buffer, int size);

    /// <summary>How many files this process holds open on the line behind a port name.</summary>
    private static int Handles(string port)
    {
        // Target resolves one level of link. When readlink fails, for example because the path is
        // not a link, the path is returned unchanged, so port names and descriptor links can still
        // be compared.
        string Target(string link) { var b = new byte[256]; int n = readlink(link, b, b.Length); return n > 0 ? System.Text.Encoding.ASCII.GetString(b, 0, n) : link; }
        // Each entry under /proc/self/fd links to whatever that descriptor holds open, so counting
        // the entries whose target equals the port's target gives this process's open handles on
        // that line.
        return Directory.GetFileSystemEntries("/proc/self/fd").Count(fd => Target(fd) == Target(port));
    }

    [Fact]
    public void Banknotes_EnabledOnesAreCredited_DisabledOneReturned_AmountKeptAcrossRestart_ChargeCutOffByARestartRestoredOnce()
    {
        // Devices is a Lazy shared by all tests, so the far ends of the serial lines are opened
        // once per test process.
        var devices = Shop.Devices.Value;
        var answers = new System.Collections.Concurrent.ConcurrentQueue<bool>();
        // Subscribed before the kiosk starts so no answer is missed, and removed once the run ends
        // so later runs do not add to this queue.
        devices.Answered += answers.Enqueue;
        Kiosk.Run("", 0, k =>
        {
            devices.Command("bill 1000");
            // The amount label is formatted with a thousands separator: 1000 shows as "1,000", and
            // adding 10000 makes "11,000".
            k.Until(() => k.Amount == "1,000", 5000, "1000 credited");
            devices.Command("bill 10000");
            k.Until(() => k.Amount == "11,000", 5000, "10000 credited");
            devices.Command("bill 5000");
            // A refused note leaves the amount unchanged, so the test waits on the answer count
            // instead; the 300 ms wait gives a late credit time to appear before the assertions
            // show that none did.
            k.Until(() => answers.Count == 3, 5000, "5000 answered");
            k.Wait(300);
            Assert.Equal(new[] { true, true, false }, answers.ToArray());
            Assert.Equal("11,000", k.Amount);
            // The registry copy of the amount must follow the screen, because that copy is what a
            // restart reads back.
            Assert.Equal(11000, Singleton<RegistryManager>.Instance.GetInt("AccumulatedAmount"));
        }, reg => Ports(reg));
        devices.Answered -= answers.Enqueue;

        // Kiosk.Run resets AccumulatedAmount to 0 before calling the setup, so the setup sets
        // 11000 again to check that the value is loaded at start.
        Kiosk.Run("", 0, k => Assert.Equal("11,000", k.Amount), reg => reg.SetInt("AccumulatedAmount", 11000));

        // money of a charge in flight when the kiosk closed goes back into the amount, and only once
        Kiosk.Run("", 0, k =>
        {
            // 1000 accumulated plus 5000 left in AmountToCharge gives 6,000. AmountToCharge going
            // to 0 is what keeps the 5000 from being added again on a later start.
            Assert.Equal("6,000", k.Amount);
            Assert.Equal(6000, Singleton<RegistryManager>.Instance.GetInt("AccumulatedAmount"));
            Assert.Equal(0, Singleton<RegistryManager>.Instance.GetInt("AmountToCharge"));
        }, reg => { reg.SetInt("AccumulatedAmount", 1000); reg.SetInt("AmountToCharge", 5000); });
    }

    [Fact]
    public void CardFrame_QueriesWithoutMoney_ChargesWithMoney_RegistersOnTheRegistrationScreen()
    {
        var devices = Shop.Devices.Value;
        Shop.Start();
        Kiosk.Run("shop1", 1, k =>
        {
            k.LoggedIn();
            k.Form.ShowCardRegView();
            // The registration screen takes the number from this field when the card is tagged;
            // the success message repeats it as "12번".
            Kiosk.Find(k.View, "txtCardNumber").Text = "12";
            devices.Command("card 0000001234");
            k.WaitMessage("12번 카드를 등록했습니다.");
            k.Form.ShowChargeView();

            // With nothing in the amount, a tag only asks for the balance: the title names card 12
            // and the amount shows 0.
            devices.Command("card 0000001234");
            k.Until(() => k.Label("labelTitle_L") == "12번 카드: 충전금액", 5000, "balance");
            Assert.Equal("0", k.Amount);

            devices.Command("bill 1000");
            devices.Command("bill 1000");
            k.Until(() => k.Amount == "2,000", 5000, "two notes");
            // Now that 2,000 is in the amount, the same tag charges it. The card's credit on the
            // server then contains 2000.
            devices.Command("card 0000001234");
            k.Until(() => k.Label("lblStatus_L") == "충전되었습니다.", 5000, "charged");
            Assert.Equal("2,000", k.Amount);
            Assert.Contains("\"credit\":2000", Shop.Seed("{\"command\":\"QUERY_CARD\",\"card\":\"0000001234\"}"));
        }, reg => Ports(reg));
    }

    [Fact]
    public void HardwareSettings_ListTheLines_SavingNewPortsReopensThem()
    {
        var devices = Shop.Devices.Value;
        // The registry starts on COM1 and COM2, which are not these lines, so only saving the
        // selected lines can make the kiosk open them.
        Kiosk.Run("shop1", 1, k =>
        {
            k.Form.ShowHardwareSettingView();
            var bill = (ComboBox)Kiosk.Find(k.View, "cmbBillPort");
            var rf = (ComboBox)Kiosk.Find(k.View, "cmbRFPort");
            Assert.Contains("/dev/ttyUSB0", bill.Items.Cast<string>());
            Assert.Contains("/dev/ttyUSB1", rf.Items.Cast<string>());
            bill.SelectedItem = "/dev/ttyUSB0";
            rf.SelectedItem = "/dev/ttyUSB1";
            // btn1000 turns the 1000 note off, so Is1000WonEnabled goes from 1 to 0 on save.
            Kiosk.Click(k.View, "btn1000");
            Kiosk.Click(k.View, "btnSave");
            k.WaitMessage("변경된 포트로 장비 재연결");
            Assert.Equal("/dev/ttyUSB0", Singleton<RegistryManager>.Instance.GetString("BillValidatorPort"));
            Assert.Equal(0, Singleton<RegistryManager>.Instance.GetInt("Is1000WonEnabled"));

            k.Form.ShowChargeView();
            // After reopening, the now-disabled 1000 is refused and only the 10000 counts, giving
            // "10,000" and not "11,000".
            devices.Command("bill 1000");
            devices.Command("bill 10000");
            k.Until(() => k.Amount == "10,000", 5000, "reopened bill port");
        }, reg => { reg.SetString("BillValidatorPort", "COM1"); reg.SetString("RFReaderPort", "COM2"); reg.SetInt("Is1000WonEnabled", 1); reg.SetInt("Is10000WonEnabled", 1); });
        // the closed kiosk holds neither line open
        Assert.Equal(0, Handles("/dev/ttyUSB0") + Handles("/dev/ttyUSB1"));
    }
}
