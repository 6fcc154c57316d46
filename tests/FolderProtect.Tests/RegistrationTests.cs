/*
 * Tests registration and the register-check dialog against the shared server fixture, which
 * refuses every serial and key. The constructor resets the globals and deletes the registry serial
 * of the current product type, so no test sees a serial left over from another. Each test scripts
 * the registration forms through Ui, runs either CheckRegisterProduct or a dialog directly, and
 * checks the messages, the stored state or the dialog result.
 */
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using G = clsGlobal.clsGlobal;
using L = clsLang.clsLang;
using REG = clsRegister.clsRegister;

namespace FolderProtect.Tests
{
    /// <summary>Registration and the register-check dialog against the licence server stand-in, which always refuses.</summary>
    [Collection("Server")]
    public class RegistrationTests
    {
        private const string SerialNo = "ABCDE-12345-FGHIJ-67890";

        public RegistrationTests()
        {
            TestEnv.Init();
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\PartWinClass", true))
            {
                if (key != null) key.DeleteValue("Data" + G.g_ProductType, false);
            }
        }

        /// <summary>
        /// Clearing the product info and then writing only a non-empty serial gives either an
        /// unregistered store or one holding just this serial.
        /// </summary>
        private static void StoreSerial(string szSerialNo)
        {
            clsSQLite.clsSQLite.SetRegisterProdInfo("");
            G.g_SerialNo = szSerialNo;
            if (szSerialNo != "") REG.UpdateProdInfo();
        }

        [Fact]
        public void FirstRegistrationRefusesATypedSerialAndStoresNothing()
        {
            StoreSerial("");
            // "ABCDE-123" is incomplete and only prompts for a serial. The full serial is refused
            // by the server. Cancel then ends the registration with false.
            Ui ui = new Ui()
                .On("frmRegisterInitial", f => { Ui.Type(f, "txtSerialNo", "ABCDE-123"); Ui.Click(f, "cmdOK"); })
                .Message()
                .On("frmRegisterInitial", f => { Ui.Type(f, "txtSerialNo", SerialNo); Ui.Click(f, "cmdOK"); })
                .Message()
                .On("frmRegisterInitial", f => Ui.Click(f, "cmdCancel"));

            Assert.False(ui.Run(() => REG.CheckRegisterProduct()));

            Assert.Equal(new[] { L.msg_register_input_serialno, L.msg_register_wrong_serialno }, ui.Messages);
            string szStored = "x";
            REG.GetSerialNoToRegistry(G.g_ProductType, ref szStored);
            Assert.Equal("", szStored);
            Assert.Equal("", G.g_SerialNo);
            int dwStatus = 0;
            clsSQLite.clsSQLite.GetStatusCode(ref dwStatus);
            // After the refused attempt, the test expects status code 1 with nothing stored in
            // either the registry or the globals.
            Assert.Equal(1, dwStatus);
        }

        [Fact]
        public void ReActivationWithKeyAndMailIsRefused()
        {
            bool bKeyShown = false;
            Ui ui = new Ui()
                .On("frmRegisterInitial", f =>
                {
                    // In "NeedActivation" mode the re-activation key box must be visible.
                    bKeyShown = Ui.Find(f, "txtReActivateKey").Visible;
                    Ui.Type(f, "txtSerialNo", SerialNo);
                    Ui.Type(f, "txtReActivateKey", "REACT-1234");
                    ((CheckBox)Ui.Find(f, "chkSendEMail")).Checked = true;
                    Ui.Click(f, "cmdOK");
                })
                .Message()
                .On("frmRegisterInitial", f => Ui.Click(f, "cmdCancel"));

            Assert.Equal(DialogResult.Cancel, ui.Run(() => new frmRegisterInitial("NeedActivation", "").ShowDialog()));
            Assert.True(bKeyShown);
            Assert.Equal(new[] { L.msg_register_wrong_serialno }, ui.Messages);
        }

        [Fact]
        public void FailedCheckOffersReRegistrationInActivationMode()
        {
            // With a serial stored, CheckRegisterProduct checks it with the server. The refusal
            // opens frmRegisterCheck showing the reason, and re-registering opens
            // frmRegisterInitial in activation mode.
            StoreSerial(SerialNo);
            string szReason = "";
            bool bKeyShown = false;
            Ui ui = new Ui()
                .On("frmRegisterCheck", f => { szReason = Ui.Find(f, "lblMessage").Text; Ui.Click(f, "cmdReRegister"); })
                .On("frmRegisterInitial", f => { bKeyShown = Ui.Find(f, "txtReActivateKey").Visible; Ui.Click(f, "cmdCancel"); });

            Assert.False(ui.Run(() => REG.CheckRegisterProduct()));
            Assert.Contains(L.msg_register_wrong_serialno, szReason);
            Assert.True(bKeyShown);
        }

        [Fact]
        public void RegisterCheckLicenseChoiceOpensTheLicenseDialogAndQuitEnds()
        {
            Ui ui = new Ui()
                .On("frmRegisterCheck", f => Ui.Click(f, "cmdRegisterLicense"))
                .On("frmLicenseResult", f => Ui.Click(f, "cmdCancel"))
                .On("frmRegisterCheck", f => Ui.Click(f, "cmdQuit"));

            DialogResult result = ui.Run(() => new frmRegisterCheck(REG.RegisterType.Expired).ShowDialog());
            // The quit result must equal DialogResult.Cancel, so RC_QuitApplication shares that
            // value.
            Assert.Equal((DialogResult)REG.RegisterCheck.RC_QuitApplication, result);
            Assert.Equal(DialogResult.Cancel, result);
        }
    }
}
