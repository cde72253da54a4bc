/*
 * Admin password change screen driven by a numeric keypad and a three-step state: step 1 checks
 * the typed text against Settings.AdminPassword, step 2 takes a new password of at least four
 * characters into _newPasswordBuffer, and step 3 saves it only if the re-entry matches. Whenever
 * the control becomes visible or is closed, it returns to step 1 with empty input.
 */
using System;
using System.Windows.Forms;

namespace TelneDex
{
    public partial class UCChangePassword : UserControl, IResponsiveView
    {
        private KioskForm _mainForm;
        /// <summary>
        /// 1 = verify current password, 2 = enter new password, 3 = confirm it; btnNext_Click moves
        /// between them.
        /// </summary>
        private int _currentStep = 1;
        private string _newPasswordBuffer = "";

        public UCChangePassword(KioskForm mainForm)
        {
            InitializeComponent();
            _mainForm = mainForm;

            // Keeps the fixed 800x800 panel centred on every resize, since nothing else moves it.
            this.Resize += (s, e) => CenterPanel();
            this.VisibleChanged += (s, e) => { if (this.Visible) ResetUI(); };
        }

        private void CenterPanel()
        {
            if (panelCenter != null)
            {
                // Example: a 1920x1080 control with the 800x800 panel gives Left 560 and Top 140,
                // the designer's starting position.
                panelCenter.Left = (this.Width - panelCenter.Width) / 2;
                panelCenter.Top = (this.Height - panelCenter.Height) / 2;
            }
        }

        public void SetOrientation(bool isLandscape)
        {
            CenterPanel();
        }

        private void ResetUI()
        {
            _currentStep = 1;
            _newPasswordBuffer = "";
            lblGuide.Text = "현재 비밀번호를 입력해 주세요.";
            txtPassword.Text = "";
        }

        private void btnNum_Click(object sender, EventArgs e)
        {
            Button s = sender as Button;
            // Input stops growing at 20 characters; further digit presses are ignored.
            if (s != null && txtPassword.Text.Length < 20)
            {
                txtPassword.Text += s.Text;
            }
        }

        private void btnBackspace_Click(object sender, EventArgs e)
        {
            if (txtPassword.Text.Length > 0)
            {
                txtPassword.Text = txtPassword.Text.Substring(0, txtPassword.Text.Length - 1);
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            txtPassword.Text = "";
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // Empty input does nothing in any step, so no message is shown for it.
            if (string.IsNullOrEmpty(txtPassword.Text)) return;

            // A new Settings instance is made per press; in step 3 this same instance is changed
            // and saved.
            Settings settings = new Settings();

            if (_currentStep == 1)
            {
                if (txtPassword.Text == settings.AdminPassword)
                {
                    _currentStep = 2;
                    lblGuide.Text = "새로운 비밀번호를 입력해 주세요.";
                    txtPassword.Text = "";
                }
                else
                {
                    CustomMessageBox.Show("현재 비밀번호가 틀렸습니다.", "오류", MessageBoxButtons.OK);
                    txtPassword.Text = "";
                }
            }
            else if (_currentStep == 2)
            {
                if (txtPassword.Text.Length < 4)
                {
                    // A short password stays in step 2 with its text kept, so the user can add
                    // more digits.
                    CustomMessageBox.Show("비밀번호는 4자리 이상이어야 합니다.", "안내", MessageBoxButtons.OK);
                    return;
                }
                
                _newPasswordBuffer = txtPassword.Text;
                _currentStep = 3;
                lblGuide.Text = "새로운 비밀번호를 다시 한 번 입력해 주세요.";
                txtPassword.Text = "";
            }
            else if (_currentStep == 3)
            {
                if (txtPassword.Text == _newPasswordBuffer)
                {
                    settings.AdminPassword = _newPasswordBuffer;
                    settings.SavePasswordSettings();
                    CustomMessageBox.Show("비밀번호가 성공적으로 변경되었습니다.", "완료", MessageBoxButtons.OK);
                    // Reuses the close handler, which resets to step 1 and returns to the admin
                    // view.
                    btnClose_Click(null, null);
                }
                else
                {
                    CustomMessageBox.Show("입력한 비밀번호가 서로 다릅니다.\n새로운 비밀번호를 다시 입력해 주세요.", "오류", MessageBoxButtons.OK);
                    // A mismatch drops the buffered password and goes back to step 2, not step 1,
                    // so the current password is not asked again.
                    _currentStep = 2;
                    lblGuide.Text = "새로운 비밀번호를 입력해 주세요.";
                    txtPassword.Text = "";
                    _newPasswordBuffer = "";
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            ResetUI();
            _mainForm.ShowAdminView();
        }
    }
}
