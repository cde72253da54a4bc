/*
 * Checks an administrator password entered on an on-screen keypad. The text box is read-only, so
 * digits come from keypad buttons built in InitializeComponent: digit keys append their own label,
 * and the other two keys clear everything or remove the last character. OK compares the entry with
 * the password newly read from Settings, opening the admin view on a match. On a mismatch it shows
 * a message and clears the entry. The entry is also cleared each time the screen is shown, and
 * Close returns to the charge view.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelneDex
{
    /// <summary>
    /// 관리자 비밀번호 입력 화면. 충전 화면의 숨김 버튼으로 열리며, 맞는 비밀번호면 관리자 메뉴로 이동합니다.
    /// </summary>
    public class UCPassword : UserControl, IResponsiveView
    {
        private KioskForm _mainForm;

        private System.ComponentModel.IContainer components = null;

        private Panel panelCenter;
        private Label lblTitle;
        private TextBox txtPassword;
        private Button btnOK;
        private Button btnClose;

        public UCPassword(KioskForm mainForm)
        {
            InitializeComponent();
            _mainForm = mainForm;

            this.Resize += (s, e) => CenterPanel();
            // 화면이 보일 때마다 입력값을 지움
            this.VisibleChanged += (s, e) => { if (this.Visible) txtPassword.Text = ""; };
        }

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

        private void btnNum_Click(object sender, EventArgs e)
        {
            Button s = sender as Button;
            // Each digit button's Text is its digit, so appending Text adds that digit. Presses
            // beyond 20 characters are ignored.
            if (s != null && txtPassword.Text.Length < 20)
            {
                txtPassword.Text += s.Text;
            }
        }

        private void btnBackspace_Click(object sender, EventArgs e)
        {
            // Pressing this on an empty entry does nothing.
            if (txtPassword.Text.Length > 0)
            {
                txtPassword.Text = txtPassword.Text.Substring(0, txtPassword.Text.Length - 1);
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            txtPassword.Text = "";
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // An empty entry is ignored without any message.
            if (string.IsNullOrEmpty(txtPassword.Text)) return;

            // UCChangePassword가 새 Settings로 저장하므로, 확인할 때마다 저장된 비밀번호를 새로 읽음
            if (txtPassword.Text == new Settings().AdminPassword)
            {
                _mainForm.ShowAdminView();
            }
            else
            {
                CustomMessageBox.Show("비밀번호가 틀렸습니다.", "오류", MessageBoxButtons.OK);
                // Cleared so the next attempt starts from an empty entry.
                txtPassword.Text = "";
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Leads back to the charge view rather than the admin view, since the admin menu was
            // never reached.
            _mainForm.ShowChargeView();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Keypad button i sits at column i%3 and row i/3. For example, i = 10 ("0") gives
        /// (150+175, 280+300) = (325, 580). Index 9 clears the entry and index 11 deletes one
        /// character.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelCenter = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.panelCenter.SuspendLayout();
            this.SuspendLayout();

            this.panelCenter.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.panelCenter.Controls.Add(this.btnOK);
            this.panelCenter.Controls.Add(this.btnClose);
            this.panelCenter.Controls.Add(this.txtPassword);
            this.panelCenter.Controls.Add(this.lblTitle);
            this.panelCenter.Location = new System.Drawing.Point(560, 140); // (1920-800)/2=560, (1080-800)/2=140
            this.panelCenter.Name = "panelCenter";
            this.panelCenter.Size = new System.Drawing.Size(800, 800);
            this.panelCenter.TabIndex = 0;

            // lblTitle
            this.lblTitle.Font = new System.Drawing.Font("맑은 고딕", 24F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(0, 40);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(800, 60);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "관리자 비밀번호";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // txtPassword
            this.txtPassword.Font = new System.Drawing.Font("맑은 고딕", 28F, System.Drawing.FontStyle.Bold);
            this.txtPassword.Location = new System.Drawing.Point(150, 180);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.ReadOnly = true;
            this.txtPassword.BackColor = System.Drawing.Color.White;
            this.txtPassword.Size = new System.Drawing.Size(500, 70);
            this.txtPassword.TabIndex = 1;
            this.txtPassword.TextAlign = HorizontalAlignment.Center;

            // Keypad: 1~9, 전체 지움, 0, ← 지움 (UCChangePassword와 같은 배치)
            string[] keys = { "1", "2", "3", "4", "5", "6", "7", "8", "9", "전체 지움", "0", "← 지움" };
            for (int i = 0; i < keys.Length; i++)
            {
                Button btn = new Button();
                bool isDigit = char.IsDigit(keys[i][0]);
                btn.Font = new System.Drawing.Font("맑은 고딕", isDigit ? 22F : 16F, System.Drawing.FontStyle.Bold);
                btn.Location = new System.Drawing.Point(150 + (i % 3) * 175, 280 + (i / 3) * 100);
                btn.Name = isDigit ? "btnNum" + keys[i] : (i == 9 ? "btnClear" : "btnBackspace");
                btn.Size = new System.Drawing.Size(150, 80);
                btn.TabIndex = 2 + i;
                btn.Text = keys[i];
                btn.UseVisualStyleBackColor = true;
                btn.Click += isDigit ? new EventHandler(this.btnNum_Click) : (i == 9 ? new EventHandler(this.btnClear_Click) : new EventHandler(this.btnBackspace_Click));
                this.panelCenter.Controls.Add(btn);
            }

            // btnClose
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(80, 80, 80);
            this.btnClose.Font = new System.Drawing.Font("맑은 고딕", 16F, System.Drawing.FontStyle.Bold);
            this.btnClose.ForeColor = System.Drawing.Color.White;
            this.btnClose.Location = new System.Drawing.Point(150, 680);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(225, 70);
            this.btnClose.TabIndex = 14;
            this.btnClose.Text = "닫 기";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);

            // btnOK
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(0, 120, 215);
            this.btnOK.Font = new System.Drawing.Font("맑은 고딕", 16F, System.Drawing.FontStyle.Bold);
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.Location = new System.Drawing.Point(425, 680);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(225, 70);
            this.btnOK.TabIndex = 15;
            this.btnOK.Text = "확 인";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);

            // UCPassword
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(20, 20, 20);
            this.Controls.Add(this.panelCenter);
            this.Name = "UCPassword";
            this.Size = new System.Drawing.Size(1920, 1080);

            this.panelCenter.ResumeLayout(false);
            this.panelCenter.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
