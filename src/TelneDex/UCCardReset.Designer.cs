using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelneDex
{
    partial class UCCardReset
    {
        private IContainer components = null;

        private Panel panelLandscape;
        private Panel panelPortrait;
        private Label labelTitle_L;
        private Label lblCardBalance_L;
        private Label lblAccumulatedAmount_L;
        private Label lblStatus_L;
        private Label labelTitle_P;
        private Label lblCardBalance_P;
        private Label lblAccumulatedAmount_P;
        private Label lblStatus_P;
        private Button btnClose;
        private Button btnClose_P;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panelLandscape = new Panel();
            this.btnClose = new Button();
            this.labelTitle_L = new Label();
            this.lblCardBalance_L = new Label();
            this.lblAccumulatedAmount_L = new Label();
            this.lblStatus_L = new Label();
            
            this.panelPortrait = new Panel();
            this.labelTitle_P = new Label();
            this.lblCardBalance_P = new Label();
            this.lblAccumulatedAmount_P = new Label();
            this.lblStatus_P = new Label();
            this.btnClose_P = new Button();

            this.panelLandscape.SuspendLayout();
            this.panelPortrait.SuspendLayout();
            this.SuspendLayout();

            // Panel Landscape
            this.panelLandscape.BackColor = System.Drawing.Color.FromArgb(120, 20, 20);
            this.panelLandscape.Controls.Add(this.btnClose);
            this.panelLandscape.Controls.Add(this.labelTitle_L);
            this.panelLandscape.Controls.Add(this.lblCardBalance_L);
            this.panelLandscape.Controls.Add(this.lblAccumulatedAmount_L);
            this.panelLandscape.Controls.Add(this.lblStatus_L);
            this.panelLandscape.Location = new System.Drawing.Point(0, 0);
            this.panelLandscape.Name = "panelLandscape";
            this.panelLandscape.Size = new System.Drawing.Size(1920, 1080);
            this.panelLandscape.TabIndex = 0;

            // btnClose
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(60, 20, 20);
            this.btnClose.Font = new System.Drawing.Font("맑은 고딕", 16F, System.Drawing.FontStyle.Bold);
            this.btnClose.ForeColor = System.Drawing.Color.White;
            this.btnClose.Location = new System.Drawing.Point(860, 900);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(200, 70);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "이전으로";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);

            // labelTitle_L
            this.labelTitle_L.Font = new System.Drawing.Font("맑은 고딕", 24F);
            this.labelTitle_L.ForeColor = System.Drawing.Color.White;
            this.labelTitle_L.Location = new System.Drawing.Point(120, 350);
            this.labelTitle_L.Name = "labelTitle_L";
            this.labelTitle_L.Size = new System.Drawing.Size(1680, 60);
            this.labelTitle_L.TabIndex = 0;
            this.labelTitle_L.Text = "카드 초기화 메뉴";
            this.labelTitle_L.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // Balance L
            this.lblCardBalance_L.Font = new System.Drawing.Font("맑은 고딕", 28F);
            this.lblCardBalance_L.ForeColor = System.Drawing.Color.FromArgb(220, 220, 220);
            this.lblCardBalance_L.Location = new System.Drawing.Point(120, 750);
            this.lblCardBalance_L.Name = "lblCardBalance_L";
            this.lblCardBalance_L.Size = new System.Drawing.Size(1680, 80);
            this.lblCardBalance_L.TabIndex = 1;
            this.lblCardBalance_L.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // Accumulated Amount L (RESET 문구)
            this.lblAccumulatedAmount_L.Font = new System.Drawing.Font("맑은 고딕", 80F, System.Drawing.FontStyle.Bold);
            this.lblAccumulatedAmount_L.ForeColor = System.Drawing.Color.White;
            this.lblAccumulatedAmount_L.Location = new System.Drawing.Point(120, 430);
            this.lblAccumulatedAmount_L.Name = "lblAccumulatedAmount_L";
            this.lblAccumulatedAmount_L.Size = new System.Drawing.Size(1680, 250);
            this.lblAccumulatedAmount_L.TabIndex = 2;
            this.lblAccumulatedAmount_L.Text = "RESET";
            this.lblAccumulatedAmount_L.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // Status Label L
            this.lblStatus_L.Font = new System.Drawing.Font("맑은 고딕", 36F, System.Drawing.FontStyle.Bold);
            this.lblStatus_L.ForeColor = System.Drawing.Color.FromArgb(255, 214, 0);
            this.lblStatus_L.Location = new System.Drawing.Point(120, 180);
            this.lblStatus_L.Name = "lblStatus_L";
            this.lblStatus_L.Size = new System.Drawing.Size(1680, 100);
            this.lblStatus_L.TabIndex = 3;
            this.lblStatus_L.Text = "초기화할 카드를 대주세요.";
            this.lblStatus_L.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // Panel Portrait
            this.panelPortrait.BackColor = System.Drawing.Color.FromArgb(120, 20, 20);
            this.panelPortrait.Controls.Add(this.btnClose_P);
            this.panelPortrait.Controls.Add(this.labelTitle_P);
            this.panelPortrait.Controls.Add(this.lblCardBalance_P);
            this.panelPortrait.Controls.Add(this.lblAccumulatedAmount_P);
            this.panelPortrait.Controls.Add(this.lblStatus_P);
            this.panelPortrait.Location = new System.Drawing.Point(0, 0);
            this.panelPortrait.Name = "panelPortrait";
            this.panelPortrait.Size = new System.Drawing.Size(1080, 1920);
            this.panelPortrait.TabIndex = 1;
            this.panelPortrait.Visible = false;

            // btnClose_P (세로 화면에도 같은 닫기 버튼)
            this.btnClose_P.BackColor = System.Drawing.Color.FromArgb(60, 20, 20);
            this.btnClose_P.Font = new System.Drawing.Font("맑은 고딕", 16F, System.Drawing.FontStyle.Bold);
            this.btnClose_P.ForeColor = System.Drawing.Color.White;
            this.btnClose_P.Location = new System.Drawing.Point(440, 1600);
            this.btnClose_P.Name = "btnClose_P";
            this.btnClose_P.Size = new System.Drawing.Size(200, 70);
            this.btnClose_P.TabIndex = 5;
            this.btnClose_P.Text = "이전으로";
            this.btnClose_P.UseVisualStyleBackColor = false;
            this.btnClose_P.Click += new System.EventHandler(this.btnClose_Click);

            // labelTitle_P
            this.labelTitle_P.Font = new System.Drawing.Font("맑은 고딕", 24F);
            this.labelTitle_P.ForeColor = System.Drawing.Color.White;
            this.labelTitle_P.Location = new System.Drawing.Point(90, 650);
            this.labelTitle_P.Name = "labelTitle_P";
            this.labelTitle_P.Size = new System.Drawing.Size(900, 60);
            this.labelTitle_P.TabIndex = 0;
            this.labelTitle_P.Text = "카드 초기화 메뉴";
            this.labelTitle_P.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // Balance P
            this.lblCardBalance_P.Font = new System.Drawing.Font("맑은 고딕", 28F);
            this.lblCardBalance_P.ForeColor = System.Drawing.Color.FromArgb(220, 220, 220);
            this.lblCardBalance_P.Location = new System.Drawing.Point(90, 1300);
            this.lblCardBalance_P.Name = "lblCardBalance_P";
            this.lblCardBalance_P.Size = new System.Drawing.Size(900, 80);
            this.lblCardBalance_P.TabIndex = 1;
            this.lblCardBalance_P.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // Accumulated Amount P (RESET 문구)
            this.lblAccumulatedAmount_P.Font = new System.Drawing.Font("맑은 고딕", 80F, System.Drawing.FontStyle.Bold);
            this.lblAccumulatedAmount_P.ForeColor = System.Drawing.Color.White;
            this.lblAccumulatedAmount_P.Location = new System.Drawing.Point(90, 750);
            this.lblAccumulatedAmount_P.Name = "lblAccumulatedAmount_P";
            this.lblAccumulatedAmount_P.Size = new System.Drawing.Size(900, 250);
            this.lblAccumulatedAmount_P.TabIndex = 2;
            this.lblAccumulatedAmount_P.Text = "RESET";
            this.lblAccumulatedAmount_P.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // Status Label P
            this.lblStatus_P.Font = new System.Drawing.Font("맑은 고딕", 36F, System.Drawing.FontStyle.Bold);
            this.lblStatus_P.ForeColor = System.Drawing.Color.FromArgb(255, 214, 0);
            this.lblStatus_P.Location = new System.Drawing.Point(90, 300);
            this.lblStatus_P.Name = "lblStatus_P";
            this.lblStatus_P.Size = new System.Drawing.Size(900, 200);
            this.lblStatus_P.TabIndex = 3;
            this.lblStatus_P.Text = "초기화할 카드를\r\n대주세요.";
            this.lblStatus_P.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // UCCardReset
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.panelLandscape);
            this.Controls.Add(this.panelPortrait);
            this.Name = "UCCardReset";
            this.Size = new System.Drawing.Size(1920, 1080);
            this.panelLandscape.ResumeLayout(false);
            this.panelPortrait.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
