/*
 * Lets the operator choose the serial ports for the bill validator and RF reader and switch four
 * bill denominations on or off, then saves these to the shared Settings instance. Each time the
 * control becomes visible, it lists the ports found on the machine and reloads the saved values,
 * so unsaved edits are dropped. Toggle clicks change only local flags and button appearance.
 * Settings is written only on save, which then asks the main form to reconnect just the ports that
 * changed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;

namespace TelneDex
{
    public partial class UCHardwareSetting : UserControl, IResponsiveView
    {
        private KioskForm _mainForm;
        /// <summary>
        /// Shared Settings instance. Values written here are the ones that SaveHardwareSettings
        /// persists.
        /// </summary>
        private Settings _settings = UniLib.Singleton<Settings>.Instance;

        // 권종 활성화 상태
        private bool _is1000Enabled;
        /// <summary>
        /// Working copies, loaded from Settings each time the control is shown and copied back only
        /// on save.
        /// </summary>
        private bool _is5000Enabled;
        private bool _is10000Enabled;
        private bool _is50000Enabled;

        public UCHardwareSetting(KioskForm mainForm)
        {
            InitializeComponent();
            _mainForm = mainForm;

            this.Resize += (s, e) => CenterPanel();
            // Order matters: ports are listed first so LoadCurrentSettings can look for the saved
            // port among them.
            this.VisibleChanged += (s, e) =>
            {
                if (this.Visible)
                {
                    LoadAvailablePorts();
                    LoadCurrentSettings();
                }
            };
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

        private void LoadAvailablePorts()
        {
            cmbBillPort.Items.Clear();
            cmbRFPort.Items.Clear();

            // The port list is read fresh each time. When no ports are found, a placeholder item
            // is shown, and btnSave_Click maps it back to an empty port.
            string[] ports = SerialPort.GetPortNames();
            if (ports.Length > 0)
            {
                cmbBillPort.Items.AddRange(ports);
                cmbRFPort.Items.AddRange(ports);
            }
            else
            {
                cmbBillPort.Items.Add("포트 없음");
                cmbRFPort.Items.Add("포트 없음");
            }
        }

        private void LoadCurrentSettings()
        {
            // 기존 저장된 포트 선택
            if (!cmbBillPort.Items.Contains(_settings.BillValidatorPort) && _settings.BillValidatorPort != "COM1" && _settings.BillValidatorPort != "")
            {
                // A saved port that is not currently detected is still listed so it stays
                // selected. COM1 and the empty port saved for the placeholder are not added.
                cmbBillPort.Items.Add(_settings.BillValidatorPort);
            }
            // Items always holds at least one entry here: a detected port, the placeholder or the
            // added saved port. That makes Items[0] a valid fallback.
            cmbBillPort.SelectedItem = cmbBillPort.Items.Contains(_settings.BillValidatorPort) ? _settings.BillValidatorPort : cmbBillPort.Items[0];

            if (!cmbRFPort.Items.Contains(_settings.RFReaderPort) && _settings.RFReaderPort != "COM2" && _settings.RFReaderPort != "")
            {
                // The same rule applies here, with COM2 and the empty port as those not added.
                cmbRFPort.Items.Add(_settings.RFReaderPort);
            }
            cmbRFPort.SelectedItem = cmbRFPort.Items.Contains(_settings.RFReaderPort) ? _settings.RFReaderPort : cmbRFPort.Items[0];

            // 기존 저장된 지폐 권종 사용 여부 로드
            _is1000Enabled = _settings.Is1000WonEnabled;
            _is5000Enabled = _settings.Is5000WonEnabled;
            _is10000Enabled = _settings.Is10000WonEnabled;
            _is50000Enabled = _settings.Is50000WonEnabled;

            UpdateToggleButtonUI(btn1000, _is1000Enabled, "1,000원");
            UpdateToggleButtonUI(btn5000, _is5000Enabled, "5,000원");
            UpdateToggleButtonUI(btn10000, _is10000Enabled, "10,000원");
            UpdateToggleButtonUI(btn50000, _is50000Enabled, "50,000원");
        }

        private void btnToggle_Click(object sender, EventArgs e)
        {
            Button btn = sender as Button;
            // One handler serves all four buttons and tells them apart by reference. Any other
            // sender changes nothing.
            if (btn == btn1000)
            {
                _is1000Enabled = !_is1000Enabled;
                UpdateToggleButtonUI(btn1000, _is1000Enabled, "1,000원");
            }
            else if (btn == btn5000)
            {
                _is5000Enabled = !_is5000Enabled;
                UpdateToggleButtonUI(btn5000, _is5000Enabled, "5,000원");
            }
            else if (btn == btn10000)
            {
                _is10000Enabled = !_is10000Enabled;
                UpdateToggleButtonUI(btn10000, _is10000Enabled, "10,000원");
            }
            else if (btn == btn50000)
            {
                _is50000Enabled = !_is50000Enabled;
                UpdateToggleButtonUI(btn50000, _is50000Enabled, "50,000원");
            }
        }

        private void UpdateToggleButtonUI(Button btn, bool isEnabled, string label)
        {
            // Enabled shows a check mark on blue; disabled shows grey.
            if (isEnabled)
            {
                btn.Text = "☑ " + label + " (사용)";
                btn.BackColor = Color.FromArgb(0, 120, 215);
            }
            else
            {
                btn.Text = label + " (사용안함)";
                btn.BackColor = Color.FromArgb(80, 80, 80);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // 현재 설정 구성 포트값 저장
            string prevBillPort = _settings.BillValidatorPort;
            string prevRFPort = _settings.RFReaderPort;

            // The placeholder entry is saved as an empty port, so a machine with no detected ports
            // stores "" rather than the placeholder text.
            string newBillPort = cmbBillPort.SelectedItem?.ToString() == "포트 없음" ? "" : cmbBillPort.SelectedItem?.ToString();
            string newRFPort = cmbRFPort.SelectedItem?.ToString() == "포트 없음" ? "" : cmbRFPort.SelectedItem?.ToString();

            // Compared before the properties below overwrite Settings. These flags decide which
            // devices get reconnected.
            bool isBillPortChanged = prevBillPort != newBillPort;
            bool isRFPortChanged = prevRFPort != newRFPort;

            // 프로퍼티에 값 반영
            _settings.BillValidatorPort = newBillPort;
            _settings.RFReaderPort = newRFPort;
            _settings.Is1000WonEnabled = _is1000Enabled;
            _settings.Is5000WonEnabled = _is5000Enabled;
            _settings.Is10000WonEnabled = _is10000Enabled;
            _settings.Is50000WonEnabled = _is50000Enabled;

            // Persists only after all six properties are set.
            _settings.SaveHardwareSettings();

            // 변경된 포트가 있으면 즉시 물리적 시리얼 포트 재연결 수행
            if (isBillPortChanged || isRFPortChanged)
            {
                // Only the changed devices are reconnected. Denomination changes alone trigger no
                // reconnect.
                _mainForm.ReconnectSerialPorts(isBillPortChanged, isRFPortChanged);
                CustomMessageBox.Show("하드웨어 설정이 저장되었으며,\n변경된 포트로 장비 재연결을 시도합니다.", "저장 완료", MessageBoxButtons.OK);
            }
            else
            {
                CustomMessageBox.Show("하드웨어 설정이 성공적으로 저장되었습니다.", "저장 완료", MessageBoxButtons.OK);
            }

            _mainForm.ShowAdminView();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Leaves without writing. Toggled flags are discarded and reloaded from Settings the
            // next time the control is shown.
            _mainForm.ShowAdminView();
        }
    }
}
