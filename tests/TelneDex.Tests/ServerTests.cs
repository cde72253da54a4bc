using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TelneDex;
using UniLib;
using Xunit;

/// <summary>
/// What runs through the shop server stand-in: login and version, charge, balance, the admin
/// screens that show the server's data, reconnection and update.
/// </summary>
public class ServerTests
{
    private static DataGridView Grid(Control screen, string name) => (DataGridView)Kiosk.Find(screen, name);

    /// <summary>
    /// OnCellClick is protected, so reflection raises CellClick as a click on that column's cell in
    /// the given row would.
    /// </summary>
    private static void ClickCell(DataGridView grid, string column, int row) =>
        typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns[column].Index, row) });

    [Fact]
    public void Start_LogsInThenSendsVersion_UnknownShopFails_UpdateWithoutUpdaterSaysSo()
    {
        Shop.Start();
        Kiosk.Run("shop1", 2, k =>
        {
            k.LoggedIn();
            // With newest version 0.0 no update starts, so after login and the version step there
            // is no message at all.
            k.Wait(1500);
            Assert.Empty(k.Messages);
        });
        Kiosk.Run("other", 2, k => k.Until(() => k.Network == "키오스크 로그인 실패"));

        Shop.Start("99.0.0.0");
        Kiosk.Run("shop1", 2, k =>
        {
            k.Until(() => k.Network == "새로운 버전이 발견되어 업데이트를 시작합니다...");
            k.WaitMessage("AxUpdater.exe 파일을 찾을 수 없습니다");
        });
    }

    [Fact]
    public void Charge_CreditsTheCard_ErrorReplyAndNoReplyGiveTheMoneyBack()
    {
        Shop.Start();
        Shop.Card(7, "0000000007", 500);
        Kiosk.Run("shop1", 1, k =>
        {
            k.LoggedIn();
            k.Form.OnBillInserted(1000);
            k.Form.OnBillInserted(5000);
            // Handlers called directly add at once: 1000 + 5000 shows "6,000".
            Assert.Equal("6,000", k.Amount);
            k.Form.OnCardTagged("0000000007");
            // the reply comes 14 s after the request: the 15 s limit runs out while it is shown
            typeof(KioskForm).GetField("waitingChargeTime", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(k.Form, DateTime.Now.AddSeconds(-14).Ticks);
            // The reply shows the card's new credit: the seeded 500 plus 6000 gives "6,500".
            k.Until(() => k.Label("lblStatus_L") == "충전되었습니다.");
            Assert.Equal("7번 카드: 충전금액", k.Label("labelTitle_L"));
            Assert.Equal("6,500", k.Amount);
            // When the limit runs out after a charge that was answered, the screen goes back to
            // the amount, and the sum check confirms the 6000 was not put back.
            k.Until(() => k.Amount == "0", 5000, "back to the amount");
            Assert.Equal(0, Singleton<RegistryManager>.Instance.GetInt("AccumulatedAmount") + Singleton<RegistryManager>.Instance.GetInt("AmountToCharge"));
            string settlement = Shop.Seed("{\"command\":\"DAILY_SETTLEMENT\"}");
            // The escaped quotes show the settlement data nested as a JSON string; its total of
            // 6500 counts the seeded 500 and this charge.
            Assert.Contains("total_amount\\\":6500", settlement);

            k.Form.OnBillInserted(1000);
            // An unregistered card gets an error reply, and the 1,000 returns to the amount and
            // the registry.
            k.Form.OnCardTagged("0000000099");
            k.Until(() => k.Label("lblStatus_L") == "충전중 오류가 발생했습니다.");
            Assert.Equal("1,000", k.Amount);
            Assert.Equal(1000, Singleton<RegistryManager>.Instance.GetInt("AccumulatedAmount"));
        });

        // Starting and at once stopping leaves nothing listening, so a charge request gets no
        // reply.
        Shop.Start().Stop();
        Kiosk.Run("shop1", 1, k =>
        {
            k.Form.OnBillInserted(1000);
            k.Form.OnCardTagged("0000000007");
            // The waiting status is set as soon as the request goes out.
            Assert.Equal("충전중입니다...", k.Label("lblStatus_L"));
            // a note and a tag while the reply is awaited: the awaited amount stays
            k.Form.OnBillInserted(5000);
            k.Form.OnCardTagged("0000000007");
            k.Until(() => k.Label("lblStatus_L") == "충전중 오류가 발생했습니다.", 20000, "15 s without reply");
            // After 15 s without a reply, both the awaited 1,000 and the note inserted meanwhile
            // are in the amount: 6,000.
            Assert.Equal("6,000", k.Amount);
        });
    }

    [Fact]
    public void Balance_ShowsCredit_UnknownCardError_MasterCardOpensAdmin()
    {
        Shop.Start();
        Shop.Card(3, "0000000003", 2500);
        // Index 10001 registers a master card; the registration test shows index 10002 as "M2".
        Shop.Card(10001, "MASTER0001");
        Kiosk.Run("shop1", 1, k =>
        {
            k.LoggedIn();
            k.Form.OnCardTagged("0000000003");
            k.Until(() => k.Label("labelTitle_L") == "3번 카드: 충전금액");
            Assert.Equal("2,500", k.Amount);

            k.Form.OnCardTagged("0000000404");
            // An unknown card's error appears on the network status line, not in a message box.
            k.Until(() => k.Network == "[ERR] 미등록 카드입니다.");

            k.Form.OnCardTagged("MASTER0001");
            // A master tag on the charge screen opens the admin screen without the password.
            k.Until(() => k.View is UCAdmin);
        });
    }

    [Fact]
    public void DailySettlement_RowsWithTotalFirst_ResetClearsThem()
    {
        Shop.Start();
        Shop.Card(1, "0000000001");
        // Seeded charges count for kiosk 1, so the machine-1 row totals 6,000, and this kiosk's
        // 10000 makes row "2".
        Shop.Seed("{\"command\":\"CHARGE_TO_CARD\",\"card\":\"0000000001\",\"value\":1000}");
        Shop.Seed("{\"command\":\"CHARGE_TO_CARD\",\"card\":\"0000000001\",\"value\":5000}");
        Kiosk.Run("shop1", 2, k =>
        {
            k.LoggedIn();
            k.Form.OnBillInserted(10000);
            k.Form.OnCardTagged("0000000001");
            k.Until(() => k.Label("lblStatus_L") == "충전되었습니다.");
            k.Form.ShowDailySettlementView();
            var grid = Grid(k.View, "dgvSettlement");
            k.Until(() => grid.Rows.Count == 3);
            // The total row comes first: 6000 + 10000 = "16,000" over 3 charges.
            Assert.Equal("합계", grid.Rows[0].Cells[0].FormattedValue);
            Assert.Equal("6,000", grid.Rows[1].Cells[1].FormattedValue);
            Assert.Equal("2", grid.Rows[2].Cells[0].FormattedValue);
            Assert.Equal("16,000", grid.Rows[0].Cells[1].FormattedValue);
            Assert.Equal("3", grid.Rows[0].Cells[2].FormattedValue);

            // Answering No keeps all rows; only Yes sends the reset that empties the grid.
            k.Answer = "btnNo";
            Kiosk.Click(k.View, "btnReset");
            k.Wait(1000);
            Assert.Equal(3, grid.Rows.Count);
            k.Answer = "btnYes";
            Kiosk.Click(k.View, "btnReset");
            k.Until(() => grid.Rows.Count == 0);
            // Messages[0] is the question from the first reset press, which was answered No.
            Assert.Contains("초기화하시겠습니까", k.Messages[0]);

            // the same list given twice gets one total row, of its own rows
            var rows = new System.Collections.Generic.List<SettlementItem> { new SettlementItem { MachineNo = 1, InsertedAmount = 1000, ServiceCount = 1 } };
            k.Screen<UCDailySettlement>().UpdateData(rows);
            // Passing the same list twice still gives one total row, computed from the list's own
            // single row: "1,000".
            k.Screen<UCDailySettlement>().UpdateData(rows);
            Assert.Equal(2, grid.Rows.Count);
            Assert.Equal("1,000", grid.Rows[0].Cells[1].FormattedValue);
        });
    }

    [Fact]
    public void MachineManager_ListsLoggedInPc_RebootGoesToServerAfterQuestion()
    {
        var server = Shop.Start();
        using (var pc = new WebSocketManager("ws://kiosk-server.example:7699"))
        {
            // A second client logs in as PC number 3 with 3600 s, which the grid shows as
            // "01:00:00".
            pc.OnConnected += (s, e) => pc.SendLoginMachine("shop1", 3, 3600);
            pc.Connect();
            Kiosk.Run("shop1", 1, k =>
            {
                k.LoggedIn();
                k.Form.ShowMachineManagerView();
                var grid = Grid(k.View, "dgvMachineList");
                k.Until(() => grid.Rows.Count == 1);
                Assert.Equal("3", grid.Rows[0].Cells[0].FormattedValue);
                Assert.Equal("01:00:00", grid.Rows[0].Cells[1].FormattedValue);

                // The question box is answered with the default btnYes, so the reboot command is
                // sent.
                ClickCell(grid, "btnReboot", 0);
                Assert.Contains("3번 기계를 재부팅", k.Messages.Last());
                Kiosk.Click(k.View, "btnShutdownAll");
                k.Until(() => server.PcCommands.Count == 2);
                // PcCommands keeps the commands in the order they arrived.
                Assert.Equal(new[] { "REBOOT_PC 3", "SHUTDOWN_ALL_PC" }, server.PcCommands);

                // the PC reconnects while its pings wait to be sent: it still sends afterwards
                int replies = 0;
                pc.OnMessageReceived += (s, e) => System.Threading.Interlocked.Increment(ref replies);
                for (int i = 0; i < 40; i++)
                {
                    pc.SendPing(3600);
                    // i % 7 * 5 varies the pause from 0 to 30 ms, so some pings are still queued
                    // when the disconnect comes.
                    k.Wait(i % 7 * 5);
                    pc.Disconnect();
                    pc.Connect();
                    k.Until(() => pc.IsConnected);
                }
                // Only replies counted after this snapshot show that sending works after the 40
                // reconnects.
                int before = replies;
                pc.SendListMachine();
                k.Until(() => replies > before, 5000, "a reply after reconnecting");
            });
        }
    }

    [Fact]
    public void CardReg_AsksForNumber_RegistersNumberAndMaster_RefusesDuplicate()
    {
        Shop.Start();
        Kiosk.Run("shop1", 1, k =>
        {
            k.LoggedIn();
            k.Form.ShowCardRegView();
            var reg = k.View;
            k.Form.OnCardTagged("0000000005");
            // Without a number, the tag is answered on the screen's status line and nothing is
            // registered.
            Assert.Equal("카드 번호를 먼저 입력해 주세요.", Kiosk.Find(reg, "lblStatus").Text);

            Kiosk.Find(reg, "txtCardNumber").Text = "5";
            k.Form.OnCardTagged("0000000005");
            k.WaitMessage("5번 카드를 등록했습니다.");
            Kiosk.Find(reg, "txtCardNumber").Text = "10002";
            k.Form.OnCardTagged("MASTER0002");
            k.WaitMessage("M2번 카드를 등록했습니다.");
            Kiosk.Find(reg, "txtCardNumber").Text = "6";
            k.Form.OnCardTagged("0000000005");
            // Tagging the card already registered as 5 again, now under number 6, is refused.
            k.WaitMessage("[1] 이미 등록된 카드입니다.");
            Kiosk.Click(reg, "btnClose");
            Assert.IsType<UCAdmin>(k.View);
        });
    }

    [Fact]
    public void CardList_ShowsCards_DeleteAfterQuestionReloadsIt()
    {
        Shop.Start();
        Shop.Card(4, "0000000004", 3000);
        Shop.Card(8, "0000000008");
        Kiosk.Run("shop1", 1, k =>
        {
            k.LoggedIn();
            k.Form.ShowCardListView();
            var grid = Grid(k.View, "dgvCardList");
            k.Until(() => grid.Rows.Count == 2);
            Assert.Equal("4", grid.Rows[0].Cells[0].FormattedValue);
            Assert.Equal("3,000", grid.Rows[0].Cells[1].FormattedValue);

            k.Answer = "btnNo";
            ClickCell(grid, "btnDelete", 0);
            k.Wait(1000);
            Assert.Equal(2, grid.Rows.Count);
            k.Answer = "btnYes";
            ClickCell(grid, "btnDelete", 0);
            k.Until(() => grid.Rows.Count == 1);
            Assert.Equal("8", grid.Rows[0].Cells[0].FormattedValue);
            Assert.Contains("4번 카드를 삭제", k.Messages.Last());
        });
    }

    [Fact]
    public void CardReset_ClearsTheCreditAndSaysWhichCard()
    {
        Shop.Start();
        Shop.Card(9, "0000000009", 4000);
        Kiosk.Run("shop1", 1, k =>
        {
            k.LoggedIn();
            k.Form.ShowCardResetView();
            k.Form.OnCardTagged("0000000009");
            k.WaitMessage("9번 카드가 초기화되었습니다.");
            // QUERY_CARD now reports a credit of 0 for the reset card.
            Assert.Contains("\"credit\":0", Shop.Seed("{\"command\":\"QUERY_CARD\",\"card\":\"0000000009\"}"));
            k.Form.OnCardTagged("0000000404");
            k.WaitMessage("미등록 카드입니다.");

            // in portrait the portrait panel has its own way back
            var reset = k.Screen<UCCardReset>();
            reset.SetOrientation(false);
            // Single fails unless the portrait panel holds exactly one button, the way back to the
            // admin screen.
            Kiosk.Get<Panel>(reset, "panelPortrait").Controls.OfType<Button>().Single().PerformClick();
            Assert.IsType<UCAdmin>(k.View);
        });
    }

    [Fact]
    public void Connection_AfterTheServerDrops_ReconnectsAndLogsInAgain_AlsoAfterAFailedAttempt()
    {
        var server = Shop.Start();
        Kiosk.Run("shop1", 1, k =>
        {
            k.LoggedIn();
            server.DropAll();
            k.Until(() => k.Network != "키오스크 로그인 성공", 5000, "drop seen");
            k.Until(() => k.Network == "키오스크 로그인 성공", 40000, "login again");

            // the server stays away until the kiosk's next attempt has failed, then comes back
            var lines = new System.Collections.Generic.List<string>();
            // TextChanged records every status the line passes through, while Network gives only
            // the current one.
            Kiosk.Find(k.Screen<UCCardCharge>(), "lblNetworkStatus_L").TextChanged += (s, e) => lines.Add(k.Network);
            server.Stop();
            k.Until(() => lines.Contains("서버 연결중...") && k.Network != "서버 연결중...", 40000, "a failed attempt");
            Shop.Start();
            k.LoggedIn();
        });
    }
}
