/*
 * A borderless, always-on-top modal dialog that shows a title, a message and either a single OK
 * button or a Yes/No pair, and returns the chosen DialogResult. Show builds a fresh instance,
 * fills both labels, lays the buttons out from the form's current width and then blocks in
 * ShowDialog until a button handler sets DialogResult and closes the form. FontManager holds one
 * process-wide font family, and LoadCustomFont must run before any form is built, because
 * ApplyFontToControl does nothing while that family is still null.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace TelneDex
{
    public partial class CustomMessageBox : Form
    {
        public CustomMessageBox()
        {
            InitializeComponent();
            
            // 폰트 적용
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            // Runs after InitializeComponent so the designer fonts exist to be replaced; each
            // control keeps its size and style, and only the family changes.
            FontManager.ApplyFontToControl(this);
        }
        
        private void SetupButtons(MessageBoxButtons buttons)
        {
            // Any value other than OK or YesNo falls through, leaving the designer defaults: OK
            // shown at its designed spot, Yes and No hidden.
            switch (buttons)
            {
                case MessageBoxButtons.OK:
                    btnOK.Visible = true;
                    btnYes.Visible = false;
                    btnNo.Visible = false;
                    // OK버튼 가운데 정렬
                    btnOK.Location = new Point((this.Width - btnOK.Width) / 2, btnOK.Top);
                    break;
                
                case MessageBoxButtons.YesNo:
                    btnOK.Visible = false;
                    btnYes.Visible = true;
                    btnNo.Visible = true;
                    // Yes/No 버튼을 하단에 가운데 정렬해서 배치
                    int totalWidth = btnYes.Width + 20 + btnNo.Width;
                    int startX = (this.Width - totalWidth) / 2;
                    btnYes.Location = new Point(startX, btnYes.Top);
                    btnNo.Location = new Point(startX + btnYes.Width + 20, btnNo.Top);  
                    break;
            }
        }
        
        /// <summary>
        /// The using block disposes the form once ShowDialog returns. If the dialog closes without
        /// a button press, ShowDialog reports DialogResult.Cancel.
        /// </summary>
        public static DialogResult Show(string message, string title = "알림", MessageBoxButtons buttons = MessageBoxButtons.OK)
        {
            using (CustomMessageBox msgBox = new CustomMessageBox())
            {
                msgBox.lblTitle.Text = title;
                msgBox.lblMessage.Text = message;
                msgBox.SetupButtons(buttons);
                return msgBox.ShowDialog();
            }
        }
        
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        
        private void btnYes_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }
        
        private void btnNo_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.No;
            this.Close();
        }
    }
    
    public static class FontManager
    {
        private static System.Drawing.Text.PrivateFontCollection _pfc = new System.Drawing.Text.PrivateFontCollection();
        public static System.Drawing.FontFamily CustomFontFamily { get; private set; }

        public static void LoadCustomFont(string fontFileName)
        {
            string fontPath = Path.Combine(System.Windows.Forms.Application.StartupPath, fontFileName);
            if (File.Exists(fontPath))
            {
                _pfc.AddFontFile(fontPath);
                // The collection keeps every file ever added, and the property always takes its
                // first family.
                CustomFontFamily = _pfc.Families[0];
            }
            else
            {
                // A missing file falls back to a named installed family, so CustomFontFamily is
                // non-null after any call that does not throw.
                CustomFontFamily = new System.Drawing.FontFamily("맑은 고딕");
            }
        }
        
        public static void ApplyFontToControl(Control parentControl)
        {
            // Until LoadCustomFont has run, every control keeps its designer font.
            if (CustomFontFamily == null) return;

            foreach (Control ctrl in parentControl.Controls)
            {
                if (ctrl.Font != null)
                {
                    ctrl.Font = new System.Drawing.Font(CustomFontFamily, ctrl.Font.Size, ctrl.Font.Style);
                }
                
                // Recursion reaches controls nested in containers, such as the labels inside the
                // panel. Only descendants change; the passed control's own Font is left as it is.
                if (ctrl.HasChildren)
                    ApplyFontToControl(ctrl);
            }
        }
    }
}
