/*
 * Kiosk screen for taking cash and card charges, drawn twice: once on a landscape panel and once
 * on a portrait panel, with only one shown at a time. Every update method writes the same text to
 * both copies, so switching orientation never shows stale values. The constructor hooks the hidden
 * corner labels to the main form's password view and loads faded background images.
 * UpdateTitleAndAmount shows a title for two seconds, then puts back the default title and the
 * main form's running total. UpdateNetworkStatus switches to the UI thread itself, but the other
 * update methods touch controls directly, so they must be called on the UI thread.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace TelneDex
{
    /// <summary>
    /// 카드 충전 및 현금 투입 수신 화면을 담당하는 UserControl
    /// </summary>
    public partial class UCCardCharge : UserControl, IResponsiveView
    {
        // 메인 폼 참조 (화면 전환을 위해 필요)
        private KioskForm _mainForm;

        /// <summary>
        /// Each UpdateTitleAndAmount call stamps a new value; after its delay, a call restores the
        /// display only if no later call has changed the stamp.
        /// </summary>
        private int countTitleAndAmount = 0;

        public UCCardCharge(KioskForm mainForm)
        {
            // Must run first, because every label and panel used below is created here.
            InitializeComponent();
            _mainForm = mainForm;

            // 오버레이 버튼 설정 (숨김 버튼 같은 매장 설정 가능)
            btnHidden_L.BackColor = Color.Transparent;
            btnHidden_L.Text = "";
            // Both hidden labels share one handler, so double-clicking the top-left 150x150 area
            // opens the password view in either orientation.
            btnHidden_L.DoubleClick += BtnHidden_DoubleClick;

            btnHidden_P.BackColor = Color.Transparent;
            btnHidden_P.Text = "";
            btnHidden_P.DoubleClick += BtnHidden_DoubleClick;

            // 초기 상태 설정 완료 후 서버 연결 대기
            UpdateNetworkStatus("서버 연결 대기 중...", false);

            //투명화가 필요하면 직접 설정
            ApplyTransparentLabels();
            // Runs after the labels turn transparent, so the faded images show through them.
            LoadBackgroundImages();
        }

        /// <summary>
        /// A missing file is skipped and a failed load is only logged, so that panel keeps its flat
        /// dark background.
        /// </summary>
        private void LoadBackgroundImages()
        {
            string baseDir = Application.StartupPath;
            string landscapePath = Path.Combine(baseDir, "bg_landscape.png");
            string portraitPath = Path.Combine(baseDir, "bg_portrait.png");

            if (File.Exists(landscapePath))
            {
                try
                {
                    panelLandscape.BackgroundImage = LoadTransparentImage(landscapePath, 0.2f);
                    panelLandscape.BackgroundImageLayout = ImageLayout.Stretch;
                }
                catch (Exception ex) { Console.WriteLine($"가로 배경 로드 실패: {ex.Message}"); }
            }

            if (File.Exists(portraitPath))
            {
                try
                {
                    panelPortrait.BackgroundImage = LoadTransparentImage(portraitPath, 0.2f);
                    panelPortrait.BackgroundImageLayout = ImageLayout.Stretch;
                }
                catch (Exception ex) { Console.WriteLine($"세로 배경 로드 실패: {ex.Message}"); }
            }
        }

        private Image LoadImageSafe(string path)
        {
            using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                return Image.FromStream(fs);
            }
        }

        /// <summary>
        /// Copies the image onto a new bitmap with every pixel's alpha scaled by alpha; with 0.2, a
        /// fully opaque pixel (255) becomes about 51. The source is disposed afterwards, which
        /// releases the file lock that Image.FromFile holds.
        /// </summary>
        private Image LoadTransparentImage(string path, float alpha)
        {
            Image orig = Image.FromFile(path);
            Bitmap transparentBmp = new Bitmap(orig.Width, orig.Height);

            using (Graphics g = Graphics.FromImage(transparentBmp))
            {
                System.Drawing.Imaging.ColorMatrix matrix = new System.Drawing.Imaging.ColorMatrix();
                // A new ColorMatrix is the identity, so only the alpha channel changes and the RGB
                // values stay as they are.
                matrix.Matrix33 = alpha; // Opacity 설정 (0.0~1.0)

                using (System.Drawing.Imaging.ImageAttributes attributes = new System.Drawing.Imaging.ImageAttributes())
                {
                    attributes.SetColorMatrix(matrix, System.Drawing.Imaging.ColorMatrixFlag.Default, System.Drawing.Imaging.ColorAdjustType.Bitmap);
                    g.DrawImage(orig, new Rectangle(0, 0, transparentBmp.Width, transparentBmp.Height),
                                0, 0, orig.Width, orig.Height, GraphicsUnit.Pixel, attributes);
                }
            }
            orig.Dispose();
            return transparentBmp;
        }


        /// <summary>
        /// Lets each panel's background image show through behind the text.
        /// </summary>
        private void ApplyTransparentLabels()
        {
            // 가로 패널 라벨들
            labelTitle_L.BackColor = Color.Transparent;
            lblStatus_L.BackColor = Color.Transparent;
            lblAccumulatedAmount_L.BackColor = Color.Transparent;
            lblCardBalance_L.BackColor = Color.Transparent;
            lblNetworkStatus_L.BackColor = Color.Transparent;

            // 세로 패널 라벨들
            labelTitle_P.BackColor = Color.Transparent;
            lblStatus_P.BackColor = Color.Transparent;
            lblAccumulatedAmount_P.BackColor = Color.Transparent;
            lblCardBalance_P.BackColor = Color.Transparent;
            lblNetworkStatus_P.BackColor = Color.Transparent;
        }
        private void BtnHidden_DoubleClick(object sender, EventArgs e)
        {
            // 비밀번호 화면 이동
            _mainForm.ShowPasswordView();
        }

        // --- Layout Management ---
        public void SetOrientation(bool isLandscape)
        {
            // Dock Fill stretches the visible panel to the control, but its labels keep their
            // fixed designer positions.
            if (isLandscape)
            {
                panelPortrait.Visible = false;
                panelLandscape.Visible = true;
                panelLandscape.Dock = DockStyle.Fill;
            }
            else
            {
                panelLandscape.Visible = false;
                panelPortrait.Visible = true;
                panelPortrait.Dock = DockStyle.Fill;
            }
        }
        // --- UI Update Methods ---

        public async void UpdateTitleAndAmount(string title, int amount)
        {
            // Example: call A at 0s gets stamp 1 and call B at 1s gets stamp 2; at 2s A sees 2 and
            // does nothing, and at 3s B restores the display.
            labelTitle_L.Text = title;
            labelTitle_P.Text = title;

            // N0 adds group separators and drops decimals, so 15000 shows as 15,000 under a
            // culture that uses commas.
            lblAccumulatedAmount_L.Text = string.Format("{0:N0}", amount);
            lblAccumulatedAmount_P.Text = string.Format("{0:N0}", amount);

            int localTitleAndAmount = ++countTitleAndAmount;

            await Task.Delay(2000);

            if (countTitleAndAmount == localTitleAndAmount)
            {
                // Reads the main form's total at restore time, not the amount passed in, so
                // insertions made during the delay appear.
                UpdateAmount(_mainForm.AccumulatedAmount); // 2초 후 기본 제목과 현재 누적 금액으로 복원
            }
        }

        /// <summary>
        /// Does not change the stamp, so a restore still pending from UpdateTitleAndAmount will
        /// later overwrite what this writes.
        /// </summary>
        public void UpdateAmount(int amount)
        {
            labelTitle_L.Text = "현재 투입된 금액";
            labelTitle_P.Text = "현재 투입된 금액";
            lblAccumulatedAmount_L.Text = string.Format("{0:N0}", amount);
            lblAccumulatedAmount_P.Text = string.Format("{0:N0}", amount);
        }

        public void UpdateStatus(string message)
        {
            lblStatus_L.Text = message;
            lblStatus_P.Text = message;
        }

        /// <summary>
        /// An empty string clears the line.
        /// </summary>
        public void UpdateBalance(string message)
        {
            lblCardBalance_L.Text = message;
            lblCardBalance_P.Text = message;
        }

        public void UpdateNetworkStatus(string message, bool isError = false)
        {
            if (this.InvokeRequired)
            {
                // Queues the same call on the UI thread and returns at once without waiting for it
                // to run.
                this.BeginInvoke(new Action(() => UpdateNetworkStatus(message, isError)));
                return;
            }

            lblNetworkStatus_L.Text = message;
            lblNetworkStatus_P.Text = message;

            // 정상: 밝은 초록색, 오류: 빨강
            Color statusColor = isError ? Color.FromArgb(255, 100, 100) : Color.Lime;
            lblNetworkStatus_L.ForeColor = statusColor;
            lblNetworkStatus_P.ForeColor = statusColor;
        }

        /// <summary>
        /// Writes one-line text to both panels, so the portrait status loses the line break it has
        /// at startup.
        /// </summary>
        public void ResetUI()
        {
            UpdateAmount(0);
            UpdateBalance("");
            UpdateStatus("지폐를 투입하거나 카드를 대주세요.");
        }

        public async void ShowTemporaryMessage(string message, int delayMs)
        {
            // 현재 표시되고 있는 메시지 백업
            string originalText_P = lblStatus_P.Text;
            // Each panel is backed up separately because their texts can differ, for example the
            // portrait text has a line break.
            string originalText_L = lblStatus_L.Text;

            // 메시지를 임시로 표시
            UpdateStatus(message);

            // 서버 통신 없이 UI 스레드만 delayMs 만큼 비동기로 기다림
            await Task.Delay(delayMs);

            // 백업해둔 원래 메시지로 복원
            lblStatus_P.Text = originalText_P;
            // Any status text set by another call during the wait is replaced here.
            lblStatus_L.Text = originalText_L;
        }
    }
}
