/*
 * Shows per-machine daily settlement figures in a grid for a touch kiosk, with a total row pinned
 * at the top, and lets the operator request a reset or return to the admin view. UpdateData can be
 * called from any thread. It moves to the UI thread, puts a summed total row in front of a copy of
 * the list and rebinds the grid. After each bind, DataBindingComplete freezes row 0 and
 * CellFormatting shows a label in place of its machine number, so drag and arrow-button scrolling
 * begin at row 1 and never move the total. The reset button only sends a clear command through the
 * main form's WebSocket manager and does not change the grid.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace TelneDex
{
    public partial class UCDailySettlement : UserControl, IResponsiveView
    {
        /// <summary>
        /// Owning form, used to send the reset command and to switch back to the admin view.
        /// </summary>
        private KioskForm _mainForm;
        /// <summary>
        /// Touch-scroll drag flag. It is set on left button down and cleared on mouse up or when
        /// the pointer leaves the grid.
        /// </summary>
        private bool _isDragging = false;
        /// <summary>
        /// Y position in grid client pixels where the last scroll step happened. Deltas are
        /// measured from here, not from the previous move event.
        /// </summary>
        private int _lastMouseY = 0;

        public UCDailySettlement(KioskForm mainForm)
        {
            InitializeComponent();
            _mainForm = mainForm;

            // Recentres on every resize so the fixed-size panel stays in the middle. For example,
            // a 1920×1080 control with a 1000×800 panel gives Left 460 and Top 140.
            this.Resize += (s, e) => CenterPanel();
            // Must run after InitializeComponent, which creates dgvSettlement.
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
            // With generation off, only the three columns below appear, each bound to a
            // SettlementItem property through DataPropertyName.
            dgvSettlement.AutoGenerateColumns = false;
            
            dgvSettlement.Columns.Add(new DataGridViewTextBoxColumn
            {
                HeaderText = "기계번호",
                DataPropertyName = "MachineNo",
                Width = 200,
                SortMode = DataGridViewColumnSortMode.NotSortable
            });

            // N0 formats with group separators and no decimals, so 15000 shows as 15,000 under a
            // culture that uses commas.
            dgvSettlement.Columns.Add(new DataGridViewTextBoxColumn
            {
                HeaderText = "투입 금액",
                DataPropertyName = "InsertedAmount",
                Width = 300,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                DefaultCellStyle = new DataGridViewCellStyle { Format = "N0" }
            });

            dgvSettlement.Columns.Add(new DataGridViewTextBoxColumn
            {
                HeaderText = "서비스 회수",
                DataPropertyName = "ServiceCount",
                Width = 300,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                DefaultCellStyle = new DataGridViewCellStyle { Format = "N0" }
            });

            dgvSettlement.BackgroundColor = Color.FromArgb(40, 40, 40);
            dgvSettlement.ForeColor = Color.White;
            dgvSettlement.GridColor = Color.Gray;
            dgvSettlement.EnableHeadersVisualStyles = false;
            dgvSettlement.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(60, 60, 60);
            dgvSettlement.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            dgvSettlement.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvSettlement.RowsDefaultCellStyle.BackColor = Color.FromArgb(50, 50, 50);
            dgvSettlement.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(40, 40, 40);
            dgvSettlement.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvSettlement.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // Clearing the selection on every change keeps touched rows from staying highlighted.
            dgvSettlement.SelectionChanged += (s, e) => dgvSettlement.ClearSelection();

            // 드래그 스크롤 이벤트 연결
            dgvSettlement.MouseDown += DgvSettlement_MouseDown;
            dgvSettlement.MouseMove += DgvSettlement_MouseMove;
            dgvSettlement.MouseUp += DgvSettlement_MouseUp;
            // Leaving the grid also ends the drag, so a release outside the grid does not leave
            // scrolling switched on.
            dgvSettlement.MouseLeave += DgvSettlement_MouseUp;

            // 총합계 행 표시 및 고정
            dgvSettlement.DataBindingComplete += DgvSettlement_DataBindingComplete;
            dgvSettlement.CellFormatting += DgvSettlement_CellFormatting;
        }

        private void DgvSettlement_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Row 0 is the total row that UpdateData inserts with MachineNo 0. Only the displayed
            // value is replaced by the total label; the bound value stays 0.
            if (e.RowIndex == 0 && dgvSettlement.Columns[e.ColumnIndex].DataPropertyName == "MachineNo")
            {
                e.Value = "합계";
                e.FormattingApplied = true;
            }
        }

        private void DgvSettlement_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Runs after every rebind because the new rows do not keep the earlier frozen and
            // style settings. Empty or null data binds no rows, so nothing is frozen.
            if (dgvSettlement.Rows.Count > 0)
            {
                // A frozen row stays at the top and cannot be the first displayed scrolling row,
                // which is why the scroll code starts at index 1.
                dgvSettlement.Rows[0].Frozen = true;
                dgvSettlement.Rows[0].DefaultCellStyle.BackColor = Color.FromArgb(70, 70, 70);
                dgvSettlement.Rows[0].DividerHeight = 3;
            }
        }

        private void DgvSettlement_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                _isDragging = true;
                _lastMouseY = e.Y;
            }
        }

        private void DgvSettlement_MouseMove(object sender, MouseEventArgs e)
        {
            // With one row or fewer there is nothing below the frozen total to scroll.
            if (_isDragging && dgvSettlement.RowCount > 1)
            {
                int currentY = e.Y;
                int deltaY = currentY - _lastMouseY;
                int threshold = 15; // 스크롤 감도(픽셀 임계값)

                // Each move beyond 15 pixels scrolls one row. For example, pressing at Y=100 and
                // moving to Y=120 gives deltaY 20, so the view moves up one row and 120 becomes
                // the new reference; moving to Y=110 does nothing. At a limit the reference is not
                // updated, so the delta keeps growing until the finger reverses.
                if (Math.Abs(deltaY) > threshold)
                {
                    int firstIndex = dgvSettlement.FirstDisplayedScrollingRowIndex;
                    int minScrollableIndex = dgvSettlement.Rows[0].Frozen ? 1 : 0; // 고정된 합계(0번)는 스크롤 제외

                    if (firstIndex >= minScrollableIndex)
                    {
                        if (deltaY > 0) // 아래로 드래그 (스크롤 위로)
                        {
                            if (firstIndex > minScrollableIndex)
                            {
                                dgvSettlement.FirstDisplayedScrollingRowIndex = firstIndex - 1;
                                _lastMouseY = currentY;
                            }
                        }
                        else // 위로 드래그 (스크롤 아래로)
                        {
                            // Stops once the last row is the first displayed one.
                            if (firstIndex < dgvSettlement.RowCount - 1)
                            {
                                dgvSettlement.FirstDisplayedScrollingRowIndex = firstIndex + 1;
                                _lastMouseY = currentY;
                            }
                        }
                    }
                }
            }
        }

        private void DgvSettlement_MouseUp(object sender, EventArgs e)
        {
            // Shared by MouseUp and MouseLeave, which is why it takes plain EventArgs.
            _isDragging = false;
        }

        // 위로 화살표 버튼 클릭 이벤트
        private void btnScrollUp_Click(object sender, EventArgs e)
        {
            if (dgvSettlement.RowCount > 1)
            {
                int currentIndex = dgvSettlement.FirstDisplayedScrollingRowIndex;
                int minIndex = dgvSettlement.Rows[0].Frozen ? 1 : 0;
                // For example, first displayed row 3 gives Max(1, -2) = 1, so the view stops just
                // below the frozen total.
                int newIndex = Math.Max(minIndex, currentIndex - 5); // 한 번 클릭 시 5줄씩 스크롤
                dgvSettlement.FirstDisplayedScrollingRowIndex = newIndex;
            }
        }

        // 아래로 화살표 버튼 클릭 이벤트
        private void btnScrollDown_Click(object sender, EventArgs e)
        {
            if (dgvSettlement.RowCount > 1)
            {
                int currentIndex = dgvSettlement.FirstDisplayedScrollingRowIndex;
                // For example, with 12 rows and first displayed row 9, Min(11, 14) = 11.
                int newIndex = Math.Min(dgvSettlement.RowCount - 1, currentIndex + 5); // 한 번 클릭 시 5줄씩 스크롤
                dgvSettlement.FirstDisplayedScrollingRowIndex = newIndex;
            }
        }

        /// <summary>
        /// 정산 통계 리스트(기계번호, 투입금액, 서비스회수)를 그리드에 바인딩하고 총합계 항목 추가
        /// </summary>
        public void UpdateData(List<SettlementItem> data)
        {
            // From a non-UI thread the call is queued onto the UI thread, and this invocation
            // returns at once without waiting for the rebind.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() => UpdateData(data)));
                return;
            }

            if (data != null && data.Count > 0)
            {
                int totalAmount = 0;
                int totalCount = 0;

                foreach (var item in data)
                {
                    totalAmount += item.InsertedAmount;
                    totalCount += item.ServiceCount;
                }

                // 최상단에 총합계 행 삽입 (호출자의 리스트는 그대로 두고 복사본에 넣음)
                data = new List<SettlementItem>(data);
                // The total always goes at index 0, which CellFormatting and DataBindingComplete
                // rely on.
                data.Insert(0, new SettlementItem
                {
                    MachineNo = 0, // 합계용 0번 (셀에서 "합계" 텍스트 표시)
                    InsertedAmount = totalAmount,
                    ServiceCount = totalCount
                });
            }

            // Clearing first makes the grid drop the old rows and bind afresh. A null or empty
            // list leaves the grid with no rows.
            dgvSettlement.DataSource = null;
            dgvSettlement.DataSource = data;
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            // Only a Yes answer sends the clear command. This handler does not change the grid's
            // rows.
            var result = CustomMessageBox.Show("1일 정산 데이터를 초기화하시겠습니까?", "초기화 확인", MessageBoxButtons.YesNo);
            if (result == DialogResult.Yes)
            {
                // 초기화 명령 송신
                _mainForm.WebSocketManager.SendClearDailySettlement();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            _mainForm.ShowAdminView();
        }

    }
}
