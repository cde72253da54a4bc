/*
 * Checks the kiosk screens that need no server or serial line. Each run starts through Kiosk.Run
 * with a shop ID and number, presses controls by name and waits for message-box text, which Kiosk
 * answers and records. An empty shop ID with number 0 opens the kiosk info screen, while saved
 * info opens the charge screen. Before each run Kiosk.Run sets the admin password to the Base64 of
 * "0000", and the login and change-password tests type exactly that.
 */
using System;
using System.Windows.Forms;
using TelneDex;
using UniLib;
using Xunit;

/// <summary>
/// What the kiosk does alone: start, kiosk info, admin login, change password, layout.
/// </summary>
public class ScreenTests
{
    [Fact]
    public void Start_ShowsKioskInfoFirst_AndChargeScreenOnceInfoIsSaved()
    {
        Kiosk.Run("", 0, k =>
        {
            Assert.IsType<UCKioskInfo>(k.View);
            // The form covers the whole primary screen with no border.
            Assert.Equal(System.Windows.Forms.Screen.PrimaryScreen.Bounds, k.Form.Bounds);
            Assert.Equal(FormBorderStyle.None, k.Form.FormBorderStyle);
        });
        // A second start, now with shop and number saved, goes straight to the charge screen.
        Kiosk.Run("shop1", 3, k => Assert.IsType<UCCardCharge>(k.View));
    }

    [Fact]
    public void KioskInfo_SavesShopAndNumber_RefusesBadInput_AndCancelWaitsForValidInfo()
    {
        Kiosk.Run("", 0, k =>
        {
            var info = k.Screen<UCKioskInfo>();
            // Closing while the info is still invalid leaves the same info screen shown.
            Kiosk.Click(info, "btnClose");
            Assert.Same(info, k.View);

            Kiosk.Find(info, "txtShopID").Text = "shop1";
            // "1a" fails the digits-only rule for the kiosk number.
            Kiosk.Find(info, "txtKioskNumber").Text = "1a";
            Kiosk.Click(info, "btnSave");
            k.WaitMessage("기기 번호는 숫자만");

            // A shop ID of spaces counts as empty, and nothing reaches the registry.
            Kiosk.Find(info, "txtShopID").Text = "  ";
            Kiosk.Find(info, "txtKioskNumber").Text = "7";
            Kiosk.Click(info, "btnSave");
            k.WaitMessage("매장 ID를 입력해");
            Assert.Equal("", Singleton<RegistryManager>.Instance.GetString("ShopID"));

            // The spaces around " shop9 " are trimmed before saving. A valid save reconnects and
            // moves on to the admin screen.
            Kiosk.Find(info, "txtShopID").Text = " shop9 ";
            Kiosk.Click(info, "btnSave");
            k.WaitMessage("재접속");
            Assert.Equal("shop9", Singleton<RegistryManager>.Instance.GetString("ShopID"));
            Assert.Equal(7, Singleton<RegistryManager>.Instance.GetInt("KioskNumber"));
            Assert.IsType<UCAdmin>(k.View);
        });
    }

