/*
 * Tests that drive the licence dialog, the password dialogs and the licence calls through scripted
 * Ui steps while the shared server fixture answers. The constructor resets the global state
 * through TestEnv.Init and then fills the static licence globals with a known genuine licence.
 * Each test queues its form actions and message-box answers on a Ui, runs the call, and then
 * checks the collected messages and the globals the call left behind.
 */
using System.Windows.Forms;
using Xunit;
using G = clsGlobal.clsGlobal;
using L = clsLang.clsLang;
using REG = clsRegister.clsRegister;

namespace FolderProtect.Tests
{
    /// <summary>The licence dialog, the password dialogs and the licence calls, against the always refusing licence server.</summary>
    [Collection("Server")]
    public class LicenseTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts from this licence state
        /// even though the globals are static and shared.
        /// </summary>
        public LicenseTests()
        {
            TestEnv.Init();
            G.g_SerialNo = "ABCDE-12345-FGHIJ-67890";
            G.g_EMail = "someone@example.com";
            G.g_IsGenuine = true;
            G.g_IsExpired = false;
            G.g_IsUnlimitedLicense = false;
            G.g_ExpireRemainDay = 100;
            G.g_Link_LicenseKey = "AAAAA-BBBBB";
            G.g_Link_YearCount = 2;
            G.g_Link_PurchaseDate = 0;
        }

        [Fact]
        public void LicenseDialogShowsTheDataAndIsRefusedByTheServer()
        {
            // Captured on the first opening only, because later steps replace this action with
            // others.
            string szShown = "";
            Ui ui = new Ui()
                .On("frmLicenseResult", f =>
                {
                    // The year field is expected to read "2 " plus the year word, from
                    // g_Link_YearCount = 2. The purchase date is expected empty, because
                    // g_Link_PurchaseDate is 0.
                    szShown = Ui.Find(f, "txtSerialNo").Text + "|" + Ui.Find(f, "txtLatestLicenseKey").Text + "|" +
                              Ui.Find(f, "lblPurchaseCount").Text + "|" + Ui.Find(f, "lblProductType").Text + "|" + Ui.Find(f, "lblPurchaseDate").Text;
                    // Script trace: "CCCCC" is too short, so the dialog asks for the key.
                    // "AAAAABBBBB" equals the current key. "CCCCCDDDDD" asks to replace the key,
                    // and the first prompt is answered No. A second OK asks again and gets Yes,
                    // and then the server refuses the key. The link reports the key as unknown for
                    // the masked mail. The remainder check is refused as well.
                    Ui.Type(f, "txtLicenseKey", "CCCCC");
                    Ui.Click(f, "cmdOK");
                })
                .Message()
                .On("frmLicenseResult", f => { Ui.Type(f, "txtLicenseKey", "AAAAABBBBB"); Ui.Click(f, "cmdOK"); })
                .Message()
                .On("frmLicenseResult", f => { Ui.Type(f, "txtLicenseKey", "CCCCCDDDDD"); Ui.Click(f, "cmdOK"); })
                .Message("No")
                .On("frmLicenseResult", f => Ui.Click(f, "cmdOK"))
                .Message("Yes")
                .Message()
                .On("frmLicenseResult", f => Ui.Click(f, "linkGetLicenseKey"))
                .Message()
                .On("frmLicenseResult", f => Ui.Click(f, "cmdCheckRemainder"))
                .Message()
                .On("frmLicenseResult", f => Ui.Click(f, "cmdCancel"));

            Assert.Equal(DialogResult.Cancel, ui.Run(() => new frmLicenseResult(true).ShowDialog()));

            Assert.Equal("ABCDE-12345-FGHIJ-67890|AAAAA-BBBBB|2 " + L.msg_year + "|" + L.msg_product_type_genuine + "|", szShown);
            // The typed ten characters are expected back in dashed form, CCCCC-DDDDD, inside both
            // replace prompts.
            string szReplace = string.Format(L.msg_license_same_key, "AAAAA-BBBBB") + "\n\n" + string.Format(L.msg_license_reregister, "CCCCC-DDDDD");
            Assert.Equal(new[] {
                L.msg_register_input_licensekey,
                string.Format(L.msg_license_same_key, "AAAAA-BBBBB"),
                szReplace,
                szReplace,
                L.msg_register_wrong_licensekey,
                string.Format(L.msg_licensekey_not_exist, "so*****@example.com"),
                L.msg_register_wrong_licensekey }, ui.Messages);
            // A refused re-registration must leave the old key in the globals.
            Assert.Equal("AAAAA-BBBBB", G.g_Link_LicenseKey);
        }

