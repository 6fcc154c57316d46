/*
 * Serial-number entry. It checks that all 20 characters were typed, queries the registration site
 * while a wait window is up, and on success saves the serial to the registry and closes with OK.
 * Any other outcome shows the shared message from frmRegisterCheck and keeps the form open for
 * another try.
 */
using System;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace FolderProtect
{
    public partial class frmRegisterInitial : RadForm
    {
        /// <summary>
        /// Set by the creator; only the exact, case-sensitive "NeedActivation" keeps the
        /// re-activate key and e-mail fields visible.
        /// </summary>
        private string m_szMode = "";

        //
        // szMode "NeedActivation" also asks for the re-activate key
        //
        public frmRegisterInitial(string szMode, string szSerialNo)
        {
            InitializeComponent();

            m_szMode = szMode;
            InitializeLanguage();
            this.txtSerialNo.Text = szSerialNo;

            if (m_szMode != "NeedActivation")
            {
                this.lblReActivateKey_c.Visible = false;
                this.txtReActivateKey.Visible = false;
                this.chkSendEMail.Visible = false;
            }

            clsCommon.main.CenterForm(this);
            this.DialogResult = DialogResult.Cancel;
        }

        private void InitializeLanguage()
        {
            this.Text = clsLang.clsLang.msg_register_serialno;
            this.lblMessage.Text = clsLang.clsLang.msg_register_input_serialno;
            this.lblSerialNo_c.Text = clsLang.clsLang.msg_serialno;
            this.lblReActivateKey_c.Text = clsLang.clsLang.msg_register_reactivatekey;
            this.chkSendEMail.Text = clsLang.clsLang.msg_register_send_email;
            this.cmdOK.Text = clsLang.clsLang.msg_register;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            string sMsg = "";
            // Uppercased so the value sent to the site and stored in the registry has one casing
            // however the box was filled.
            string szSerialNo = this.txtSerialNo.Text.ToUpper();

            // Value는 '-'와 빈 자리를 뺀 값이므로, 다 입력된 경우만 20자리
            if (this.txtSerialNo.Value.ToString().Length != 20)
            {
                // For example, ABCDE-FGHIJ-KLMNO-PQRST gives a Value of 20 characters and passes,
                // while ABCDE-FGH gives 8 and shows this prompt.
                sMsg = clsLang.clsLang.msg_register_input_serialno;
                clsCommon.main.ShowMyMessageBox(this, sMsg, MessageBoxButtons.OK, clsCommon.main.MessageType.Warning, "");
                return;
            }

            WaitForms.WaitForm Frm_WaitForm = new WaitForms.WaitForm();
            Frm_WaitForm.Show(this, null);
            // DoEvents lets the wait window paint before the site call, which runs on the UI
            // thread and blocks it until it returns.
            Application.DoEvents();

            string szEMail = "";
            // The key and e-mail choice are passed in every mode; when hidden they keep their
            // designer defaults, empty and unchecked.
            clsRegister.clsRegister.RegisterType retType = clsRegister.clsRegister.GetProdInformationFromSite(szSerialNo, this.txtReActivateKey.Text, this.chkSendEMail.Checked, ref szEMail);

            Frm_WaitForm.Dispose();

            if (retType == clsRegister.clsRegister.RegisterType.Normal)
            {
                clsRegister.clsRegister.SetSerialNoToRegistry(clsGlobal.clsGlobal.g_ProductType, szSerialNo);
                clsLog.main.WriteLogFile("Register Initial . Normal", clsLog.main.LogType.Information);
                this.DialogResult = DialogResult.OK;
                this.Close();
                return;
            }

            sMsg = frmRegisterCheck.GetRegisterMessage(retType);
            // Logs the enum name, for example "Register Initial . Expired".
            clsLog.main.WriteLogFile("Register Initial . " + retType.ToString(), clsLog.main.LogType.Error);
            clsCommon.main.ShowMyMessageBox(this, sMsg, MessageBoxButtons.OK, clsCommon.main.MessageType.Error, "");
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
