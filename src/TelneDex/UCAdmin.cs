/*
 * Admin menu screen that sends each menu button to the matching KioskForm Show method and goes to
 * the charge view on close. The fixed-size center panel is recentered whenever the control resizes
 * and whenever SetOrientation is called.
 */
using System;
using System.Windows.Forms;

namespace TelneDex
{
    public partial class UCAdmin : UserControl, IResponsiveView
    {
        private KioskForm _mainForm;

        public UCAdmin(KioskForm mainForm)
        {
            InitializeComponent();
            this._mainForm = mainForm;

            // 리사이즈 이벤트 연결
            this.Resize += (s, e) => CenterPanel();
        }

        private void CenterPanel()
        {
            if (panelCenter != null)
            {
                // For example, a 1920x1080 control with the 1000x820 panel gives Left 460 and Top
                // 130. A control smaller than the panel gives negative offsets.
                panelCenter.Left = (this.Width - panelCenter.Width) / 2;
                panelCenter.Top = (this.Height - panelCenter.Height) / 2;
            }
        }

        public void SetOrientation(bool isLandscape)
        {
            // The isLandscape flag is ignored here, and the only effect is recentering the panel.
            CenterPanel();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            _mainForm.ShowChargeView();
        }

        private void btnMenuDaily_Click(object sender, EventArgs e) { _mainForm.ShowDailySettlementView(); }
        private void btnMenuMachine_Click(object sender, EventArgs e) { _mainForm.ShowMachineManagerView(); }
        private void btnMenuCardReg_Click(object sender, EventArgs e) { _mainForm.ShowCardRegView(); }
        private void btnMenuCardReset_Click(object sender, EventArgs e) { _mainForm.ShowCardResetView(); }
        private void btnMenuCardList_Click(object sender, EventArgs e) { _mainForm.ShowCardListView(); }
        private void btnMenuChangePwd_Click(object sender, EventArgs e) { _mainForm.ShowChangePasswordView(); }
        private void btnMenuKioskInfo_Click(object sender, EventArgs e) { _mainForm.ShowKioskInfoView(); }
        private void btnMenuHardware_Click(object sender, EventArgs e) { _mainForm.ShowHardwareSettingView(); }
    }
}
