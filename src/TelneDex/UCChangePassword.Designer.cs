using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelneDex
{
    partial class UCChangePassword
    {
        private IContainer components = null;

        private Panel panelCenter;
        private Label lblTitle;
        private Label lblGuide;
        private TextBox txtPassword;
        private Button btnNext;
        private Button btnClose;

        // Keypad buttons
        private Button btnNum1, btnNum2, btnNum3;
        private Button btnNum4, btnNum5, btnNum6;
        private Button btnNum7, btnNum8, btnNum9;
        private Button btnNum0, btnBackspace, btnClear;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panelCenter = new Panel();
            this.lblTitle = new Label();
            this.lblGuide = new Label();
            this.txtPassword = new TextBox();
            this.btnNext = new Button();
            this.btnClose = new Button();
            this.btnNum1 = new Button();
            this.btnNum2 = new Button();
            this.btnNum3 = new Button();
            this.btnNum4 = new Button();
            this.btnNum5 = new Button();
            this.btnNum6 = new Button();
            this.btnNum7 = new Button();
            this.btnNum8 = new Button();
            this.btnNum9 = new Button();
            this.btnNum0 = new Button();
            this.btnBackspace = new Button();
            this.btnClear = new Button();
            this.panelCenter.SuspendLayout();
            this.SuspendLayout();

            // panelCenter
            this.panelCenter.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.panelCenter.Controls.Add(this.btnClear);
            this.panelCenter.Controls.Add(this.btnBackspace);
            this.panelCenter.Controls.Add(this.btnNum0);
            this.panelCenter.Controls.Add(this.btnNum9);
            this.panelCenter.Controls.Add(this.btnNum8);
            this.panelCenter.Controls.Add(this.btnNum7);
            this.panelCenter.Controls.Add(this.btnNum6);
            this.panelCenter.Controls.Add(this.btnNum5);
            this.panelCenter.Controls.Add(this.btnNum4);
            this.panelCenter.Controls.Add(this.btnNum3);
            this.panelCenter.Controls.Add(this.btnNum2);
            this.panelCenter.Controls.Add(this.btnNum1);
            this.panelCenter.Controls.Add(this.btnNext);
            this.panelCenter.Controls.Add(this.btnClose);
            this.panelCenter.Controls.Add(this.txtPassword);
            this.panelCenter.Controls.Add(this.lblGuide);
            this.panelCenter.Controls.Add(this.lblTitle);
            this.panelCenter.Location = new System.Drawing.Point(560, 140);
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
            this.lblTitle.Text = "비밀번호 변경";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // lblGuide
            this.lblGuide.Font = new System.Drawing.Font("맑은 고딕", 16F, System.Drawing.FontStyle.Bold);
            this.lblGuide.ForeColor = System.Drawing.Color.FromArgb(255, 214, 0);
            this.lblGuide.Location = new System.Drawing.Point(0, 120);
            this.lblGuide.Name = "lblGuide";
            this.lblGuide.Size = new System.Drawing.Size(800, 40);
            this.lblGuide.TabIndex = 1;
            this.lblGuide.Text = "현재 비밀번호를 입력해 주세요.";
            this.lblGuide.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // txtPassword
            this.txtPassword.Font = new System.Drawing.Font("맑은 고딕", 28F, System.Drawing.FontStyle.Bold);
            this.txtPassword.Location = new System.Drawing.Point(150, 180);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.ReadOnly = true;
            this.txtPassword.BackColor = System.Drawing.Color.White;
            this.txtPassword.Size = new System.Drawing.Size(500, 70);
            this.txtPassword.TabIndex = 2;
            this.txtPassword.TextAlign = HorizontalAlignment.Center;

            var numBtnFont = new System.Drawing.Font("맑은 고딕", 22F, System.Drawing.FontStyle.Bold);

            // Row 1
            this.btnNum1.Font = numBtnFont;
            this.btnNum1.Location = new System.Drawing.Point(150, 280);
            this.btnNum1.Name = "btnNum1";
            this.btnNum1.Size = new System.Drawing.Size(150, 80);
            this.btnNum1.TabIndex = 4;
            this.btnNum1.Text = "1";
            this.btnNum1.UseVisualStyleBackColor = true;
            this.btnNum1.Click += new System.EventHandler(this.btnNum_Click);

            this.btnNum2.Font = numBtnFont;
            this.btnNum2.Location = new System.Drawing.Point(325, 280);
            this.btnNum2.Name = "btnNum2";
            this.btnNum2.Size = new System.Drawing.Size(150, 80);
            this.btnNum2.TabIndex = 5;
            this.btnNum2.Text = "2";
            this.btnNum2.UseVisualStyleBackColor = true;
            this.btnNum2.Click += new System.EventHandler(this.btnNum_Click);

            this.btnNum3.Font = numBtnFont;
            this.btnNum3.Location = new System.Drawing.Point(500, 280);
            this.btnNum3.Name = "btnNum3";
            this.btnNum3.Size = new System.Drawing.Size(150, 80);
            this.btnNum3.TabIndex = 6;
            this.btnNum3.Text = "3";
            this.btnNum3.UseVisualStyleBackColor = true;
            this.btnNum3.Click += new System.EventHandler(this.btnNum_Click);

            // Row 2
            this.btnNum4.Font = numBtnFont;
            this.btnNum4.Location = new System.Drawing.Point(150, 380);
            this.btnNum4.Name = "btnNum4";
            this.btnNum4.Size = new System.Drawing.Size(150, 80);
            this.btnNum4.TabIndex = 7;
            this.btnNum4.Text = "4";
            this.btnNum4.UseVisualStyleBackColor = true;
            this.btnNum4.Click += new System.EventHandler(this.btnNum_Click);

            this.btnNum5.Font = numBtnFont;
            this.btnNum5.Location = new System.Drawing.Point(325, 380);
            this.btnNum5.Name = "btnNum5";
            this.btnNum5.Size = new System.Drawing.Size(150, 80);
            this.btnNum5.TabIndex = 8;
            this.btnNum5.Text = "5";
            this.btnNum5.UseVisualStyleBackColor = true;
            this.btnNum5.Click += new System.EventHandler(this.btnNum_Click);

            this.btnNum6.Font = numBtnFont;
            this.btnNum6.Location = new System.Drawing.Point(500, 380);
            this.btnNum6.Name = "btnNum6";
            this.btnNum6.Size = new System.Drawing.Size(150, 80);
            this.btnNum6.TabIndex = 9;
            this.btnNum6.Text = "6";
            this.btnNum6.UseVisualStyleBackColor = true;
            this.btnNum6.Click += new System.EventHandler(this.btnNum_Click);

            // Row 3
            this.btnNum7.Font = numBtnFont;
            this.btnNum7.Location = new System.Drawing.Point(150, 480);
            this.btnNum7.Name = "btnNum7";
            this.btnNum7.Size = new System.Drawing.Size(150, 80);
            this.btnNum7.TabIndex = 10;
            this.btnNum7.Text = "7";
            this.btnNum7.UseVisualStyleBackColor = true;
            this.btnNum7.Click += new System.EventHandler(this.btnNum_Click);

            this.btnNum8.Font = numBtnFont;
            this.btnNum8.Location = new System.Drawing.Point(325, 480);
            this.btnNum8.Name = "btnNum8";
            this.btnNum8.Size = new System.Drawing.Size(150, 80);
            this.btnNum8.TabIndex = 11;
            this.btnNum8.Text = "8";
            this.btnNum8.UseVisualStyleBackColor = true;
            this.btnNum8.Click += new System.EventHandler(this.btnNum_Click);

            this.btnNum9.Font = numBtnFont;
            this.btnNum9.Location = new System.Drawing.Point(500, 480);
            this.btnNum9.Name = "btnNum9";
            this.btnNum9.Size = new System.Drawing.Size(150, 80);
            this.btnNum9.TabIndex = 12;
            this.btnNum9.Text = "9";
            this.btnNum9.UseVisualStyleBackColor = true;
            this.btnNum9.Click += new System.EventHandler(this.btnNum_Click);

            // Row 4
            this.btnClear.Font = new System.Drawing.Font("맑은 고딕", 16F, System.Drawing.FontStyle.Bold);
            this.btnClear.Location = new System.Drawing.Point(150, 580);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(150, 80);
            this.btnClear.TabIndex = 13;
            this.btnClear.Text = "전체 지움";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);

            this.btnNum0.Font = numBtnFont;
            this.btnNum0.Location = new System.Drawing.Point(325, 580);
            this.btnNum0.Name = "btnNum0";
            this.btnNum0.Size = new System.Drawing.Size(150, 80);
            this.btnNum0.TabIndex = 14;
            this.btnNum0.Text = "0";
            this.btnNum0.UseVisualStyleBackColor = true;
            this.btnNum0.Click += new System.EventHandler(this.btnNum_Click);

            this.btnBackspace.Font = new System.Drawing.Font("맑은 고딕", 16F, System.Drawing.FontStyle.Bold);
            this.btnBackspace.Location = new System.Drawing.Point(500, 580);
            this.btnBackspace.Name = "btnBackspace";
            this.btnBackspace.Size = new System.Drawing.Size(150, 80);
            this.btnBackspace.TabIndex = 15;
            this.btnBackspace.Text = "← 지움";
            this.btnBackspace.UseVisualStyleBackColor = true;
            this.btnBackspace.Click += new System.EventHandler(this.btnBackspace_Click);

            // Bottom Buttons
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(80, 80, 80);
            this.btnClose.Font = new System.Drawing.Font("맑은 고딕", 16F, System.Drawing.FontStyle.Bold);
            this.btnClose.ForeColor = System.Drawing.Color.White;
            this.btnClose.Location = new System.Drawing.Point(150, 680);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(225, 70);
            this.btnClose.TabIndex = 16;
            this.btnClose.Text = "취소 (이전)";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);

            this.btnNext.BackColor = System.Drawing.Color.FromArgb(0, 120, 215);
            this.btnNext.Font = new System.Drawing.Font("맑은 고딕", 16F, System.Drawing.FontStyle.Bold);
            this.btnNext.ForeColor = System.Drawing.Color.White;
            this.btnNext.Location = new System.Drawing.Point(425, 680);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(225, 70);
            this.btnNext.TabIndex = 17;
            this.btnNext.Text = "확인 (다음)";
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);

            // UCChangePassword
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(20, 20, 20);
            this.Controls.Add(this.panelCenter);
            this.Name = "UCChangePassword";
            this.Size = new System.Drawing.Size(1920, 1080);
            this.panelCenter.ResumeLayout(false);
            this.panelCenter.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
