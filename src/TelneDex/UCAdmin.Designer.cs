using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelneDex
{
    public partial class UCAdmin
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panelCenter = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnMenuDaily = new System.Windows.Forms.Button();
            this.btnMenuMachine = new System.Windows.Forms.Button();
            this.btnMenuCardReg = new System.Windows.Forms.Button();
            this.btnMenuCardReset = new System.Windows.Forms.Button();
            this.btnMenuCardList = new System.Windows.Forms.Button();
            this.btnMenuChangePwd = new System.Windows.Forms.Button();
            this.btnMenuKioskInfo = new System.Windows.Forms.Button();
            this.btnMenuHardware = new System.Windows.Forms.Button();
            this.panelCenter.SuspendLayout();
            this.SuspendLayout();

            this.panelCenter.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.panelCenter.Controls.Add(this.btnMenuHardware);
            this.panelCenter.Controls.Add(this.btnMenuKioskInfo);
            this.panelCenter.Controls.Add(this.btnMenuChangePwd);
            this.panelCenter.Controls.Add(this.btnMenuCardList);
            this.panelCenter.Controls.Add(this.btnMenuCardReset);
            this.panelCenter.Controls.Add(this.btnMenuCardReg);
            this.panelCenter.Controls.Add(this.btnMenuMachine);
            this.panelCenter.Controls.Add(this.btnMenuDaily);
            this.panelCenter.Controls.Add(this.btnClose);
            this.panelCenter.Controls.Add(this.lblTitle);
            this.panelCenter.Location = new System.Drawing.Point(460, 130); // (1000w x 820h)
            this.panelCenter.Name = "panelCenter";
            this.panelCenter.Size = new System.Drawing.Size(1000, 820);
            this.panelCenter.TabIndex = 0;

            this.lblTitle.Font = new System.Drawing.Font("맑은 고딕", 24F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(0, 40);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(1000, 60); // (Full Width)
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "관리자 메뉴";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // 그리드 시작점
            int xStart = 150;

            this.btnMenuDaily.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.btnMenuDaily.Font = new System.Drawing.Font("맑은 고딕", 20F, System.Drawing.FontStyle.Bold);
            this.btnMenuDaily.ForeColor = System.Drawing.Color.White;
            this.btnMenuDaily.Location = new System.Drawing.Point(xStart, 130);
            this.btnMenuDaily.Name = "btnMenuDaily";
            this.btnMenuDaily.Size = new System.Drawing.Size(320, 120);
            this.btnMenuDaily.TabIndex = 2;
            this.btnMenuDaily.Text = "1일 정산";
            this.btnMenuDaily.UseVisualStyleBackColor = false;
            this.btnMenuDaily.Click += new System.EventHandler(this.btnMenuDaily_Click);

            this.btnMenuMachine.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.btnMenuMachine.Font = new System.Drawing.Font("맑은 고딕", 20F, System.Drawing.FontStyle.Bold);
            this.btnMenuMachine.ForeColor = System.Drawing.Color.White;
            this.btnMenuMachine.Location = new System.Drawing.Point(xStart + 380, 130);
            this.btnMenuMachine.Name = "btnMenuMachine";
            this.btnMenuMachine.Size = new System.Drawing.Size(320, 120);
            this.btnMenuMachine.TabIndex = 3;
            this.btnMenuMachine.Text = "기계 관리";
            this.btnMenuMachine.UseVisualStyleBackColor = false;
            this.btnMenuMachine.Click += new System.EventHandler(this.btnMenuMachine_Click);

            this.btnMenuCardReg.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.btnMenuCardReg.Font = new System.Drawing.Font("맑은 고딕", 20F, System.Drawing.FontStyle.Bold);
            this.btnMenuCardReg.ForeColor = System.Drawing.Color.White;
            this.btnMenuCardReg.Location = new System.Drawing.Point(xStart, 270);
            this.btnMenuCardReg.Name = "btnMenuCardReg";
            this.btnMenuCardReg.Size = new System.Drawing.Size(320, 120);
            this.btnMenuCardReg.TabIndex = 4;
            this.btnMenuCardReg.Text = "카드 등록";
            this.btnMenuCardReg.UseVisualStyleBackColor = false;
            this.btnMenuCardReg.Click += new System.EventHandler(this.btnMenuCardReg_Click);

            this.btnMenuCardReset.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.btnMenuCardReset.Font = new System.Drawing.Font("맑은 고딕", 20F, System.Drawing.FontStyle.Bold);
            this.btnMenuCardReset.ForeColor = System.Drawing.Color.White;
            this.btnMenuCardReset.Location = new System.Drawing.Point(xStart + 380, 270);
            this.btnMenuCardReset.Name = "btnMenuCardReset";
            this.btnMenuCardReset.Size = new System.Drawing.Size(320, 120);
            this.btnMenuCardReset.TabIndex = 9;
            this.btnMenuCardReset.Text = "카드 초기화";
            this.btnMenuCardReset.UseVisualStyleBackColor = false;
            this.btnMenuCardReset.Click += new System.EventHandler(this.btnMenuCardReset_Click);

            this.btnMenuCardList.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.btnMenuCardList.Font = new System.Drawing.Font("맑은 고딕", 20F, System.Drawing.FontStyle.Bold);
            this.btnMenuCardList.ForeColor = System.Drawing.Color.White;
            this.btnMenuCardList.Location = new System.Drawing.Point(xStart, 410);
            this.btnMenuCardList.Name = "btnMenuCardList";
            this.btnMenuCardList.Size = new System.Drawing.Size(320, 120);
            this.btnMenuCardList.TabIndex = 5;
            this.btnMenuCardList.Text = "카드 리스트";
            this.btnMenuCardList.UseVisualStyleBackColor = false;
            this.btnMenuCardList.Click += new System.EventHandler(this.btnMenuCardList_Click);

            this.btnMenuChangePwd.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.btnMenuChangePwd.Font = new System.Drawing.Font("맑은 고딕", 20F, System.Drawing.FontStyle.Bold);
            this.btnMenuChangePwd.ForeColor = System.Drawing.Color.White;
            this.btnMenuChangePwd.Location = new System.Drawing.Point(xStart + 380, 410);
            this.btnMenuChangePwd.Name = "btnMenuChangePwd";
            this.btnMenuChangePwd.Size = new System.Drawing.Size(320, 120);
            this.btnMenuChangePwd.TabIndex = 6;
            this.btnMenuChangePwd.Text = "비밀번호 변경";
            this.btnMenuChangePwd.UseVisualStyleBackColor = false;
            this.btnMenuChangePwd.Click += new System.EventHandler(this.btnMenuChangePwd_Click);

            this.btnMenuKioskInfo.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.btnMenuKioskInfo.Font = new System.Drawing.Font("맑은 고딕", 20F, System.Drawing.FontStyle.Bold);
            this.btnMenuKioskInfo.ForeColor = System.Drawing.Color.White;
            this.btnMenuKioskInfo.Location = new System.Drawing.Point(xStart, 550);
            this.btnMenuKioskInfo.Name = "btnMenuKioskInfo";
            this.btnMenuKioskInfo.Size = new System.Drawing.Size(320, 120);
            this.btnMenuKioskInfo.TabIndex = 7;
            this.btnMenuKioskInfo.Text = "키오스크 정보 변경";
            this.btnMenuKioskInfo.UseVisualStyleBackColor = false;
            this.btnMenuKioskInfo.Click += new System.EventHandler(this.btnMenuKioskInfo_Click);

            this.btnMenuHardware.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.btnMenuHardware.Font = new System.Drawing.Font("맑은 고딕", 20F, System.Drawing.FontStyle.Bold);
            this.btnMenuHardware.ForeColor = System.Drawing.Color.White;
            this.btnMenuHardware.Location = new System.Drawing.Point(xStart + 380, 550);
            this.btnMenuHardware.Name = "btnMenuHardware";
            this.btnMenuHardware.Size = new System.Drawing.Size(320, 120);
            this.btnMenuHardware.TabIndex = 8;
            this.btnMenuHardware.Text = "하드웨어 설정";
            this.btnMenuHardware.UseVisualStyleBackColor = false;
            this.btnMenuHardware.Click += new System.EventHandler(this.btnMenuHardware_Click);

            this.btnClose.Font = new System.Drawing.Font("맑은 고딕", 16F);
            this.btnClose.Location = new System.Drawing.Point(400, 710); // (Center: (1000-200)/2 = 400)
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(200, 70);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "닫기";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(10, 10, 10);
            this.Controls.Add(this.panelCenter);
            this.Name = "UCAdmin";
            this.Size = new System.Drawing.Size(1920, 1080);
            this.panelCenter.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panelCenter;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnMenuDaily;
        private System.Windows.Forms.Button btnMenuMachine;
        private System.Windows.Forms.Button btnMenuCardReg;
        private System.Windows.Forms.Button btnMenuCardReset;
        private System.Windows.Forms.Button btnMenuCardList;
        private System.Windows.Forms.Button btnMenuChangePwd;
        private System.Windows.Forms.Button btnMenuKioskInfo;
        private System.Windows.Forms.Button btnMenuHardware;
    }
}