        [Fact]
        public void NewPasswordMustBeConfirmedAndIsStoredWithItsServerFlag()
        {
            // With an empty stored password, CheckPassword is expected to open frmPassword to set
            // a new one.
            clsSQLite.clsSQLite.SetRegisterPassword("", true);
            Ui ui = new Ui()
                .On("frmPassword", f => { Ui.Type(f, "txtPassword", "pw1"); Ui.Type(f, "txtPasswordConfirm", "pw2"); Ui.Click(f, "cmdOK"); })
                .Message()
                .On("frmPassword", f =>
                {
                    Ui.Type(f, "txtPasswordConfirm", "pw1");
                    ((CheckBox)Ui.Find(f, "chkSaveToServer")).Checked = false;
                    Ui.Click(f, "cmdOK");
                });

            // The test expects this outcome: the call succeeds, the user becomes master, pw1 is
            // stored, and the unchecked box stores the server flag as false.
            Assert.True(ui.Run(() => REG.CheckPassword()));
            Assert.Equal(new[] { L.msg_password_mismatch }, ui.Messages);
            Assert.True(G.g_IsMaster);
            string szPwd = "";
            clsSQLite.clsSQLite.GetPassword(ref szPwd);
            Assert.Equal("pw1", szPwd);
            Assert.False(G.g_IsSavePasswordToServer);
        }

        [Fact]
        public void LogonTakesTheRightPasswordAsMasterAndCancelAsGuest()
        {
            clsSQLite.clsSQLite.SetRegisterPassword("secret", true);
            Ui ui = new Ui()
                .On("frmLogon", f => { Ui.Type(f, "txtPassword", "wrong"); Ui.Click(f, "cmdOK"); })
                .Message()
                .On("frmLogon", f => Ui.Click(f, "linkGetPassword"))
                .Message()
                .On("frmLogon", f => { Ui.Type(f, "txtPassword", "secret"); Ui.Click(f, "cmdOK"); });
            Assert.True(ui.Run(() => REG.CheckPassword()));
            Assert.True(G.g_IsMaster);
            Assert.Equal(new[] { L.msg_password_wrong, L.msg_password_not_register_serialno }, ui.Messages);

            // Cancel still makes CheckPassword return true, but the user is a guest, not master.
            Assert.True(new Ui().On("frmLogon", f => Ui.Click(f, "cmdCancel")).Run(() => REG.CheckPassword()));
            Assert.False(G.g_IsMaster);
        }

        [Fact]
        public void LicenseRefreshRetryAndPolicyInfoAreRefusedAndChangeNothing()
        {
            // A refused licence refresh keeps the preset genuine state and the 100 remaining days.
            REG.GetLicense();
            Assert.True(G.g_IsGenuine);
            Assert.Equal(100, G.g_ExpireRemainDay);

            // The flag is cleared first, so the true result below shows that the retry call sets
            // it even though the server refuses. The link key is expected to stay unchanged.
            G.g_IsCheckedRegister = false;
            REG.RetryCheckedRegisterUntilSuccess();
            Assert.True(G.g_IsCheckedRegister);
            Assert.Equal("AAAAA-BBBBB", G.g_Link_LicenseKey);

            Assert.False(REG.SetServerPolicyInfo(null, "policy.dat", "100"));
            // Both ref outputs start as "x", so the checks below prove that a refused get
            // overwrites them with "".
            string szFile = "x", szTime = "x";
            Assert.False(REG.GetServerPolicyInfo(null, ref szFile, ref szTime));
            Assert.Equal("", szFile);
            Assert.Equal("", szTime);
        }
    }
}
