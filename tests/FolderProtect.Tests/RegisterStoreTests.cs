/*
 * Tests the registration data kept in the local store and the serial kept in the registry, each by
 * writing through clsSQLite or clsRegister, clearing or changing the globals, and reading the data
 * back. One test checks that the status code, the random PC key and the password share the store
 * without overwriting each other. One checks that the product data is stored encrypted and
 * restores every global field. The last checks that the registry serial is encrypted and is only
 * read back when whole, then deletes its value.
 */
using Microsoft.Win32;
using Xunit;

namespace FolderProtect.Tests
{
    /// <summary>The registration data kept in tb_environ and the serial kept in the registry.</summary>
    public class RegisterStoreTests
    {
        public RegisterStoreTests() { TestEnv.Init(); }

        [Fact]
        public void StatusRandomKeyAndPasswordAreStoredInOneRow()
        {
            int dwStatus = -1;
            // The status code is written first and checked again at the end, after the key and
            // password writes to the same store.
            clsSQLite.clsSQLite.SetRegisterStstus(3);
            clsSQLite.clsSQLite.GetStatusCode(ref dwStatus);
            Assert.Equal(3, dwStatus);

            // The new key must be 20 letters or digits. Clearing the global and calling
            // GetPCRandomKey must bring back exactly the stored value.
            clsRegister.clsRegister.SetPCRandomKey();
            string szStored = clsGlobal.clsGlobal.g_PCRandomKey;
            Assert.Matches("^[A-Za-z0-9]{20}$", szStored);
            clsGlobal.clsGlobal.g_PCRandomKey = "";
            clsRegister.clsRegister.GetPCRandomKey();
            Assert.Equal(szStored, clsGlobal.clsGlobal.g_PCRandomKey);

            string szPwd = "";
            clsSQLite.clsSQLite.SetRegisterPassword("secret", false);
            // The flag is set to true on purpose, so reading a password saved with false must
            // overwrite it.
            clsGlobal.clsGlobal.g_IsSavePasswordToServer = true;
            clsSQLite.clsSQLite.GetPassword(ref szPwd);
            Assert.Equal("secret", szPwd);
            Assert.False(clsGlobal.clsGlobal.g_IsSavePasswordToServer);

            clsSQLite.clsSQLite.SetRegisterPassword("other", true);
            clsSQLite.clsSQLite.GetPassword(ref szPwd);
            Assert.Equal("other", szPwd);
            Assert.True(clsGlobal.clsGlobal.g_IsSavePasswordToServer);

            // A status that is still 3 shows that the random key and password writes kept the
            // other fields of the row.
            clsSQLite.clsSQLite.GetStatusCode(ref dwStatus);
            Assert.Equal(3, dwStatus);
        }

        [Fact]
        public void ProdInfoIsStoredEncryptedAndReadBack()
        {
            clsGlobal.clsGlobal.g_SerialNo = "ABCDE-FGHIJ-KLMNO-PQRST";
            clsGlobal.clsGlobal.g_IsGenuine = true;
            clsGlobal.clsGlobal.g_IsExpired = false;
            clsGlobal.clsGlobal.g_UnixExpireDate = 1893456000;
            clsGlobal.clsGlobal.g_ExpireRemainDay = 400;
            clsGlobal.clsGlobal.g_EMail = "user@example.com";
            clsGlobal.clsGlobal.g_Link_LicenseKey = "LKEY1-LKEY2";
            clsGlobal.clsGlobal.g_Link_YearCount = 2;
            // UpdateProdInfo stores the globals set above. The stored text must not contain the
            // serial in plain form.
            clsRegister.clsRegister.UpdateProdInfo();

            string szStored = "";
            clsSQLite.clsSQLite.GetProdInfo(ref szStored);
            Assert.DoesNotContain("ABCDE", szStored);

            // Several fields are cleared, so the read below must restore all eight checked values
            // from the store.
            clsGlobal.clsGlobal.g_SerialNo = "";
            clsGlobal.clsGlobal.g_IsGenuine = false;
            clsGlobal.clsGlobal.g_Link_LicenseKey = "";
            clsGlobal.clsGlobal.g_Link_YearCount = 0;
            clsRegister.clsRegister.GetProdInformationFromRegistry();

            Assert.Equal("ABCDE-FGHIJ-KLMNO-PQRST", clsGlobal.clsGlobal.g_SerialNo);
            Assert.True(clsGlobal.clsGlobal.g_IsGenuine);
            Assert.False(clsGlobal.clsGlobal.g_IsExpired);
            Assert.Equal(1893456000, clsGlobal.clsGlobal.g_UnixExpireDate);
            Assert.Equal(400, clsGlobal.clsGlobal.g_ExpireRemainDay);
            Assert.Equal("user@example.com", clsGlobal.clsGlobal.g_EMail);
            Assert.Equal("LKEY1-LKEY2", clsGlobal.clsGlobal.g_Link_LicenseKey);
            Assert.Equal(2, clsGlobal.clsGlobal.g_Link_YearCount);

            // an empty store gives the initial, expired state
            clsSQLite.clsSQLite.SetRegisterProdInfo("");
            // Reading an empty store must reset the serial and the link key to "" and mark the
            // licence as expired.
            clsRegister.clsRegister.GetProdInformationFromRegistry();
            Assert.Equal("", clsGlobal.clsGlobal.g_SerialNo);
            Assert.True(clsGlobal.clsGlobal.g_IsExpired);
            Assert.Equal("", clsGlobal.clsGlobal.g_Link_LicenseKey);
        }

        [Fact]
        public void SerialIsKeptEncryptedInTheRegistryAndOnlyWhenWhole()
        {
            // Product class 9901 maps to the value name "Data9901" under
            // HKLM\SOFTWARE\PartWinClass.
            const int dwProdClass = 9901;
            string szSerialNo = "x";
            try
            {
                clsRegister.clsRegister.SetSerialNoToRegistry(dwProdClass, "ABCDE-FGHIJ-KLMNO-PQRST");
                object pData = null;
                Assert.True(comRegistry.main.MyRegistryGetValue(RegistryHive.LocalMachine, "SOFTWARE\\PartWinClass", "Data9901", ref pData, RegistryValueKind.String));
                // The registry must hold an encoded form, not the plain serial.
                Assert.NotEqual("ABCDE-FGHIJ-KLMNO-PQRST", pData);

                clsRegister.clsRegister.GetSerialNoToRegistry(dwProdClass, ref szSerialNo);
                Assert.Equal("ABCDE-FGHIJ-KLMNO-PQRST", szSerialNo);

                // A two-group serial is written. Reading it back must give "", whether it was
                // refused on write or on read.
                clsRegister.clsRegister.SetSerialNoToRegistry(dwProdClass, "ABCDE-FGHIJ");
                clsRegister.clsRegister.GetSerialNoToRegistry(dwProdClass, ref szSerialNo);
                Assert.Equal("", szSerialNo);
            }
            finally
            {
                // The value is always removed, even after a failed assert. The false argument
                // makes DeleteValue skip the value quietly when it is already missing.
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\PartWinClass", true))
                {
                    if (key != null) key.DeleteValue("Data9901", false);
                }
            }

            // With the value gone, the read must overwrite "x" with "".
            szSerialNo = "x";
            clsRegister.clsRegister.GetSerialNoToRegistry(dwProdClass, ref szSerialNo);
            Assert.Equal("", szSerialNo);
        }
    }
}
