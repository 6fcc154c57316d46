/*
 * Password prompt that compares the typed text with the password held in clsGlobal. It closes with
 * OK only on an exact match, and the Cancel button closes it with the preset Cancel result.
 */
using System;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace FolderProtect
{
    public partial class frmLogon : RadForm
    {
        public frmLogon(string szTitle)
        {
            InitializeComponent();

            this.Text = szTitle;
            this.lblPassword_c.Text = clsLang.clsLang.msg_password;
            this.linkGetPassword.Text = clsLang.clsLang.msg_password_forgot;

            clsCommon.main.CenterForm(this);
            this.DialogResult = DialogResult.Cancel;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // This is a plain case-sensitive string comparison; on a miss the box is cleared and
            // refocused, and the dialog stays open for another try.
            if (this.txtPassword.Text != clsGlobal.clsGlobal.g_Password)
            {
                clsCommon.main.ShowMyMessageBox(this, clsLang.clsLang.msg_password_wrong, MessageBoxButtons.OK, clsCommon.main.MessageType.Warning, "");
                this.txtPassword.Text = "";
                this.txtPassword.Focus();
                return;
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void linkGetPassword_Click(object sender, EventArgs e)
        {
            // Hands off to clsRegister with this form as owner; the dialog's result is not changed
            // here.
            clsRegister.clsRegister.GetPassword(this);
        }
    }
}
