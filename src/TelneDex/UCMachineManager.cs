/*
 * Shows a grid of machines with their remaining time and sends reboot or shutdown commands, for
 * one machine or for all, through the main form's WebSocketManager, each only after Yes on a
 * confirmation box. MachineItem objects read from JSON (mid, remaining_time) are bound to the grid
 * by UpdateData, which may be called from any thread and marshals to the UI thread.
 * SetupDataGridView builds the grid's columns, colours and mouse handlers in code, after
 * InitializeComponent has created the grid. Rows scroll by mouse drag or by the up and down
 * buttons, five rows per press.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Newtonsoft.Json;

namespace TelneDex
{
    /// <summary>
    /// One machine row; the two JsonProperty values come from the server data, while
    /// RemainingTimeDisplay is computed and bound to the time column by its property name.
    /// </summary>
    public class MachineItem
    {
        [JsonProperty("mid")]
        public int MachineID { get; set; }

        [JsonProperty("remaining_time")]
        public int RemainingTimeSec { get; set; }

        public string RemainingTimeDisplay
        {
            get
            {
                // Zero and negative values both show as all zeros instead of a negative TimeSpan.
                if (RemainingTimeSec <= 0) return "00:00:00";
                TimeSpan ts = TimeSpan.FromSeconds(RemainingTimeSec);
                // Whole days are counted in the hours. For example, 90061 seconds is 1 day 01:01:01
                // and displays as "25:01:01".
                return string.Format("{0:D2}:{1:D2}:{2:D2}", (int)ts.TotalHours, ts.Minutes, ts.Seconds);
            }
        }
    }

    public class UCMachineManager : UserControl, IResponsiveView
    {
        private KioskForm _mainForm;

        private System.ComponentModel.IContainer components = null;

        private Panel panelCenter;
        private Label lblTitle;
        private Button btnRebootAll;
        private Button btnShutdownAll;
        private DataGridView dgvMachineList;
        private Button btnClose;
        private Button btnScrollDown;
        private Button btnScrollUp;

        /// <summary>
        /// Drag state shared by the mouse handlers: set on a left press, cleared on release or when
        /// the pointer leaves the grid.
        /// </summary>
        private bool _isDragging = false;
        /// <summary>
        /// Anchor Y for the current drag; it moves only when a row actually scrolls, so small moves
        /// add up until they pass the threshold.
        /// </summary>
        private int _lastMouseY = 0;

        public UCMachineManager(KioskForm mainForm)
        {
            InitializeComponent();
            _mainForm = mainForm;
            this.Resize += (s, e) => CenterPanel();
            SetupDataGridView();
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

        private void SetupDataGridView()
        {
            // Without this, binding a List<MachineItem> would also add a column for each public
            // property; only the four columns below are shown.
            dgvMachineList.AutoGenerateColumns = false;
            dgvMachineList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            dgvMachineList.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "기계 번호", DataPropertyName = "MachineID", FillWeight = 20, SortMode = DataGridViewColumnSortMode.NotSortable });
            dgvMachineList.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "남은 시간", DataPropertyName = "RemainingTimeDisplay", FillWeight = 30, SortMode = DataGridViewColumnSortMode.NotSortable });

            // UseColumnTextForButtonValue gives every row the same button caption, since the
            // column is bound to no property.
            var btnRebootCol = new DataGridViewButtonColumn { HeaderText = "재부팅", Name = "btnReboot", Text = "재부팅", UseColumnTextForButtonValue = true, FillWeight = 25, FlatStyle = FlatStyle.Flat };
            btnRebootCol.DefaultCellStyle.BackColor = Color.FromArgb(0, 120, 215);
            btnRebootCol.DefaultCellStyle.ForeColor = Color.White;
            // A matching SelectionBackColor keeps the button colour unchanged when its row is
            // selected.
            btnRebootCol.DefaultCellStyle.SelectionBackColor = Color.FromArgb(0, 120, 215);
            dgvMachineList.Columns.Add(btnRebootCol);

            var btnShutdownCol = new DataGridViewButtonColumn { HeaderText = "종료", Name = "btnShutdown", Text = "종 료", UseColumnTextForButtonValue = true, FillWeight = 25, FlatStyle = FlatStyle.Flat };
            btnShutdownCol.DefaultCellStyle.BackColor = Color.FromArgb(200, 50, 50);
            btnShutdownCol.DefaultCellStyle.ForeColor = Color.White;
            btnShutdownCol.DefaultCellStyle.SelectionBackColor = Color.FromArgb(200, 50, 50);
            dgvMachineList.Columns.Add(btnShutdownCol);

            dgvMachineList.BackgroundColor = Color.FromArgb(40, 40, 40);
            dgvMachineList.ForeColor = Color.White;
            dgvMachineList.GridColor = Color.Gray;
            dgvMachineList.EnableHeadersVisualStyles = false;
            dgvMachineList.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(60, 60, 60);
            dgvMachineList.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            dgvMachineList.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvMachineList.RowsDefaultCellStyle.BackColor = Color.FromArgb(50, 50, 50);
            dgvMachineList.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(40, 40, 40);
            dgvMachineList.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvMachineList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            // Clearing on every selection change keeps rows from staying highlighted after a tap.
            dgvMachineList.SelectionChanged += (s, e) => dgvMachineList.ClearSelection();
            dgvMachineList.MouseDown += DgvMachineList_MouseDown;
            dgvMachineList.MouseMove += DgvMachineList_MouseMove;
            dgvMachineList.MouseUp += DgvMachineList_MouseUp;
            // Leaving the grid ends the drag too, so re-entering without a button press does not
            // scroll; the handler takes EventArgs so it fits both events.
            dgvMachineList.MouseLeave += DgvMachineList_MouseUp;

            dgvMachineList.CellClick += DgvMachineList_CellClick;
        }

        /// <summary>
        /// BeginInvoke posts the update and returns at once, so a caller on another thread gets
        /// control back before the grid has been refreshed.
        /// </summary>
        public void UpdateData(List<MachineItem> data)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() => UpdateData(data)));
                return;
            }

            // Resetting to null first forces a rebind even when the same list instance is passed
            // again with changed contents.
            dgvMachineList.DataSource = null;
            dgvMachineList.DataSource = data;
        }

        private void btnRebootAll_Click(object sender, EventArgs e)
        {
            if (CustomMessageBox.Show("전체 기계를 재부팅하시겠습니까?", "전체 재부팅", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                _mainForm.WebSocketManager.SendRebootAllPC();
            }
        }

        private void btnShutdownAll_Click(object sender, EventArgs e)
        {
            if (CustomMessageBox.Show("전체 기계를 종료하시겠습니까?", "전체 종료", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                _mainForm.WebSocketManager.SendShutdownAllPC();
            }
        }

        private void DgvMachineList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A header click gives RowIndex -1 and is ignored; clicks in the two text columns
            // match neither name below and do nothing.
            if (e.RowIndex >= 0)
            {
                var item = dgvMachineList.Rows[e.RowIndex].DataBoundItem as MachineItem;
                if (item == null) return;

                string colName = dgvMachineList.Columns[e.ColumnIndex].Name;

                if (colName == "btnReboot")
                {
                    if (CustomMessageBox.Show($"{item.MachineID}번 기계를 재부팅하시겠습니까?", "개별 재부팅", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        _mainForm.WebSocketManager.SendRebootPC(item.MachineID);
                    }
                }
                else if (colName == "btnShutdown")
                {
                    if (CustomMessageBox.Show($"{item.MachineID}번 기계를 종료하시겠습니까?", "개별 종료", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        _mainForm.WebSocketManager.SendShutdownPC(item.MachineID);
                    }
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            _mainForm.ShowAdminView();
        }

        #region 마우스 드래그 스크롤(Drag-to-Scroll)
        private void DgvMachineList_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                _isDragging = true;
                _lastMouseY = e.Y;
            }
        }

        private void DgvMachineList_MouseMove(object sender, MouseEventArgs e)
        {
            // With no rows there is no first displayed row to move, so dragging is ignored.
            if (_isDragging && dgvMachineList.RowCount > 0)
            {
                int deltaY = e.Y - _lastMouseY;
                // Each move event scrolls at most one row: from an anchor of 100, moving to 120
                // scrolls one row and sets the anchor to 120; moving on to 130 (delta 10) does
                // nothing, and reaching 140 scrolls again.
                if (Math.Abs(deltaY) > 15) // 15픽셀 이상 움직일 때만 스크롤 처리
                {
                    int currentIndex = dgvMachineList.FirstDisplayedScrollingRowIndex;

                    if (deltaY > 0) // 아래로 드래그 -> 위로 스크롤
                    {
                        // At the first or last row the anchor stays put, so the drag keeps
                        // building delta without scrolling.
                        if (currentIndex > 0)
                        {
                            dgvMachineList.FirstDisplayedScrollingRowIndex = currentIndex - 1;
                            _lastMouseY = e.Y;
                        }
                    }
                    else // 위로 드래그 -> 아래로 스크롤
                    {
                        if (currentIndex < dgvMachineList.RowCount - 1)
                        {
                            dgvMachineList.FirstDisplayedScrollingRowIndex = currentIndex + 1;
                            _lastMouseY = e.Y;
                        }
                    }
                }
            }
        }

        private void DgvMachineList_MouseUp(object sender, EventArgs e)
        {
            _isDragging = false;
        }
        #endregion

        private void btnScrollUp_Click(object sender, EventArgs e)
        {
            if (dgvMachineList.RowCount > 0)
            {
                int currentIndex = dgvMachineList.FirstDisplayedScrollingRowIndex;
                // Jumps five rows up, clamped at the first row: from index 3 it goes to 0.
                dgvMachineList.FirstDisplayedScrollingRowIndex = Math.Max(0, currentIndex - 5);
            }
        }

        private void btnScrollDown_Click(object sender, EventArgs e)
        {
            if (dgvMachineList.RowCount > 0)
            {
                int currentIndex = dgvMachineList.FirstDisplayedScrollingRowIndex;
                // Jumps five rows down, clamped at the last row index: with 8 rows and index 6 it
                // asks for min(7, 11) = 7.
                dgvMachineList.FirstDisplayedScrollingRowIndex = Math.Min(dgvMachineList.RowCount - 1, currentIndex + 5);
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

        /// <summary>
        /// Builds a fixed 1920x1080 layout with the 1000x800 panel already centred; CenterPanel
        /// re-centres it on later resizes, and BeginInit and EndInit bracket the grid's setup.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelCenter = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnRebootAll = new System.Windows.Forms.Button();
            this.btnShutdownAll = new System.Windows.Forms.Button();
            this.btnScrollDown = new System.Windows.Forms.Button();
            this.btnScrollUp = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.dgvMachineList = new System.Windows.Forms.DataGridView();
            this.panelCenter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMachineList)).BeginInit();
            this.SuspendLayout();

            this.panelCenter.BackColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.panelCenter.Controls.Add(this.btnRebootAll);
            this.panelCenter.Controls.Add(this.btnShutdownAll);
            this.panelCenter.Controls.Add(this.btnScrollDown);
            this.panelCenter.Controls.Add(this.btnScrollUp);
            this.panelCenter.Controls.Add(this.btnClose);
            this.panelCenter.Controls.Add(this.dgvMachineList);
            this.panelCenter.Controls.Add(this.lblTitle);

            this.panelCenter.Location = new System.Drawing.Point(460, 140); // (1920-1000)/2 = 460, (1080-800)/2 = 140
            this.panelCenter.Name = "panelCenter";
            this.panelCenter.Size = new System.Drawing.Size(1000, 800);
            this.panelCenter.TabIndex = 0;

            // lblTitle
            this.lblTitle.Font = new System.Drawing.Font("맑은 고딕", 24F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(0, 20);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(1000, 60);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "기계 관리";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // btnRebootAll
            this.btnRebootAll.BackColor = System.Drawing.Color.FromArgb(0, 120, 215);
            this.btnRebootAll.Font = new System.Drawing.Font("맑은 고딕", 14F, System.Drawing.FontStyle.Bold);
            this.btnRebootAll.ForeColor = System.Drawing.Color.White;
            this.btnRebootAll.Location = new System.Drawing.Point(50, 100);
            this.btnRebootAll.Name = "btnRebootAll";
            this.btnRebootAll.Size = new System.Drawing.Size(180, 50);
            this.btnRebootAll.TabIndex = 6;
            this.btnRebootAll.Text = "전체 재부팅";
            this.btnRebootAll.UseVisualStyleBackColor = false;
            this.btnRebootAll.Click += new System.EventHandler(this.btnRebootAll_Click);

            // btnShutdownAll
            this.btnShutdownAll.BackColor = System.Drawing.Color.FromArgb(200, 50, 50);
            this.btnShutdownAll.Font = new System.Drawing.Font("맑은 고딕", 14F, System.Drawing.FontStyle.Bold);
            this.btnShutdownAll.ForeColor = System.Drawing.Color.White;
            this.btnShutdownAll.Location = new System.Drawing.Point(240, 100);
            this.btnShutdownAll.Name = "btnShutdownAll";
            this.btnShutdownAll.Size = new System.Drawing.Size(180, 50);
            this.btnShutdownAll.TabIndex = 7;
            this.btnShutdownAll.Text = "전체 종료";
            this.btnShutdownAll.UseVisualStyleBackColor = false;
            this.btnShutdownAll.Click += new System.EventHandler(this.btnShutdownAll_Click);

            // dgvMachineList
            this.dgvMachineList.AllowUserToAddRows = false;
            this.dgvMachineList.AllowUserToDeleteRows = false;
            this.dgvMachineList.AllowUserToResizeColumns = false;
            this.dgvMachineList.AllowUserToResizeRows = false;
            this.dgvMachineList.ColumnHeadersHeight = 60;
            this.dgvMachineList.Font = new System.Drawing.Font("맑은 고딕", 16F);
            this.dgvMachineList.Location = new System.Drawing.Point(50, 160);
            this.dgvMachineList.Name = "dgvMachineList";
            this.dgvMachineList.ReadOnly = true;
            this.dgvMachineList.RowHeadersVisible = false;
            this.dgvMachineList.RowTemplate.Height = 60;
            this.dgvMachineList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvMachineList.Size = new System.Drawing.Size(780, 500);
            this.dgvMachineList.TabIndex = 1;

            // btnScrollUp
            this.btnScrollUp.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.btnScrollUp.Font = new System.Drawing.Font("맑은 고딕", 24F, System.Drawing.FontStyle.Bold);
            this.btnScrollUp.ForeColor = System.Drawing.Color.White;
            this.btnScrollUp.Location = new System.Drawing.Point(840, 160);
            this.btnScrollUp.Name = "btnScrollUp";
            this.btnScrollUp.Size = new System.Drawing.Size(110, 245);
            this.btnScrollUp.TabIndex = 4;
            this.btnScrollUp.Text = "▲";
            this.btnScrollUp.UseVisualStyleBackColor = false;
            this.btnScrollUp.Click += new System.EventHandler(this.btnScrollUp_Click);

            // btnScrollDown
            this.btnScrollDown.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.btnScrollDown.Font = new System.Drawing.Font("맑은 고딕", 24F, System.Drawing.FontStyle.Bold);
            this.btnScrollDown.ForeColor = System.Drawing.Color.White;
            this.btnScrollDown.Location = new System.Drawing.Point(840, 415);
            this.btnScrollDown.Name = "btnScrollDown";
            this.btnScrollDown.Size = new System.Drawing.Size(110, 245);
            this.btnScrollDown.TabIndex = 5;
            this.btnScrollDown.Text = "▼";
            this.btnScrollDown.UseVisualStyleBackColor = false;
            this.btnScrollDown.Click += new System.EventHandler(this.btnScrollDown_Click);

            // btnClose
            this.btnClose.Font = new System.Drawing.Font("맑은 고딕", 16F);
            this.btnClose.Location = new System.Drawing.Point(400, 700);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(200, 60);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "이전으로";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);

            // UCMachineManager
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(10, 10, 10);
            this.Controls.Add(this.panelCenter);
            this.Name = "UCMachineManager";
            this.Size = new System.Drawing.Size(1920, 1080);

            this.panelCenter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMachineList)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
