/*
 * Registers a card under a number the user types. The text box accepts only digits and control
 * keys, and the status line is reset to its prompt each time the screen is shown. When a card is
 * presented, OnCardTagged receives its id, parses the typed number and sends both to the server
 * through the main form's WebSocketManager.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelneDex
{
    /// <summary>
    /// 카드 등록 화면. 카드 번호를 입력한 뒤 카드를 대면 서버에 등록을 요청하며, 결과는 KioskForm이 표시합니다.
    /// </summary>
    public class UCCardReg : UserControl, IResponsiveView
    {
        private KioskForm _mainForm;

        private System.ComponentModel.IContainer components = null;

        private Panel panelCenter;
        private Label lblTitle;
        private Label lblCardNumber;
        private TextBox txtCardNumber;
        private Label lblStatus;
        private Button btnClose;

        public UCCardReg(KioskForm mainForm)
        {
            InitializeComponent();
            _mainForm = mainForm;

            // 숫자만 입력 허용
            txtCardNumber.KeyPress += (s, e) => { if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar)) e.Handled = true; };

            this.Resize += (s, e) => CenterPanel();
            // VisibleChanged also fires on hiding, so the status is reset only when the screen is
            // shown. The typed number is kept.
            this.VisibleChanged += (s, e) => { if (this.Visible) lblStatus.Text = "카드 번호를 입력하고 카드를 대주세요."; };
        }

        private void CenterPanel()
        {
            if (panelCenter != null)
            {
                // For the 800x600 panel in a 1080x1920 area this gives Left 140, Top 660.
                panelCenter.Left = (this.Width - panelCenter.Width) / 2;
                panelCenter.Top = (this.Height - panelCenter.Height) / 2;
            }
        }

        public void SetOrientation(bool isLandscape)
        {
            CenterPanel();
        }

        /// <summary>
        /// 카드가 태그되면 입력된 번호로 등록을 요청합니다. 번호가 없으면 입력을 안내합니다.
        /// </summary>
        public void OnCardTagged(string cardId)
        {
            // Parsing fails on empty text and on numbers beyond int range, such as 3000000000, and
            // both show the same prompt.
            if (!int.TryParse(txtCardNumber.Text, out int cardNumber))
            {
                lblStatus.Text = "카드 번호를 먼저 입력해 주세요.";
                return;
            }

            // This message stays on screen; nothing here changes it when a reply arrives.
            lblStatus.Text = "카드 등록을 진행하고 있습니다...";
            _mainForm.WebSocketManager.SendRegisterCard(cardNumber, cardId);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            _mainForm.ShowAdminView();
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
            this.lblCardNumber = new System.Windows.Forms.Label();
            this.txtCardNumber = new System.Windows.Forms.TextBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.panelCenter.SuspendLayout();
            this.SuspendLayout();

            this.panelCenter.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.panelCenter.Controls.Add(this.btnClose);
            this.panelCenter.Controls.Add(this.lblStatus);
            this.panelCenter.Controls.Add(this.txtCardNumber);
            this.panelCenter.Controls.Add(this.lblCardNumber);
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
            this.lblTitle.Text = "카드 등록";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // lblCardNumber
            this.lblCardNumber.Font = new System.Drawing.Font("맑은 고딕", 18F, System.Drawing.FontStyle.Bold);
            this.lblCardNumber.ForeColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.lblCardNumber.Location = new System.Drawing.Point(100, 160);
            this.lblCardNumber.Name = "lblCardNumber";
            this.lblCardNumber.Size = new System.Drawing.Size(200, 60);
            this.lblCardNumber.TabIndex = 1;
            this.lblCardNumber.Text = "카드 번호  ";
            this.lblCardNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            // txtCardNumber
            this.txtCardNumber.Font = new System.Drawing.Font("맑은 고딕", 24F, System.Drawing.FontStyle.Bold);
            this.txtCardNumber.Location = new System.Drawing.Point(320, 165);
            this.txtCardNumber.Name = "txtCardNumber";
            this.txtCardNumber.Size = new System.Drawing.Size(350, 50);
            this.txtCardNumber.TabIndex = 2;

            // lblStatus
            this.lblStatus.Font = new System.Drawing.Font("맑은 고딕", 16F, System.Drawing.FontStyle.Bold);
            this.lblStatus.ForeColor = System.Drawing.Color.FromArgb(255, 214, 0);
            this.lblStatus.Location = new System.Drawing.Point(0, 280);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(800, 60);
            this.lblStatus.TabIndex = 3;
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // btnClose
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(80, 80, 80);
            this.btnClose.Font = new System.Drawing.Font("맑은 고딕", 16F, System.Drawing.FontStyle.Bold);
            this.btnClose.ForeColor = System.Drawing.Color.White;
            this.btnClose.Location = new System.Drawing.Point(300, 450);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(200, 70);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "이전으로";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);

            // UCCardReg
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(20, 20, 20);
            this.Controls.Add(this.panelCenter);
            this.Name = "UCCardReg";
            this.Size = new System.Drawing.Size(1920, 1080);

            this.panelCenter.ResumeLayout(false);
            this.panelCenter.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
