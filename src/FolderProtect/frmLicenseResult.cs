/*
 * Drives the license registration dialog. The constructor shows a wait form, builds the controls,
 * applies panel colours and localized text, and fills the product and latest-license panels from
 * the shared clsGlobal.clsGlobal values; Load then disposes that wait form. Register, by button or
 * Enter, runs SetLinkSerialNo, which checks the key length, asks before replacing a different
 * linked key, calls clsRegister.clsRegister.SetLinkLicenseKey and turns each result into a log
 * line and a message. On success the panels are refreshed from the globals and DialogResult
 * becomes OK; all other paths keep the Cancel set in the constructor. The forgotten-key link locks
 * the inputs while clsRegister.clsRegister.GetLicenseKey runs and restores them afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace FolderProtect
{
    public partial class frmLicenseResult : RadForm
    {
        /// <summary>
        /// Wait form shown while the constructor runs and disposed in frmLicenseResult_Load, so it
        /// lives only until the dialog first loads. The click handlers create their own local wait
        /// forms instead of using this field.
        /// </summary>
        WaitForms.WaitForm Frm_WaitForm = null;

        // Creates Form as a tool window
        protected override CreateParams CreateParams
        {
            // The extended style bit is OR-ed in so the styles already chosen by the base RadForm
            // are kept.
            get
            {
                // create normal params
                CreateParams p = base.CreateParams;

                // add the tool window extended style
                p.ExStyle |= 0x00000080;

                return p;
            }
        }

        //
        // Public Function Start here
        //
        public frmLicenseResult(bool IsTopMost)
        {

            // Shown before InitializeComponent so it stays on screen while the controls are built
            // and the license data is filled in.
            Frm_WaitForm = new WaitForms.WaitForm();
            Frm_WaitForm.Show(this, null);
            this.Activate();

            // Order matters: the controls must exist before InitializeStep, InitializeLanguage and
            // WriteLicenseData set their colours and text.
            InitializeComponent();
            InitializeStep();
            InitializeLanguage();
            WriteLicenseData();
            

            clsCommon.main.CenterForm(this);

            // Default result: it stays Cancel unless a registration succeeds in SetLinkSerialNo,
            // so closing by Cancel, Escape or after any failure reports Cancel.
            this.DialogResult = DialogResult.Cancel;
            this.TopMost = IsTopMost;

            return;
        }

        // Set Panel Color
        private void InitializeStep()
        {
            // Panels use the shared background colours, with the action panel in the darker shade
            // to set it apart from the information panels.
            this.panInfo.BackColor = clsGlobal.clsGlobal.g_PanelColor_BackGround;
            this.panCurrent.BackColor = clsGlobal.clsGlobal.g_PanelColor_BackGround;
            this.panAction.BackColor = clsGlobal.clsGlobal.g_PanelColor_BackGround_dark;
            this.panLatest.BackColor = clsGlobal.clsGlobal.g_PanelColor_BackGround;
            // Remove Textbox panel border
            txtSerialNo.TextBoxElement.Border.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            txtSerialNo.BackColor = clsGlobal.clsGlobal.g_PanelColor_BackGround;
            txtLatestLicenseKey.TextBoxElement.Border.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            txtLatestLicenseKey.BackColor = clsGlobal.clsGlobal.g_PanelColor_BackGround;

            // The usage button is hidden and Cancel takes its slot, which leaves Register and
            // Cancel side by side.
            this.cmdCheckRemainder.Visible = false;
            this.cmdCancel.Left = this.cmdCheckRemainder.Left;
        }

        // Set Language
        private void InitializeLanguage()
        {
            this.Text = clsLang.clsLang.msg_register_licensekey;
            this.lblProductInformation.Text = clsLang.clsLang.msg_product_information;
            this.lblLicenseKeyInformation.Text = clsLang.clsLang.msg_licensekey_information;
            this.lblLicenseKeyInformation_2.Text = clsLang.clsLang.msg_licensekey_latest;
            this.lblMessage.Text = clsLang.clsLang.msg_register_licensekey_serialno;
            this.lblSerialNo_c.Text = clsLang.clsLang.msg_serialno;
            // The serial number is data rather than a language string, but it is filled in here
            // with the captions. The box is read-only with its border collapsed, so it looks like
            // a label but its text can still be selected.
            this.txtSerialNo.Text = clsGlobal.clsGlobal.g_SerialNo;
            this.lblLicensekey_c.Text = clsLang.clsLang.msg_licensekey;
            this.lblLicensekey_c2.Text = clsLang.clsLang.msg_licensekey;
            this.lblProductType_c.Text = clsLang.clsLang.msg_product_type;
            this.lblPurchaseDate_c.Text = clsLang.clsLang.msg_purchase_date;
            this.lblLinkDate_c.Text = clsLang.clsLang.msg_register_date;
            this.lblExpireDate_c.Text = clsLang.clsLang.msg_expire_date;
            this.lblPurchaseCount_c.Text = clsLang.clsLang.msg_purchase_period;
            this.linkGetLicenseKey.Text = clsLang.clsLang.msg_licensekey_forgot;
            this.cmdOK.Text = clsLang.clsLang.msg_register;
            this.cmdCheckRemainder.Text = clsLang.clsLang.msg_license_usage;
            // Cancel starts with the purchase-later caption; a successful registration replaces it
            // with the close caption.
            this.cmdCancel.Text = clsLang.clsLang.msg_purchase_later;
        }

        /// <summary>
        /// Fills the product and latest-license panels from clsGlobal.clsGlobal. It is called from
        /// the constructor and again after a successful registration, so each path sets every label
        /// it shows instead of relying on blank starting text.
        /// </summary>
        private void WriteLicenseData()
        {

            // Product Type 출력
            if (clsGlobal.clsGlobal.g_IsGenuine)
            {
                this.lblProductType.Text = clsLang.clsLang.msg_product_type_genuine;
            }
            else
            {
                this.lblProductType.Text = clsLang.clsLang.msg_product_type_evaluation;
            }

            // Expire 
            if (clsGlobal.clsGlobal.g_IsUnlimitedLicense == true)
            {
                this.lblExpireDate.Text = clsLang.clsLang.msg_unlimited_license;
            }
            else
            {
                // Not unlimited: g_UnixExpireDate is converted to a DateTime and shown in the
                // current culture's short date format.
                DateTime dtExpire = clsCommon.main.UnixTimeStampToDateTime(clsGlobal.clsGlobal.g_UnixExpireDate);
                this.lblExpireDate.Text = dtExpire.ToShortDateString();
            }


            // With no linked key, the latest panel shows the none text and blank values, and the
            // method returns before any link timestamp is converted.
            if (clsGlobal.clsGlobal.g_Link_LicenseKey.Length == 0)
            {
                // Latest License 정보 없음.
                this.txtLatestLicenseKey.Text = clsLang.clsLang.msg_none;
                this.lblPurchaseDate.Text = "";
                this.lblPurchaseCount.Text = "";
                this.lblLinkDate.Text = "";
                return;
            }

            // Latest License 정보
            this.txtLatestLicenseKey.Text = clsGlobal.clsGlobal.g_Link_LicenseKey;

            // The timestamp is converted first but shown only when it is non-zero, so an unset
            // value leaves the label blank instead of showing a converted zero.
            DateTime dtTempPurchaseDate = clsCommon.main.UnixTimeStampToDateTime(clsGlobal.clsGlobal.g_Link_PurchaseDate);
            if (clsGlobal.clsGlobal.g_Link_PurchaseDate != 0)
            {
                this.lblPurchaseDate.Text = dtTempPurchaseDate.ToShortDateString();
            }
            else
            {
                this.lblPurchaseDate.Text = "";
            }

            DateTime dtTempLinkDate = clsCommon.main.UnixTimeStampToDateTime(clsGlobal.clsGlobal.g_Link_LinkDate);
            if (clsGlobal.clsGlobal.g_Link_LinkDate != 0)
            {
                this.lblLinkDate.Text = dtTempLinkDate.ToShortDateString();
            }
            else
            {
                this.lblLinkDate.Text = "";
            }

            // An unlimited license shows the unlimited text as the period. Otherwise the year
            // count goes before the year word: g_Link_YearCount 2 gives "2 " followed by msg_year,
            // and 0 gives a blank label.
            if (clsGlobal.clsGlobal.g_IsUnlimitedLicense == true)
            {
                this.lblPurchaseCount.Text = clsLang.clsLang.msg_unlimited_license;
            }
            else
            {
                if (clsGlobal.clsGlobal.g_Link_YearCount != 0)
                {
                    this.lblPurchaseCount.Text = clsGlobal.clsGlobal.g_Link_YearCount.ToString() + " " + clsLang.clsLang.msg_year;
                }
                else
                {
                    this.lblPurchaseCount.Text = "";
                }
            }
        }

        private void frmLicenseResult_Load(object sender, EventArgs e)
        {

            // Load fires once, just before the form is first shown, so this closes the wait form
            // started in the constructor.
            Frm_WaitForm.Dispose();

            // Focus goes to the key box with the caret at the start and nothing selected, so
            // typing fills the mask from its first position.
            this.txtLicenseKey.Focus();
            this.txtLicenseKey.SelectionLength = 0;
            this.txtLicenseKey.SelectionStart = 0;
        }

        private void frmLicenseResult_Shown(object sender, EventArgs e)
        {
            // Runs after Load. For an unlimited license the register, usage, key entry and
            // forgotten-key controls are disabled, and Cancel is left to close the dialog.
            if (clsGlobal.clsGlobal.g_IsUnlimitedLicense == true)
            {
                this.cmdOK.Enabled = false;
                this.cmdCheckRemainder.Enabled = false;
                this.txtLicenseKey.Enabled = false;
                this.linkGetLicenseKey.Enabled = false;
            }
        }

        // Serial No 등록
        private void SetLinkSerialNo()
        {
            // Checks the typed key, confirms a replacement if a key is already linked, sends the
            // key with the serial number to clsRegister.clsRegister.SetLinkLicenseKey and reports
            // the result.
            string sMsg = "";
            // IptLicenseKey, not IptVal, is the value compared with the linked key and sent for
            // registration.
            string IptLicenseKey = this.txtLicenseKey.Text.ToUpper();
            // Text 변환이 잘 안되는 경우가 생김.(MastBox 영역에서 Text에 출력되는 문자가 한글자 Remove되어 있음.)
            // 그래서 Value로 비교. value로 비교하면 - 는 Value property에서 제외 됨.
            string IptVal = this.txtLicenseKey.Value.ToString().ToUpper(); 
        
            // The length check uses the unmasked value with the dash dropped. "ABCDE-12345" gives
            // ABCDE12345 (10 characters) and passes; a partly filled "ABC__-_____" gives ABC (3)
            // and stops here with a warning.
            if (IptVal.Length != 10)
            {
                sMsg = clsLang.clsLang.msg_register_input_licensekey;
                clsCommon.main.ShowMyMessageBox(this, sMsg, MessageBoxButtons.OK, clsCommon.main.MessageType.Warning, "");
                return;
            }

            // 등록된 License 정보가 있는 경우
            if (clsGlobal.clsGlobal.g_Link_LicenseKey != "")
            {
                // 동일한 License Key 입력 중.
                if (clsGlobal.clsGlobal.g_Link_LicenseKey.Equals(IptLicenseKey, StringComparison.InvariantCultureIgnoreCase))
                {
                    sMsg = string.Format(clsLang.clsLang.msg_license_same_key, clsGlobal.clsGlobal.g_Link_LicenseKey);
                    clsCommon.main.ShowMyMessageBox(this, sMsg, MessageBoxButtons.OK, clsCommon.main.MessageType.Warning, "");
                    return;
                }

                sMsg = string.Format(clsLang.clsLang.msg_license_same_key, clsGlobal.clsGlobal.g_Link_LicenseKey);
                sMsg += "\n\n" + string.Format(clsLang.clsLang.msg_license_reregister, IptLicenseKey);
                DialogResult dr = clsCommon.main.ShowMyMessageBox(this, sMsg, MessageBoxButtons.YesNo, clsCommon.main.MessageType.Warning, "");
                if (dr != DialogResult.Yes)
                {
                    return;
                }
            }

            // Each result writes a log entry and shows a message; only Success changes the form
            // state or DialogResult.
            switch (clsRegister.clsRegister.SetLinkLicenseKey(clsGlobal.clsGlobal.g_SerialNo, IptLicenseKey))
            {
                case clsRegister.clsRegister.LicenseType.Error_Network:
                    clsLog.main.WriteLogFile("License Check . Error_NetWork", clsLog.main.LogType.Error);
                    sMsg = clsLang.clsLang.msg_register_network_fail;
                    clsCommon.main.ShowMyMessageBox(this, sMsg, MessageBoxButtons.OK, clsCommon.main.MessageType.Error, "");
                    break;
                case clsRegister.clsRegister.LicenseType.Error_DB:
                    clsLog.main.WriteLogFile("License Check . Error_DB", clsLog.main.LogType.Error);
                    sMsg = clsLang.clsLang.msg_register_internal_error;
                    clsCommon.main.ShowMyMessageBox(this, sMsg, MessageBoxButtons.OK, clsCommon.main.MessageType.Error, "");
                    break;
                case clsRegister.clsRegister.LicenseType.Error_WrongSerialNo:
                    clsLog.main.WriteLogFile("License Check . Error_WrongSerialNo", clsLog.main.LogType.Error);
                    sMsg = clsLang.clsLang.msg_register_wrong_serialno;
                    clsCommon.main.ShowMyMessageBox(this, sMsg, MessageBoxButtons.OK, clsCommon.main.MessageType.Error, "");
                    break;
                case clsRegister.clsRegister.LicenseType.Error_WrongLicenseKey:
                    clsLog.main.WriteLogFile("License Check . Error_WrongLicenseKey", clsLog.main.LogType.Error);
                    sMsg = clsLang.clsLang.msg_register_wrong_licensekey;
                    clsCommon.main.ShowMyMessageBox(this, sMsg, MessageBoxButtons.OK, clsCommon.main.MessageType.Error, "");
                    break;
                case clsRegister.clsRegister.LicenseType.Success:
                    // 성공
                    WriteLicenseData();
                    clsLog.main.WriteLogFile("License Check . Success", clsLog.main.LogType.Error);
                    sMsg = string.Format(clsLang.clsLang.msg_register_success_licensekey, clsGlobal.clsGlobal.g_SerialNo);
                    clsCommon.main.ShowMyMessageBox(this, sMsg, MessageBoxButtons.OK, clsCommon.main.MessageType.Notify, "");
                    // DialogResult becomes OK and Register is disabled, so Enter no longer
                    // re-registers because the KeyDown handler checks Enabled; Cancel is
                    // relabelled as close.
                    this.DialogResult = DialogResult.OK;
                    this.cmdOK.Enabled = false;
                    this.cmdCancel.Text = clsLang.clsLang.msg_close;
                    // 무제한 라이선스인 경우
                    if (clsGlobal.clsGlobal.g_IsUnlimitedLicense == true)
                    {
                        // Applies the same unlimited-license lockout as the Shown handler to the
                        // key box and link; Register was already disabled just above.
                        this.txtLicenseKey.Enabled = false;
                        this.linkGetLicenseKey.Enabled = false;
                    }
                    break;
                case clsRegister.clsRegister.LicenseType.AlreadyUsed:
                    // 다른 PC에서 SerialNo 잘못 사용
                    clsLog.main.WriteLogFile("License Check . AlreadyUsed", clsLog.main.LogType.Error);
                    // The message depends on whether g_Link_SerialNo equals this machine's
                    // g_SerialNo. If they match, the already-registered-here text is shown;
                    // otherwise that other serial is formatted into the message.
                    if (clsGlobal.clsGlobal.g_Link_SerialNo == clsGlobal.clsGlobal.g_SerialNo)
                    {
                        sMsg = clsLang.clsLang.msg_register_already_same_used_licensekey;
                    }
                    else
                    {
                        sMsg = string.Format(clsLang.clsLang.msg_register_already_used_licensekey, clsGlobal.clsGlobal.g_Link_SerialNo);
                    }
                    clsCommon.main.ShowMyMessageBox(this, sMsg, MessageBoxButtons.OK, clsCommon.main.MessageType.Error, "");
                    break;
                case clsRegister.clsRegister.LicenseType.AllCountUsed:
                    // 모든 구매수량 사용함
                    clsLog.main.WriteLogFile("License Check . all purchased count used...", clsLog.main.LogType.Error);
                    sMsg = clsLang.clsLang.msg_license_used_all;
                    clsCommon.main.ShowMyMessageBox(this, sMsg, MessageBoxButtons.OK, clsCommon.main.MessageType.Error, "");
                    break;
                case clsRegister.clsRegister.LicenseType.Expired:
                    // 만료됨
                    clsLog.main.WriteLogFile("License Check . Expired...", clsLog.main.LogType.Error);
                    sMsg = clsLang.clsLang.msg_register_expired;
                    clsCommon.main.ShowMyMessageBox(this, sMsg, MessageBoxButtons.OK, clsCommon.main.MessageType.Error, "");
                    break;
                // Any result not listed above falls back to the internal error message.
                default:
                    // Unknown Error
                    clsLog.main.WriteLogFile("License Check . Dont know", clsLog.main.LogType.Error);
                    sMsg = clsLang.clsLang.msg_register_internal_error;
                    clsCommon.main.ShowMyMessageBox(this, sMsg, MessageBoxButtons.OK, clsCommon.main.MessageType.Error, "");
                    break;
            }
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // This local wait form is separate from the field. DoEvents processes pending messages
            // so the wait form can paint before the registration work runs on the UI thread.
            WaitForms.WaitForm Frm_WaitForm = new WaitForms.WaitForm();
            Frm_WaitForm.Show(this, null);
            this.Activate();
            Application.DoEvents();

            // License Key 등록
            SetLinkSerialNo();

            // Disposed after SetLinkSerialNo returns on every path, including validation failures
            // and declined confirmations.
            Frm_WaitForm.Dispose();
        }
        private void cmdCheckRemainder_Click(object sender, EventArgs e)
        {
            string sMsg = "";
            string IptLicenseKey = this.txtLicenseKey.Text.ToUpper();              // Text 변환이 잘 안되는 경우가 생김.(MastBox 영역에서 Text에 출력되는 문자가 한글자 Remove되어 있음.)
            // Same ten-character check as SetLinkSerialNo. The button is hidden by InitializeStep,
            // so this handler cannot be reached from the default layout.
            string IptVal = this.txtLicenseKey.Value.ToString().ToUpper();

            if (IptVal.Length != 10)
            {
                sMsg = clsLang.clsLang.msg_register_input_licensekey;
                clsCommon.main.ShowMyMessageBox(this, sMsg, MessageBoxButtons.OK, clsCommon.main.MessageType.Warning, "");
                return;
            }

            clsRegister.clsRegister.CheckLicenseAvailable(IptLicenseKey);
        }

        private void frmLicenseResult_KeyDown(object sender, KeyEventArgs e)
        {
            // The form sees keys before its controls because KeyPreview is set in the designer.
            // Each shortcut runs only when its button is both enabled and visible, so Escape and
            // Enter follow the same lockouts as the buttons.
            if (e.KeyCode == Keys.Escape && this.cmdCancel.Enabled == true && this.cmdCancel.Visible == true)
            {
                this.cmdCancel_Click(sender, null);
            }
            if (e.KeyCode == Keys.Return && this.cmdOK.Enabled == true && this.cmdOK.Visible == true)
            {
                this.cmdOK_Click(sender, null);
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // Close keeps whatever DialogResult is set: Cancel by default, OK after a successful
            // registration.
            this.Close();
        }

        private void linkGetLicenseKey_Click(object sender, EventArgs e)
        {
            // Wait Form Display
            WaitForms.WaitForm Frm_WaitForm = new WaitForms.WaitForm();
            Frm_WaitForm.Show(this, null);
            this.Activate();

            // Enabled states are saved before everything is disabled, so the request cannot be
            // started twice and the earlier states, such as the unlimited lockout, come back
            // afterwards.
            bool bActiveLicesenKey = this.txtLicenseKey.Enabled;
            bool bActiveOK = this.cmdOK.Enabled;
            bool bActiveCheckrest = this.cmdCheckRemainder.Enabled;
            bool bActiveCancel = this.cmdCancel.Enabled;

            this.linkGetLicenseKey.Enabled = false;
            this.txtLicenseKey.Enabled = false;
            this.cmdOK.Enabled = false;
            this.cmdCheckRemainder.Enabled = false;
            this.cmdCancel.Enabled = false;

            Application.DoEvents();

            // The link is recoloured before the request and keeps that colour afterwards.
            this.linkGetLicenseKey.ForeColor = Color.FromArgb(128, 96, 204);
            // Both outcomes restore the saved states and re-enable the link itself, whatever state
            // the link had before.
            if (clsRegister.clsRegister.GetLicenseKey(this) == true)
            {
                this.linkGetLicenseKey.Enabled = true;
                this.txtLicenseKey.Enabled = bActiveLicesenKey;
                this.cmdOK.Enabled = bActiveOK;
                this.cmdCheckRemainder.Enabled = bActiveCheckrest;
                this.cmdCancel.Enabled = bActiveCancel;
            }
            else
            {
                this.linkGetLicenseKey.Enabled = true;
                this.txtLicenseKey.Enabled = bActiveLicesenKey;
                this.cmdOK.Enabled = bActiveOK;
                this.cmdCheckRemainder.Enabled = bActiveCheckrest;
                this.cmdCancel.Enabled = bActiveCancel;
            }

            // Wait Form Close
            Frm_WaitForm.Dispose();
        }
    }
}
