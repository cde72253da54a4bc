/*
 * Card reset screen for the admin menu, built as twin landscape and portrait panels whose labels
 * are always written together, so either orientation shows the same text. A tagged card id is sent
 * through the main form's WebSocket manager, after which the screen returns to its waiting prompt.
 */
using System;
using System.Windows.Forms;

namespace TelneDex
{
    public partial class UCCardReset : UserControl, IResponsiveView
    {
        private KioskForm _mainForm;

        public UCCardReset(KioskForm mainForm)
        {
            InitializeComponent();
            _mainForm = mainForm;

            // Each time the control is shown, the balance is cleared and the waiting prompt comes
            // back.
            this.VisibleChanged += (s, e) => {
                if (this.Visible) ResetUI();
            };
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            _mainForm.ShowAdminView();
        }

        public void SetOrientation(bool isLandscape)
        {
            if (isLandscape)
            {
                panelPortrait.Visible = false;
                panelLandscape.Visible = true;
                panelLandscape.Dock = DockStyle.Fill;
            }
            else
            {
                panelLandscape.Visible = false;
                panelPortrait.Visible = true;
                panelPortrait.Dock = DockStyle.Fill;
            }
        }

        public void UpdateStatus(string message)
        {
            lblStatus_L.Text = message;
            lblStatus_P.Text = message;
        }

        public void UpdateBalance(string message)
        {
            lblCardBalance_L.Text = message;
            lblCardBalance_P.Text = message;
        }

        public void ResetUI()
        {
            UpdateBalance("");
            UpdateStatus("초기화할 카드를 대주세요.");
        }

        public async void OnCardTagged(string rfid)
        {
            UpdateStatus("카드 초기화를 진행하고 있습니다...");
            
            // Nothing waits for a reply here, so ResetUI replaces the in-progress message before
            // this method returns.
            _mainForm.WebSocketManager.SendResetCard(rfid);
            
            // 뷰의 상태는 바로 "초기화할 카드를 대주세요."로 변경
            ResetUI();
        }
    }
}
