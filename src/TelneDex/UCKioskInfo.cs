/*
 * Lets an operator view and edit the shop ID and kiosk number held in the shared Settings
 * singleton. Each time the control becomes visible it reloads both fields from Settings, so
 * unsaved edits are dropped when the screen is reopened. Saving checks both fields, writes them
 * through SaveKioskInfoSettings, asks the main form to reconnect to the server only when a value
 * changed, and then returns to the admin view. Cancelling returns only while the stored kiosk info
 * is valid.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using UniLib;

namespace TelneDex
{
    public class UCKioskInfo : UserControl, IResponsiveView
    {
        private KioskForm _mainForm;

        private System.ComponentModel.IContainer components = null;

        private Panel panelCenter;
        private Label lblTitle;
        private Label lblShopID;
        private TextBox txtShopID;
        private Label lblKioskNumber;
        private TextBox txtKioskNumber;
        private Button btnSave;
        private Button btnClose;

        private Settings _settings = Singleton<Settings>.Instance;

        public UCKioskInfo(KioskForm mainForm)
        {
            InitializeComponent();
            _mainForm = mainForm;

            // 숫자만 입력 허용
            txtKioskNumber.KeyPress += TxtKioskNumber_KeyPress;

            this.Resize += (s, e) => CenterPanel();
            this.VisibleChanged += (s, e) =>
            {
                if (this.Visible)
                {
                    LoadCurrentSettings();
                }
            };
        }

        private void TxtKioskNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Centres the panel in the control; in a 1080x1920 portrait size the 800x600 panel lands
        /// at Left (1080-800)/2 = 140 and Top (1920-600)/2 = 660.
        /// </summary>
        private void CenterPanel()
        {
            if (panelCenter != null)
            {
                panelCenter.Left = (this.Width - panelCenter.Width) / 2;
                panelCenter.Top = (this.Height - panelCenter.Height) / 2;
            }
        }

        public void SetOrientation(bool isLandscape)
        {
            CenterPanel();
        }

        private void LoadCurrentSettings()
        {
            txtShopID.Text = _settings.ShopID;
            // A stored number of 0 or less is shown as an empty box rather than as the number.
            if (_settings.KioskNumber > 0)
            {
                txtKioskNumber.Text = _settings.KioskNumber.ToString();
            }
            else
            {
                txtKioskNumber.Text = "";
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // 기기번호 숫자 확인
            if (!int.TryParse(txtKioskNumber.Text, out int kioskNum))
            {
                CustomMessageBox.Show("기기 번호는 숫자만 입력할 수 있습니다.", "입력 오류", MessageBoxButtons.OK);
                return;
            }

            if (string.IsNullOrWhiteSpace(txtShopID.Text))
            {
                CustomMessageBox.Show("매장 ID를 입력해 주세요.", "입력 오류", MessageBoxButtons.OK);
                return;
            }

            // Computed before the assignments below, and against the trimmed text, so surrounding
            // spaces alone neither count as a change nor trigger a reconnect.
            bool isChanged = (_settings.ShopID != txtShopID.Text.Trim() || _settings.KioskNumber != kioskNum);

            _settings.ShopID = txtShopID.Text.Trim();
            _settings.KioskNumber = kioskNum;
            _settings.SaveKioskInfoSettings();

            if (isChanged)
            {
                _mainForm.ReconnectServer();
                CustomMessageBox.Show("키오스크 정보가 저장되었으며,\n서버에 새로운 정보로 재접속합니다.", "저장 완료", MessageBoxButtons.OK);
            }
            else
            {
                CustomMessageBox.Show("키오스크 정보가 성공적으로 저장되었습니다.", "저장 완료", MessageBoxButtons.OK);
            }

            _mainForm.ShowAdminView();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Cancel does nothing while the stored kiosk info is not valid, which keeps the
            // operator on this screen.
            if (_settings.IsValidKioskInfo)
            {
                _mainForm.ShowAdminView();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panelCenter = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblShopID = new System.Windows.Forms.Label();
            this.txtShopID = new System.Windows.Forms.TextBox();
            this.lblKioskNumber = new System.Windows.Forms.Label();
            this.txtKioskNumber = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.panelCenter.SuspendLayout();
            this.SuspendLayout();

            this.panelCenter.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.panelCenter.Controls.Add(this.btnClose);
            this.panelCenter.Controls.Add(this.btnSave);
            this.panelCenter.Controls.Add(this.txtKioskNumber);
            this.panelCenter.Controls.Add(this.lblKioskNumber);
            this.panelCenter.Controls.Add(this.txtShopID);
            this.panelCenter.Controls.Add(this.lblShopID);
            this.panelCenter.Controls.Add(this.lblTitle);

            this.panelCenter.Location = new System.Drawing.Point(560, 240); // (1920-800)/2=560, (1080-600)/2=240
            this.panelCenter.Name = "panelCenter";
            this.panelCenter.Size = new System.Drawing.Size(800, 600);
            this.panelCenter.TabIndex = 0;

            // lblTitle
            this.lblTitle.Font = new System.Drawing.Font("맑은 고딕", 24F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(0, 40);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(800, 60);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "키오스크 정보 변경";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // lblShopID
            this.lblShopID.Font = new System.Drawing.Font("맑은 고딕", 18F, System.Drawing.FontStyle.Bold);
            this.lblShopID.ForeColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.lblShopID.Location = new System.Drawing.Point(100, 160);
            this.lblShopID.Name = "lblShopID";
            this.lblShopID.Size = new System.Drawing.Size(200, 60);
            this.lblShopID.TabIndex = 1;
            this.lblShopID.Text = "매장 ID  ";
            this.lblShopID.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            // txtShopID
            this.txtShopID.Font = new System.Drawing.Font("맑은 고딕", 24F, System.Drawing.FontStyle.Bold);
            this.txtShopID.Location = new System.Drawing.Point(320, 165);
            this.txtShopID.Name = "txtShopID";
            this.txtShopID.Size = new System.Drawing.Size(350, 50);
            this.txtShopID.TabIndex = 2;

            // lblKioskNumber
            this.lblKioskNumber.Font = new System.Drawing.Font("맑은 고딕", 18F, System.Drawing.FontStyle.Bold);
            this.lblKioskNumber.ForeColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.lblKioskNumber.Location = new System.Drawing.Point(100, 270);
            this.lblKioskNumber.Name = "lblKioskNumber";
            this.lblKioskNumber.Size = new System.Drawing.Size(200, 60);
            this.lblKioskNumber.TabIndex = 3;
            this.lblKioskNumber.Text = "기기 번호  ";
            this.lblKioskNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            // txtKioskNumber
            this.txtKioskNumber.Font = new System.Drawing.Font("맑은 고딕", 24F, System.Drawing.FontStyle.Bold);
            this.txtKioskNumber.Location = new System.Drawing.Point(320, 275);
            this.txtKioskNumber.Name = "txtKioskNumber";
            this.txtKioskNumber.Size = new System.Drawing.Size(350, 50);
            this.txtKioskNumber.TabIndex = 4;

            // btnClose
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(80, 80, 80);
            this.btnClose.Font = new System.Drawing.Font("맑은 고딕", 16F, System.Drawing.FontStyle.Bold);
            this.btnClose.ForeColor = System.Drawing.Color.White;
            this.btnClose.Location = new System.Drawing.Point(150, 450);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(225, 70);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "취소 (이전)";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);

            // btnSave
            this.btnSave.BackColor = System.Drawing.Color.FromArgb(0, 120, 215);
            this.btnSave.Font = new System.Drawing.Font("맑은 고딕", 16F, System.Drawing.FontStyle.Bold);
            this.btnSave.ForeColor = System.Drawing.Color.White;
            this.btnSave.Location = new System.Drawing.Point(425, 450);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(225, 70);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "저 장";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);

            // UCKioskInfo
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(20, 20, 20);
            this.Controls.Add(this.panelCenter);
            this.Name = "UCKioskInfo";
            this.Size = new System.Drawing.Size(1920, 1080);

            this.panelCenter.ResumeLayout(false);
            this.panelCenter.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
