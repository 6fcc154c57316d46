/*
 * Shown after a failed registration check. It explains the failure and lets the user register a
 * license key, ask to register again or quit, and it reports that choice through DialogResult.
 */
using System;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace FolderProtect
{
    /// <summary>
    /// Says why the registration check failed. Its results are clsRegister.RegisterCheck values:
    /// OK (a license key was registered), RC_ReRegister, RC_QuitApplication (= Cancel).
    /// </summary>
    public partial class frmRegisterCheck : RadForm
    {
        public frmRegisterCheck(clsRegister.clsRegister.RegisterType retRegisterType)
        {
            InitializeComponent();
            InitializeLanguage(retRegisterType);

            clsCommon.main.CenterForm(this);
            // RegisterCheck values are cast to DialogResult, so the result stays quit unless a
            // button handler sets another one.
            this.DialogResult = (DialogResult)clsRegister.clsRegister.RegisterCheck.RC_QuitApplication;
        }

        /// <summary>The text for a registration result; frmRegisterInitial shows the same texts.</summary>
        internal static string GetRegisterMessage(clsRegister.clsRegister.RegisterType retRegisterType)
        {
            // Every RegisterType not listed here falls to the internal-error text; Normal maps to
            // the text asking for a license key or serial number.
            switch (retRegisterType)
            {
                case clsRegister.clsRegister.RegisterType.Error_Network: return clsLang.clsLang.msg_register_network_fail;
                case clsRegister.clsRegister.RegisterType.Error_WrongSerialNo: return clsLang.clsLang.msg_register_wrong_serialno;
                case clsRegister.clsRegister.RegisterType.Error_DuplicateSerialNo: return clsLang.clsLang.msg_register_duplicate_serialno;
                case clsRegister.clsRegister.RegisterType.Error_WrongReActivateKey: return clsLang.clsLang.msg_register_wrong_reactivatekey;
                case clsRegister.clsRegister.RegisterType.Expired: return clsLang.clsLang.msg_register_expired;
                case clsRegister.clsRegister.RegisterType.Normal: return clsLang.clsLang.msg_register_licensekey_serialno;
                default: return clsLang.clsLang.msg_register_internal_error;
            }
        }

        private void InitializeLanguage(clsRegister.clsRegister.RegisterType retRegisterType)
        {
            this.Text = clsLang.clsLang.msg_register_serialno;
            // A fixed failure heading goes on the first line and the specific reason on the
            // second; for example, Expired gives the heading followed by msg_register_expired.
            this.lblMessage.Text = clsLang.clsLang.msg_register_check_fail + "\n" + GetRegisterMessage(retRegisterType);
            this.cmdRegisterLicense.Text = clsLang.clsLang.msg_register_licensekey;
            this.cmdReRegister.Text = clsLang.clsLang.msg_register_reregister;
            this.cmdQuit.Text = clsLang.clsLang.msg_quit;
        }

        private void cmdRegisterLicense_Click(object sender, EventArgs e)
        {
            frmLicenseResult frm = new frmLicenseResult(true);
            // Only an OK from the license window closes this form with OK; any other result leaves
            // this form open so the user can pick again.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void cmdReRegister_Click(object sender, EventArgs e)
        {
            // Closes with RC_ReRegister; acting on that value is left to whoever showed this form.
            this.DialogResult = (DialogResult)clsRegister.clsRegister.RegisterCheck.RC_ReRegister;
            this.Close();
        }

        private void cmdQuit_Click(object sender, EventArgs e)
        {
            this.DialogResult = (DialogResult)clsRegister.clsRegister.RegisterCheck.RC_QuitApplication;
            this.Close();
        }
    }
}
