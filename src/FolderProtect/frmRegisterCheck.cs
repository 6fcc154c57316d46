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
            this.DialogResult = (DialogResult)clsRegister.clsRegister.RegisterCheck.RC_QuitApplication;
        }

        private void InitializeLanguage(clsRegister.clsRegister.RegisterType retRegisterType)
        {
            string szReason;
            switch (retRegisterType)
            {
                case clsRegister.clsRegister.RegisterType.Error_Network: szReason = clsLang.clsLang.msg_register_network_fail; break;
                case clsRegister.clsRegister.RegisterType.Error_WrongSerialNo: szReason = clsLang.clsLang.msg_register_wrong_serialno; break;
                case clsRegister.clsRegister.RegisterType.Error_DuplicateSerialNo: szReason = clsLang.clsLang.msg_register_duplicate_serialno; break;
                case clsRegister.clsRegister.RegisterType.Error_WrongReActivateKey: szReason = clsLang.clsLang.msg_register_wrong_reactivatekey; break;
                case clsRegister.clsRegister.RegisterType.Expired: szReason = clsLang.clsLang.msg_register_expired; break;
                case clsRegister.clsRegister.RegisterType.Error_DB: szReason = clsLang.clsLang.msg_register_internal_error; break;
                default: szReason = clsLang.clsLang.msg_register_licensekey_serialno; break;
            }

            this.Text = clsLang.clsLang.msg_register_serialno;
            this.lblMessage.Text = clsLang.clsLang.msg_register_check_fail + "\n" + szReason;
            this.cmdRegisterLicense.Text = clsLang.clsLang.msg_register_licensekey;
            this.cmdReRegister.Text = clsLang.clsLang.msg_register_reregister;
            this.cmdQuit.Text = clsLang.clsLang.msg_quit;
        }

        private void cmdRegisterLicense_Click(object sender, EventArgs e)
        {
            frmLicenseResult frm = new frmLicenseResult(true);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void cmdReRegister_Click(object sender, EventArgs e)
        {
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
