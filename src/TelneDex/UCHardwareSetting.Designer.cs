namespace TelneDex
{
    partial class UCHardwareSetting
    {
        private System.ComponentModel.IContainer components = null;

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
            this.panelCenter = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblBillPort = new System.Windows.Forms.Label();
            this.cmbBillPort = new System.Windows.Forms.ComboBox();
            this.lblRFPort = new System.Windows.Forms.Label();
            this.cmbRFPort = new System.Windows.Forms.ComboBox();
            this.lblBillEnableTitle = new System.Windows.Forms.Label();
            this.btn1000 = new System.Windows.Forms.Button();
            this.btn5000 = new System.Windows.Forms.Button();
            this.btn10000 = new System.Windows.Forms.Button();
            this.btn50000 = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.panelCenter.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelCenter
            // 
            this.panelCenter.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.panelCenter.Controls.Add(this.btnClose);
            this.panelCenter.Controls.Add(this.btnSave);
            this.panelCenter.Controls.Add(this.btn50000);
            this.panelCenter.Controls.Add(this.btn10000);
            this.panelCenter.Controls.Add(this.btn5000);
            this.panelCenter.Controls.Add(this.btn1000);
            this.panelCenter.Controls.Add(this.lblBillEnableTitle);
            this.panelCenter.Controls.Add(this.cmbRFPort);
            this.panelCenter.Controls.Add(this.lblRFPort);
            this.panelCenter.Controls.Add(this.cmbBillPort);
            this.panelCenter.Controls.Add(this.lblBillPort);
            this.panelCenter.Controls.Add(this.lblTitle);
            this.panelCenter.Location = new System.Drawing.Point(560, 165);
            this.panelCenter.Name = "panelCenter";
            this.panelCenter.Size = new System.Drawing.Size(800, 750);
            this.panelCenter.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("맑은 고딕", 24F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(0, 40);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(800, 60);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "하드웨어 설정";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblBillPort
            // 
            this.lblBillPort.Font = new System.Drawing.Font("맑은 고딕", 18F, System.Drawing.FontStyle.Bold);
            this.lblBillPort.ForeColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.lblBillPort.Location = new System.Drawing.Point(50, 140);
            this.lblBillPort.Name = "lblBillPort";
            this.lblBillPort.Size = new System.Drawing.Size(300, 50);
            this.lblBillPort.TabIndex = 1;
            this.lblBillPort.Text = "지폐 인식기 포트";
            this.lblBillPort.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbBillPort
            // 
            this.cmbBillPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBillPort.Font = new System.Drawing.Font("맑은 고딕", 20F, System.Drawing.FontStyle.Bold);
            this.cmbBillPort.FormattingEnabled = true;
            this.cmbBillPort.Location = new System.Drawing.Point(370, 143);
            this.cmbBillPort.Name = "cmbBillPort";
            this.cmbBillPort.Size = new System.Drawing.Size(300, 53);
            this.cmbBillPort.TabIndex = 2;
            // 
            // lblRFPort
            // 
            this.lblRFPort.Font = new System.Drawing.Font("맑은 고딕", 18F, System.Drawing.FontStyle.Bold);
            this.lblRFPort.ForeColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.lblRFPort.Location = new System.Drawing.Point(50, 230);
            this.lblRFPort.Name = "lblRFPort";
            this.lblRFPort.Size = new System.Drawing.Size(300, 50);
            this.lblRFPort.TabIndex = 3;
            this.lblRFPort.Text = "RF 리더기 포트";
            this.lblRFPort.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbRFPort
            // 
            this.cmbRFPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRFPort.Font = new System.Drawing.Font("맑은 고딕", 20F, System.Drawing.FontStyle.Bold);
            this.cmbRFPort.FormattingEnabled = true;
            this.cmbRFPort.Location = new System.Drawing.Point(370, 233);
            this.cmbRFPort.Name = "cmbRFPort";
            this.cmbRFPort.Size = new System.Drawing.Size(300, 53);
            this.cmbRFPort.TabIndex = 4;
            // 
            // lblBillEnableTitle
            // 
            this.lblBillEnableTitle.Font = new System.Drawing.Font("맑은 고딕", 16F, System.Drawing.FontStyle.Bold);
            this.lblBillEnableTitle.ForeColor = System.Drawing.Color.FromArgb(255, 214, 0);
            this.lblBillEnableTitle.Location = new System.Drawing.Point(0, 320);
            this.lblBillEnableTitle.Name = "lblBillEnableTitle";
            this.lblBillEnableTitle.Size = new System.Drawing.Size(800, 40);
            this.lblBillEnableTitle.TabIndex = 5;
            this.lblBillEnableTitle.Text = "지폐 권종 사용 여부";
            this.lblBillEnableTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btn1000
            // 
            this.btn1000.Font = new System.Drawing.Font("맑은 고딕", 16F, System.Drawing.FontStyle.Bold);
            this.btn1000.ForeColor = System.Drawing.Color.White;
            this.btn1000.Location = new System.Drawing.Point(100, 380);
            this.btn1000.Name = "btn1000";
            this.btn1000.Size = new System.Drawing.Size(280, 70);
            this.btn1000.TabIndex = 6;
            this.btn1000.UseVisualStyleBackColor = false;
            this.btn1000.Click += new System.EventHandler(this.btnToggle_Click);
            // 
            // btn5000
            // 
            this.btn5000.Font = new System.Drawing.Font("맑은 고딕", 16F, System.Drawing.FontStyle.Bold);
            this.btn5000.ForeColor = System.Drawing.Color.White;
            this.btn5000.Location = new System.Drawing.Point(420, 380);
            this.btn5000.Name = "btn5000";
            this.btn5000.Size = new System.Drawing.Size(280, 70);
            this.btn5000.TabIndex = 7;
            this.btn5000.UseVisualStyleBackColor = false;
            this.btn5000.Click += new System.EventHandler(this.btnToggle_Click);
            // 
            // btn10000
            // 
            this.btn10000.Font = new System.Drawing.Font("맑은 고딕", 16F, System.Drawing.FontStyle.Bold);
            this.btn10000.ForeColor = System.Drawing.Color.White;
            this.btn10000.Location = new System.Drawing.Point(100, 480);
            this.btn10000.Name = "btn10000";
            this.btn10000.Size = new System.Drawing.Size(280, 70);
            this.btn10000.TabIndex = 8;
            this.btn10000.UseVisualStyleBackColor = false;
            this.btn10000.Click += new System.EventHandler(this.btnToggle_Click);
            // 
            // btn50000
            // 
            this.btn50000.Font = new System.Drawing.Font("맑은 고딕", 16F, System.Drawing.FontStyle.Bold);
            this.btn50000.ForeColor = System.Drawing.Color.White;
            this.btn50000.Location = new System.Drawing.Point(420, 480);
            this.btn50000.Name = "btn50000";
            this.btn50000.Size = new System.Drawing.Size(280, 70);
            this.btn50000.TabIndex = 9;
            this.btn50000.UseVisualStyleBackColor = false;
            this.btn50000.Click += new System.EventHandler(this.btnToggle_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.FromArgb(0, 120, 215);
            this.btnSave.Font = new System.Drawing.Font("맑은 고딕", 16F, System.Drawing.FontStyle.Bold);
            this.btnSave.ForeColor = System.Drawing.Color.White;
            this.btnSave.Location = new System.Drawing.Point(425, 620);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(225, 70);
            this.btnSave.TabIndex = 10;
            this.btnSave.Text = "저 장";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(80, 80, 80);
            this.btnClose.Font = new System.Drawing.Font("맑은 고딕", 16F, System.Drawing.FontStyle.Bold);
            this.btnClose.ForeColor = System.Drawing.Color.White;
            this.btnClose.Location = new System.Drawing.Point(150, 620);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(225, 70);
            this.btnClose.TabIndex = 11;
            this.btnClose.Text = "취소 (이전)";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // UCHardwareSetting
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(20, 20, 20);
            this.Controls.Add(this.panelCenter);
            this.Name = "UCHardwareSetting";
            this.Size = new System.Drawing.Size(1920, 1080);
            this.panelCenter.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panelCenter;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblBillPort;
        private System.Windows.Forms.ComboBox cmbBillPort;
        private System.Windows.Forms.Label lblRFPort;
        private System.Windows.Forms.ComboBox cmbRFPort;
        private System.Windows.Forms.Label lblBillEnableTitle;
        private System.Windows.Forms.Button btn1000;
        private System.Windows.Forms.Button btn5000;
        private System.Windows.Forms.Button btn10000;
        private System.Windows.Forms.Button btn50000;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClose;
    }
}