    [Fact]
    public void AdminLogin_HiddenCornerOpensPassword_RightOpensAdmin_WrongSaysSo_CloseGoesBack()
    {
        Kiosk.Run("shop1", 1, k =>
        {
            var corner = Kiosk.Get<Label>(k.Screen<UCCardCharge>(), "btnHidden_L");
            // btnHidden_L is a Label, so the double-click is raised by calling the protected
            // OnDoubleClick through reflection.
            typeof(Control).GetMethod("OnDoubleClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(corner, new object[] { EventArgs.Empty });
            var password = Assert.IsType<UCPassword>(k.View);

            // OK with an empty field neither shows a message nor changes the screen.
            Kiosk.Click(password, "btnOK");
            Assert.Empty(k.Messages);

            Kiosk.Type(password, "1234");
            Kiosk.Click(password, "btnOK");
            k.WaitMessage("비밀번호가 틀렸습니다");
            // A wrong password clears the field and keeps the password screen.
            Assert.Equal("", Kiosk.Find(password, "txtPassword").Text);
            Assert.Same(password, k.View);

            Kiosk.Click(password, "btnClose");
            Assert.IsType<UCCardCharge>(k.View);

            k.Form.ShowPasswordView();
            // "00001" followed by backspace leaves "0000", the password Kiosk.Run stored.
            Kiosk.Type(password, "00001");
            Kiosk.Click(password, "btnBackspace");
            Kiosk.Click(password, "btnOK");
            Assert.IsType<UCAdmin>(k.View);
        });
    }

    [Fact]
    public void ChangePassword_ThreeSteps_WithEachErrorPath()
    {
        Kiosk.Run("shop1", 1, k =>
        {
            k.Form.ShowChangePasswordView();
            var change = k.Screen<UCChangePassword>();
            // The first step checks the current password.
            Kiosk.Type(change, "9999");
            Kiosk.Click(change, "btnNext");
            k.WaitMessage("현재 비밀번호가 틀렸습니다");

            Kiosk.Type(change, "0000");
            Kiosk.Click(change, "btnNext");
            Kiosk.Type(change, "123");
            Kiosk.Click(change, "btnNext");
            k.WaitMessage("4자리 이상");
            // Typing "4" gets past the length rule only if the refused "123" stays in the field,
            // making "1234"; the next step then finds "1235" different.
            Kiosk.Type(change, "4");
            Kiosk.Click(change, "btnNext");
            Kiosk.Type(change, "1235");
            Kiosk.Click(change, "btnNext");
            k.WaitMessage("서로 다릅니다");

            Kiosk.Type(change, "1234");
            Kiosk.Click(change, "btnNext");
            Kiosk.Type(change, "1234");
            Kiosk.Click(change, "btnNext");
            k.WaitMessage("성공적으로 변경");
            Assert.IsType<UCAdmin>(k.View);
            // "MTIzNA==" is the Base64 of "1234", the same encoding Kiosk.Run uses for "0000".
            Assert.Equal("MTIzNA==", Singleton<RegistryManager>.Instance.GetString("AdminPassword"));

            // the password screen takes the new password at once
            k.Form.ShowPasswordView();
            Kiosk.Type(k.Screen<UCPassword>(), "1234");
            Kiosk.Click(k.Screen<UCPassword>(), "btnOK");
            Assert.IsType<UCAdmin>(k.View);
        });
    }

    [Fact]
    public void Layout_ScalesEveryScreenToTheDisplay()
    {
        Kiosk.Run("shop1", 1, k =>
        {
            var screen = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
            // rx scales design widths to the display: 1920 in landscape, 1080 in portrait. For
            // example, a 1280-wide landscape display gives rx = 0.667, so the 1000-wide
            // panelCenter becomes (int)666.7 = 666.
            float rx = screen.Width / (screen.Width >= screen.Height ? 1920f : 1080f);
            Assert.Equal(screen, k.Form.Bounds);
            // The landscape panel is visible exactly when the display is at least as wide as it is
            // high.
            Assert.True(Kiosk.Get<Panel>(k.Screen<UCCardCharge>(), "panelLandscape").Visible == (screen.Width >= screen.Height));
            var admin = Kiosk.Find(k.Screen<UCAdmin>(), "panelCenter");
            Assert.Equal((int)(1000 * rx), admin.Width);
            var list = Kiosk.Find(k.Screen<UCCardList>(), "panelCenter");
            Assert.Equal((int)(1000 * rx), list.Width);

            k.Form.ShowAdminView();
            // Pumping messages lets the layout run after the admin screen is shown; the panel is
            // then centred horizontally in its parent.
            k.Wait(100);
            Assert.Equal((admin.Parent.Width - admin.Width) / 2, admin.Left);
        });
    }
}
