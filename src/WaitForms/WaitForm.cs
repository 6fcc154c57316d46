/*
 * Borderless, topmost wait window shown modelessly while the UI thread is busy; a caller shows it,
 * does its work, then disposes it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace WaitForms
{
    /// <summary>A small borderless "please wait" window; Dispose() closes it.</summary>
    public class WaitForm : Form
    {
        private readonly Label lblMessage = new Label();

        public WaitForm()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(260, 60);
            this.BackColor = clsGlobal.clsGlobal.g_PanelColor_BackGround_dark;

            lblMessage.Dock = DockStyle.Fill;
            lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            lblMessage.Font = new Font("Segoe UI", 9.75F);
            this.Controls.Add(lblMessage);
        }

        /// <summary>Shows the message (the default text when null) over the owner window.</summary>
        public void Show(IWin32Window owner, string szMessage)
        {
            // Only null picks the default text; an empty string is shown as empty.
            lblMessage.Text = szMessage ?? clsLang.clsLang.msg_wait;

            Control ctlOwner = owner as Control;
            if (ctlOwner != null && ctlOwner.Visible)
            {
                Rectangle rcOwner = ctlOwner.RectangleToScreen(ctlOwner.ClientRectangle);
                this.StartPosition = FormStartPosition.Manual;
                // Centers over the owner's client area in screen coordinates. For example, an
                // owner client area at (100, 200) sized 500×205 and this 260×60 window give (220,
                // 272), since 145/2 rounds down to 72. Without a visible owner control,
                // CenterScreen from the constructor applies.
                this.Location = new Point(rcOwner.Left + (rcOwner.Width - this.Width) / 2, rcOwner.Top + (rcOwner.Height - this.Height) / 2);
            }

            base.Show();
            // Forces an immediate paint, since the caller may block right after this and queued
            // paint messages would not run.
            this.Refresh();
        }
    }
}
