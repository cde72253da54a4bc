namespace TelneDex
{
    partial class UCCardCharge
    {
        private System.ComponentModel.IContainer components = null;

        // 가로/세로 독립 패널
        private System.Windows.Forms.Panel panelLandscape;
        private System.Windows.Forms.Panel panelPortrait;

        // 가로 레이블들
        private System.Windows.Forms.Label labelTitle_L;
        private System.Windows.Forms.Label lblCardBalance_L;
        private System.Windows.Forms.Label lblAccumulatedAmount_L;
        private System.Windows.Forms.Label lblStatus_L;

        // 세로 레이블들
        private System.Windows.Forms.Label labelTitle_P;
        private System.Windows.Forms.Label lblCardBalance_P;
        private System.Windows.Forms.Label lblAccumulatedAmount_P;
        private System.Windows.Forms.Label lblStatus_P;

        // 숨김 버튼들
        private System.Windows.Forms.Label btnHidden_L;
        private System.Windows.Forms.Label btnHidden_P;
        private System.Windows.Forms.Label lblNetworkStatus_L;
        private System.Windows.Forms.Label lblNetworkStatus_P;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.panelLandscape = new System.Windows.Forms.Panel();
            this.lblNetworkStatus_L = new System.Windows.Forms.Label();
            this.btnHidden_L = new System.Windows.Forms.Label();
            this.labelTitle_L = new System.Windows.Forms.Label();
            this.lblCardBalance_L = new System.Windows.Forms.Label();
            this.lblAccumulatedAmount_L = new System.Windows.Forms.Label();
            this.lblStatus_L = new System.Windows.Forms.Label();

            this.panelPortrait = new System.Windows.Forms.Panel();
            this.lblNetworkStatus_P = new System.Windows.Forms.Label();
            this.btnHidden_P = new System.Windows.Forms.Label();
            this.labelTitle_P = new System.Windows.Forms.Label();
            this.lblCardBalance_P = new System.Windows.Forms.Label();
            this.lblAccumulatedAmount_P = new System.Windows.Forms.Label();
            this.lblStatus_P = new System.Windows.Forms.Label();

            this.panelLandscape.SuspendLayout();
            this.panelPortrait.SuspendLayout();
            this.SuspendLayout();

            // ==========================================
            // panelLandscape (가로 모드)
            // ==========================================
            this.panelLandscape.BackColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.panelLandscape.Controls.Add(this.lblNetworkStatus_L);

            this.panelLandscape.Controls.Add(this.btnHidden_L);
            this.panelLandscape.Controls.Add(this.labelTitle_L);
            this.panelLandscape.Controls.Add(this.lblCardBalance_L);
            this.panelLandscape.Controls.Add(this.lblAccumulatedAmount_L);
            this.panelLandscape.Controls.Add(this.lblStatus_L);
            this.panelLandscape.Location = new System.Drawing.Point(0, 0);
            this.panelLandscape.Name = "panelLandscape";
            this.panelLandscape.Size = new System.Drawing.Size(1920, 1080);
            this.panelLandscape.TabIndex = 0;

            // 네트워크 상태 (오른쪽 정렬, 왼쪽으로 약간 이동)
            this.lblNetworkStatus_L.Font = new System.Drawing.Font("맑은 고딕", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblNetworkStatus_L.ForeColor = System.Drawing.Color.Lime;
            this.lblNetworkStatus_L.Location = new System.Drawing.Point(0, 1020);
            this.lblNetworkStatus_L.Name = "lblNetworkStatus_L";
            this.lblNetworkStatus_L.Size = new System.Drawing.Size(1920, 40);
            this.lblNetworkStatus_L.TabIndex = 5;
            this.lblNetworkStatus_L.Text = "네트워크 상태: 확인 중...";
            this.lblNetworkStatus_L.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblNetworkStatus_L.Padding = new System.Windows.Forms.Padding(0, 0, 20, 0);  // 오른쪽에서 20px 왼쪽으로

            // btnHidden_L (왼쪽 상단 150x150 숨김 버튼)
            this.btnHidden_L.Location = new System.Drawing.Point(0, 0);
            this.btnHidden_L.Name = "btnHidden";
            this.btnHidden_L.Size = new System.Drawing.Size(150, 150);
            this.btnHidden_L.TabIndex = 4;

            // 가로 레이블들
            this.labelTitle_L.Font = new System.Drawing.Font("맑은 고딕", 24F);
            this.labelTitle_L.ForeColor = System.Drawing.Color.White;
            this.labelTitle_L.Location = new System.Drawing.Point(120, 350);
            this.labelTitle_L.Name = "labelTitle_L";
            this.labelTitle_L.Size = new System.Drawing.Size(1680, 60);
            this.labelTitle_L.TabIndex = 0;
            this.labelTitle_L.Text = "현재 투입된 금액";
            this.labelTitle_L.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.lblCardBalance_L.Font = new System.Drawing.Font("맑은 고딕", 28F);
            this.lblCardBalance_L.ForeColor = System.Drawing.Color.FromArgb(150, 150, 150);
            this.lblCardBalance_L.Location = new System.Drawing.Point(120, 750);
            this.lblCardBalance_L.Name = "lblCardBalance_L";
            this.lblCardBalance_L.Size = new System.Drawing.Size(1680, 80);
            this.lblCardBalance_L.TabIndex = 1;
            this.lblCardBalance_L.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.lblAccumulatedAmount_L.Font = new System.Drawing.Font("맑은 고딕", 120F, System.Drawing.FontStyle.Bold);
            this.lblAccumulatedAmount_L.ForeColor = System.Drawing.Color.White;
            this.lblAccumulatedAmount_L.Location = new System.Drawing.Point(120, 430);
            this.lblAccumulatedAmount_L.Name = "lblAccumulatedAmount_L";
            this.lblAccumulatedAmount_L.Size = new System.Drawing.Size(1680, 250);
            this.lblAccumulatedAmount_L.TabIndex = 2;
            this.lblAccumulatedAmount_L.Text = "0";
            this.lblAccumulatedAmount_L.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.lblStatus_L.Font = new System.Drawing.Font("맑은 고딕", 36F, System.Drawing.FontStyle.Bold);
            this.lblStatus_L.ForeColor = System.Drawing.Color.FromArgb(255, 214, 0);
            this.lblStatus_L.Location = new System.Drawing.Point(120, 180);
            this.lblStatus_L.Name = "lblStatus_L";
            this.lblStatus_L.Size = new System.Drawing.Size(1680, 100);
            this.lblStatus_L.TabIndex = 3;
            this.lblStatus_L.Text = "지폐를 투입하거나 카드를 대주세요.";
            this.lblStatus_L.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // ==========================================
            // panelPortrait (세로 모드)
            // ==========================================
            this.panelPortrait.BackColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.panelPortrait.Controls.Add(this.lblNetworkStatus_P);

            this.panelPortrait.Controls.Add(this.btnHidden_P);
            this.panelPortrait.Controls.Add(this.labelTitle_P);
            this.panelPortrait.Controls.Add(this.lblCardBalance_P);
            this.panelPortrait.Controls.Add(this.lblAccumulatedAmount_P);
            this.panelPortrait.Controls.Add(this.lblStatus_P);
            this.panelPortrait.Location = new System.Drawing.Point(0, 0);
            this.panelPortrait.Name = "panelPortrait";
            this.panelPortrait.Size = new System.Drawing.Size(1080, 1920);
            this.panelPortrait.TabIndex = 1;
            this.panelPortrait.Visible = false;
            this.lblNetworkStatus_P.Font = new System.Drawing.Font("맑은 고딕", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.lblNetworkStatus_P.ForeColor = System.Drawing.Color.Lime;
            this.lblNetworkStatus_P.Location = new System.Drawing.Point(0, 1850);
            this.lblNetworkStatus_P.Name = "lblNetworkStatus_P";
            this.lblNetworkStatus_P.Size = new System.Drawing.Size(1080, 40);
            this.lblNetworkStatus_P.TabIndex = 5;
            this.lblNetworkStatus_P.Text = "네트워크 상태: 확인 중...";
            this.lblNetworkStatus_P.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblNetworkStatus_P.Padding = new System.Windows.Forms.Padding(0, 0, 20, 0);  // 오른쪽에서 20px 왼쪽으로
            // btnHidden_P (왼쪽 상단 150x150 숨김 버튼)
            this.btnHidden_P.Location = new System.Drawing.Point(0, 0);
            this.btnHidden_P.Name = "btnHidden_P";
            this.btnHidden_P.Size = new System.Drawing.Size(150, 150);
            this.btnHidden_P.TabIndex = 6;

            // 세로 레이블들
            this.labelTitle_P.Font = new System.Drawing.Font("맑은 고딕", 24F);
            this.labelTitle_P.ForeColor = System.Drawing.Color.White;
            this.labelTitle_P.Location = new System.Drawing.Point(90, 650);
            this.labelTitle_P.Name = "labelTitle_P";
            this.labelTitle_P.Size = new System.Drawing.Size(900, 60);
            this.labelTitle_P.TabIndex = 0;
            this.labelTitle_P.Text = "현재 투입된 금액";
            this.labelTitle_P.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.lblCardBalance_P.Font = new System.Drawing.Font("맑은 고딕", 28F);
            this.lblCardBalance_P.ForeColor = System.Drawing.Color.FromArgb(150, 150, 150);
            this.lblCardBalance_P.Location = new System.Drawing.Point(90, 1300);
            this.lblCardBalance_P.Name = "lblCardBalance_P";
            this.lblCardBalance_P.Size = new System.Drawing.Size(900, 80);
            this.lblCardBalance_P.TabIndex = 1;
            this.lblCardBalance_P.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.lblAccumulatedAmount_P.Font = new System.Drawing.Font("맑은 고딕", 120F, System.Drawing.FontStyle.Bold);
            this.lblAccumulatedAmount_P.ForeColor = System.Drawing.Color.White;
            this.lblAccumulatedAmount_P.Location = new System.Drawing.Point(90, 750);
            this.lblAccumulatedAmount_P.Name = "lblAccumulatedAmount_P";
            this.lblAccumulatedAmount_P.Size = new System.Drawing.Size(900, 250);
            this.lblAccumulatedAmount_P.TabIndex = 2;
            this.lblAccumulatedAmount_P.Text = "0";
            this.lblAccumulatedAmount_P.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.lblStatus_P.Font = new System.Drawing.Font("맑은 고딕", 36F, System.Drawing.FontStyle.Bold);
            this.lblStatus_P.ForeColor = System.Drawing.Color.FromArgb(255, 214, 0);
            this.lblStatus_P.Location = new System.Drawing.Point(90, 300);
            this.lblStatus_P.Name = "lblStatus_P";
            this.lblStatus_P.Size = new System.Drawing.Size(900, 200);
            this.lblStatus_P.TabIndex = 3;
            this.lblStatus_P.Text = "지폐를 투입하거나\r\n카드를 대주세요.";
            this.lblStatus_P.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // ==========================================
            // UCCardCharge 최종 설정
            // ==========================================
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.panelLandscape);
            this.Controls.Add(this.panelPortrait);
            this.Name = "UCCardCharge";
            this.Size = new System.Drawing.Size(1920, 1080);

            this.panelLandscape.ResumeLayout(false);
            this.panelPortrait.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
