/*
 * Shows the registered cards in a grid and lets an administrator delete one. UpdateData can be
 * called from any thread; it moves itself onto the UI thread and rebinds the grid to the new list.
 * A click on a row's delete button asks for confirmation and then sends that row's card number to
 * the server through the main form's WebSocketManager, without touching the grid. The fixed-size
 * center panel is recentered whenever the control is resized and when SetOrientation is called.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TelneDex
{
    /// <summary>
    /// 등록된 카드 목록 화면. KioskForm이 LIST_CARD 응답을 UpdateData로 넘겨줍니다.
    /// </summary>
    public class UCCardList : UserControl, IResponsiveView
    {
        private KioskForm _mainForm;

        private System.ComponentModel.IContainer components = null;

        private Panel panelCenter;
        private Label lblTitle;
        private DataGridView dgvCardList;
        private Button btnClose;

        public UCCardList(KioskForm mainForm)
        {
            InitializeComponent();
            _mainForm = mainForm;
            // Keeps the 1000x800 panel centered whenever the control's size changes.
            this.Resize += (s, e) => CenterPanel();
            // Must run after InitializeComponent, because that is where dgvCardList is created.
            SetupDataGridView();
        }

        private void CenterPanel()
        {
            if (panelCenter != null)
            {
                // Integer division; in a portrait 1080x1920 area the panel lands at Left
                // (1080-1000)/2 = 40, Top (1920-800)/2 = 560. If the control is smaller than the
                // panel, these values go negative.
                panelCenter.Left = (this.Width - panelCenter.Width) / 2;
                panelCenter.Top = (this.Height - panelCenter.Height) / 2;
            }
        }

        /// <summary>
        /// The layout does not depend on the orientation; the panel is only recentered in whatever
        /// size the control has now.
        /// </summary>
        public void SetOrientation(bool isLandscape)
        {
            CenterPanel();
        }

        private void SetupDataGridView()
        {
            // Without this the grid would add a column for every public property of the bound
            // items. Only the three columns below are shown, and they are matched to items by
            // DataPropertyName.
            dgvCardList.AutoGenerateColumns = false;
            dgvCardList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            dgvCardList.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "카드 번호", DataPropertyName = "CardNumber", FillWeight = 30, SortMode = DataGridViewColumnSortMode.NotSortable });
            // Fill mode splits the grid width by weight 30:40:30, about 270/360/270 of its 900
            // pixels. N0 shows amounts with group separators and no decimals in the current
            // culture, so 50000 becomes 50,000.
            dgvCardList.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "충전 금액", DataPropertyName = "ChargeAmount", FillWeight = 40, SortMode = DataGridViewColumnSortMode.NotSortable, DefaultCellStyle = new DataGridViewCellStyle { Format = "N0" } });

            // UseColumnTextForButtonValue makes every button show this column Text. The column
            // Name is what the click handler checks.
            var btnDeleteCol = new DataGridViewButtonColumn { HeaderText = "삭제", Name = "btnDelete", Text = "삭 제", UseColumnTextForButtonValue = true, FillWeight = 30, FlatStyle = FlatStyle.Flat };
            btnDeleteCol.DefaultCellStyle.BackColor = Color.FromArgb(200, 50, 50);
            btnDeleteCol.DefaultCellStyle.ForeColor = Color.White;
            btnDeleteCol.DefaultCellStyle.SelectionBackColor = Color.FromArgb(200, 50, 50);
            dgvCardList.Columns.Add(btnDeleteCol);

            dgvCardList.BackgroundColor = Color.FromArgb(40, 40, 40);
            dgvCardList.ForeColor = Color.White;
            dgvCardList.GridColor = Color.Gray;
            dgvCardList.EnableHeadersVisualStyles = false;
            dgvCardList.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(60, 60, 60);
            dgvCardList.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            dgvCardList.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvCardList.RowsDefaultCellStyle.BackColor = Color.FromArgb(50, 50, 50);
            dgvCardList.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(40, 40, 40);
            dgvCardList.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // Clearing every selection keeps rows from being highlighted, so each row keeps its
            // set colors.
            dgvCardList.SelectionChanged += (s, e) => dgvCardList.ClearSelection();

            dgvCardList.CellClick += DgvCardList_CellClick;
        }

        /// <summary>
        /// UI 스레드가 아닌 곳에서 호출되면 BeginInvoke로 UI 스레드에 다시 보냅니다.
        /// </summary>
        public void UpdateData(List<CardItem> data)
        {
            if (this.InvokeRequired)
            {
                // BeginInvoke queues the call and returns at once, so a background caller does not
                // wait. The queued call runs on the UI thread, where InvokeRequired is false.
                this.BeginInvoke(new Action(() => UpdateData(data)));
                return;
            }

            // Clearing the source first makes the grid rebuild its rows even when the same list
            // instance is passed again.
            dgvCardList.DataSource = null;
            dgvCardList.DataSource = data;
        }

        private void DgvCardList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for the header row, and clicks on any other column are ignored.
            if (e.RowIndex < 0 || dgvCardList.Columns[e.ColumnIndex].Name != "btnDelete") return;

            var item = dgvCardList.Rows[e.RowIndex].DataBoundItem as CardItem;
            if (item == null) return;

            if (CustomMessageBox.Show($"{item.CardNumber}번 카드를 삭제하시겠습니까?", "카드 삭제", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // The grid is left as it is; its rows change only when a new list comes in through
                // UpdateData.
                _mainForm.WebSocketManager.SendDeleteCard(Convert.ToInt32(item.CardNumber));
            }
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
            this.dgvCardList = new System.Windows.Forms.DataGridView();
            this.btnClose = new System.Windows.Forms.Button();
            this.panelCenter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCardList)).BeginInit();
            this.SuspendLayout();

            this.panelCenter.BackColor = System.Drawing.Color.FromArgb(30, 30, 30);
            this.panelCenter.Controls.Add(this.btnClose);
            this.panelCenter.Controls.Add(this.dgvCardList);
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
            this.lblTitle.Text = "카드 목록";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // dgvCardList
            this.dgvCardList.AllowUserToAddRows = false;
            this.dgvCardList.AllowUserToDeleteRows = false;
            this.dgvCardList.AllowUserToResizeColumns = false;
            this.dgvCardList.AllowUserToResizeRows = false;
            this.dgvCardList.ColumnHeadersHeight = 60;
            this.dgvCardList.Font = new System.Drawing.Font("맑은 고딕", 16F);
            this.dgvCardList.Location = new System.Drawing.Point(50, 100);
            this.dgvCardList.Name = "dgvCardList";
            this.dgvCardList.ReadOnly = true;
            this.dgvCardList.RowHeadersVisible = false;
            this.dgvCardList.RowTemplate.Height = 60;
            this.dgvCardList.Size = new System.Drawing.Size(900, 560);
            this.dgvCardList.TabIndex = 1;

            // btnClose
            this.btnClose.Font = new System.Drawing.Font("맑은 고딕", 16F);
            this.btnClose.Location = new System.Drawing.Point(400, 700);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(200, 60);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "이전으로";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);

            // UCCardList
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(10, 10, 10);
            this.Controls.Add(this.panelCenter);
            this.Name = "UCCardList";
            this.Size = new System.Drawing.Size(1920, 1080);

            this.panelCenter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCardList)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
