/*
 * Sets a new password: both entries must be non-empty and equal. The value is then stored through
 * clsSQLite, together with the save-to-server choice, and copied into clsGlobal so later password
 * checks in the same run use it.
 */
using System;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace FolderProtect
{
    public partial class frmPassword : RadForm
    {
        public frmPassword()
        {
            InitializeComponent();

            this.Text = clsLang.clsLang.msg_password;
            this.lblMessage.Text = clsLang.clsLang.msg_password_new;
            this.lblPassword_c.Text = clsLang.clsLang.msg_password;
            this.lblPasswordConfirm_c.Text = clsLang.clsLang.msg_password_confirm;
            this.chkSaveToServer.Text = clsLang.clsLang.msg_password_save_server;

            clsCommon.main.CenterForm(this);
            this.DialogResult = DialogResult.Cancel;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            string sMsg = "";
            // The checks run in order and only the first failure is shown; testing for emptiness
            // first keeps two empty boxes from passing as a match.
            if (this.txtPassword.Text.Length == 0)
            {
                sMsg = clsLang.clsLang.msg_password_input;
            }
            else if (this.txtPassword.Text != this.txtPasswordConfirm.Text)
            {
                sMsg = clsLang.clsLang.msg_password_mismatch;
            }

            if (sMsg != "")
            {
                clsCommon.main.ShowMyMessageBox(this, sMsg, MessageBoxButtons.OK, clsCommon.main.MessageType.Warning, "");
                return;
            }

            clsSQLite.clsSQLite.SetRegisterPassword(this.txtPassword.Text, this.chkSaveToServer.Checked);
            // This runs after the store call, so the in-memory password changes only if
            // SetRegisterPassword returns normally.
            clsGlobal.clsGlobal.g_Password = this.txtPassword.Text;

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
