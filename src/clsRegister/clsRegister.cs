/*
 * Runs product registration and licensing. It builds a hardware identity from the startup volume
 * and a stored random key, loads an encrypted product-info record through clsSQLite into
 * clsGlobal, and checks it against a web service. Each server call sends a key=value&… string,
 * parses a JSON reply and maps its ErrorCode to an enum, a bool or a message box. Successful
 * replies overwrite clsGlobal fields, and UpdateProdInfo re-encrypts them to storage only when the
 * text changed. The hardware and random keys must already be in clsGlobal before any site check,
 * because the request embeds them.
 */
using System;
using System.Linq;
using System.Text;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using Telerik.WinControls.UI;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;
using Telerik.WinControls;
using System.ComponentModel;
using System.Globalization;
using Newtonsoft.Json.Linq;

namespace clsRegister
{
    /// <summary>
    /// Stateless apart from one retry counter: every member is static, and all license state is
    /// read from and written to clsGlobal, so the call order between methods is what keeps that
    /// state consistent.
    /// </summary>
    public class clsRegister
    {
        public enum RegisterCheck
        {
            RC_Continue = -1,
            RC_QuitApplication = 2,
            RC_ReRegister = 3,
            Normal = 7
        }

        /// <summary>
        /// Results of GetProdInformationFromSite. The server's ErrorCode values are remapped rather
        /// than cast: server -1 becomes Error_DB (2), 1 becomes Error_WrongSerialNo (3), 2 becomes
        /// Error_DuplicateSerialNo (4) and 3 becomes Error_WrongReActivateKey (5), so a direct cast
        /// between the two number sets would give the wrong member.
        /// </summary>
        public enum RegisterType
        {
            Error_Network = -1,
            Error_DB = 2,
            Error_WrongSerialNo = 3,
            Error_DuplicateSerialNo = 4,
            Error_WrongReActivateKey = 5,
            Expired = 6,
            Normal = 7
        }

        /// <summary>
        /// Results of SetLinkLicenseKey, again remapped from the server's ErrorCode: 0 gives
        /// Success, -1 Error_DB, 1 Error_WrongSerialNo, 2 Error_WrongLicenseKey, 3 AlreadyUsed, 4
        /// AllCountUsed, 5 Expired, and any other code Error_NotDefined.
        /// </summary>
        public enum LicenseType
        {
            Error_Network = -1,
            Error_DB = 2,
            Error_WrongSerialNo = 3,
            Error_WrongLicenseKey = 4,
            Error_NotDefined = 5,
            Success = 6,
            AlreadyUsed = 7,
            AllCountUsed = 8,
            Expired = 9
        }


        /// <summary>
        /// Counts calls to RetryCheckedRegisterUntilSuccess that got past the already-checked test,
        /// for the whole process lifetime; it is only written into log lines and never reset.
        /// </summary>
        private static long dwCntOfRegisterRetry = 0;

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern bool GetVolumeInformation(string Volume, StringBuilder VolumeName, uint VolumeNameSize, out uint SerialNumber, out uint SerialNumberLength, out uint flags, StringBuilder fs, uint fs_size);

        /// <summary>
        /// Produces a 15-character machine identifier from the volume that holds the executable. It
        /// always returns exactly 15 characters, which GetProdInformationFromSite relies on when it
        /// joins this value with the random key in the HW field.
        /// </summary>
        public static string GetPCUniqueKey()
        {
            string pcUniqueKey = "";
            // Takes the first three characters of the startup path as the drive root, e.g.
            // "C:\Program Files\App" gives "C:\", which is what the volume lookup is asked about.
            string dwdwCDriveLetter = Application.StartupPath.Substring(0, 3);

            // The buffer capacity, 1024, is passed as the size limit, so the lookup cannot write
            // past it; on failure the builder stays empty and the padding below still yields a
            // fixed-length key.
            StringBuilder sb = new StringBuilder(1024);
            clsCommon.main.GetVolumeNameForVolumeMountPoint(dwdwCDriveLetter, sb, (uint) sb.Capacity);
            pcUniqueKey = sb.ToString();

            // Removing the word Volume (case-insensitive) and the characters \ ? { } - leaves only
            // the identifier's hex digits when the buffer holds a volume GUID path of the form
            // \\?\Volume{…}\; uppercasing makes the key independent of how the letters were
            // returned.
            pcUniqueKey = clsCommon.main.MyReplace(pcUniqueKey, "Volume", "", System.StringComparison.CurrentCultureIgnoreCase);
            pcUniqueKey = pcUniqueKey.Replace("\\", "");
            pcUniqueKey = pcUniqueKey.Replace("?", "");
            pcUniqueKey = pcUniqueKey.Replace("{", "");
            pcUniqueKey = pcUniqueKey.Replace("}", "");
            pcUniqueKey = pcUniqueKey.Replace("-", "");
            pcUniqueKey = pcUniqueKey.ToUpper();
            // Forces the length to 15: a 32-digit GUID keeps its first 15 digits, while a shorter
            // result is padded with dashes, so an empty lookup result becomes fifteen dashes
            // rather than an empty string.
            if (pcUniqueKey.Length > 15)
            {
                pcUniqueKey = pcUniqueKey.Substring(0, 15);
            }
            else if (pcUniqueKey.Length < 15)
            {
                int dwLeftCnt = 15 - pcUniqueKey.Length;
                string sztemp = new string('-', dwLeftCnt);
                pcUniqueKey = pcUniqueKey + sztemp;
            }
            return pcUniqueKey;
        }

        /// <summary>
        /// Loads the stored random key into g_PCRandomKey; it leaves an empty string when none is
        /// stored, which CheckRegisterProduct treats as the signal to create one.
        /// </summary>
        public static void GetPCRandomKey()
        {
            string szRandomKey = "";
            clsSQLite.clsSQLite.GetRandomKey(ref szRandomKey);
            clsGlobal.clsGlobal.g_PCRandomKey = szRandomKey;
        }

        /// <summary>
        /// Generates a new 20-character key, stores it and mirrors it in g_PCRandomKey. Replacing
        /// an existing key changes the HW value the server sees for this machine, so it is only
        /// called when no key was found.
        /// </summary>
        public static void SetPCRandomKey()
        {
            string szRandomKey = clsComFile.main.RandomKeyString(20);
            clsSQLite.clsSQLite.SetRegisterRandomKey(szRandomKey);
            clsGlobal.clsGlobal.g_PCRandomKey = szRandomKey;
        }

        /// <summary>
        /// Despite its name, reads the stored product record through clsSQLite.GetProdInfo,
        /// decrypts it and copies its fields into clsGlobal; when nothing is stored it resets
        /// clsGlobal to an unregistered, expired state instead.
        /// </summary>
        public static void GetProdInformationFromRegistry()
        {
            // Decode from Registry
            string szEncodedString = "";
            bool bRet = clsSQLite.clsSQLite.GetProdInfo(ref szEncodedString);

            // Both the read's success flag and a non-empty value are required; a successful read
            // of an empty string is handled like a missing record.
            if (bRet && szEncodedString.Length > 0)
            {
                string szJSON = "";
                szJSON = clsCommon.main.DecryptString(szEncodedString);


                // The decrypted text is parsed directly, so text that does not decrypt to valid
                // JSON makes Parse throw, and nothing here catches it.
                var jsonResult = JObject.Parse(szJSON);
                // Every key is read through a null check, so a record written by a build that
                // lacked a key still loads, with "" or 0 as the default; MS2007-PDF and OpenOffice
                // are read but not copied anywhere.
                var serialNo = (null != jsonResult.SelectToken("SerialNo")) ? (string)jsonResult.SelectToken("SerialNo") : "";
                var isGenuine = (null != jsonResult.SelectToken("IsGenuine")) ? (int)jsonResult.SelectToken("IsGenuine") : 0;
                var isExpired = (null != jsonResult.SelectToken("IsExpired")) ? (int)jsonResult.SelectToken("IsExpired") : 0;
                var unixExpireDate = (null != jsonResult.SelectToken("UnixExpireDate")) ? (long)jsonResult.SelectToken("UnixExpireDate") : 0;
                var expireRemainDay = (null != jsonResult.SelectToken("ExpireRemainDay")) ? (int)jsonResult.SelectToken("ExpireRemainDay") : 0;
                var usbRemainCount = (null != jsonResult.SelectToken("USBRemainCount")) ? (int)jsonResult.SelectToken("USBRemainCount") : 0;
                var unlimitedLicense = (null != jsonResult.SelectToken("UnlimitedLicense")) ? (int)jsonResult.SelectToken("UnlimitedLicense") : 0;

                var eventPage = (null != jsonResult.SelectToken("EventPage")) ? (string)jsonResult.SelectToken("EventPage") : "";
                var payPage = (null != jsonResult.SelectToken("PayPage")) ? (string)jsonResult.SelectToken("PayPage") : "";
                var MS2007PDF = (null != jsonResult.SelectToken("MS2007-PDF")) ? (string)jsonResult.SelectToken("MS2007-PDF") : "";
                var OpenOffice = (null != jsonResult.SelectToken("OpenOffice")) ? (string)jsonResult.SelectToken("OpenOffice") : "";
                var eMail = (null != jsonResult.SelectToken("EMail")) ? (string)jsonResult.SelectToken("EMail") : "";

                var Link_LicenseKey = (null != jsonResult.SelectToken("Link_LicenseKey")) ? (string)jsonResult.SelectToken("Link_LicenseKey") : "";
                var Link_PurchaseDate = (null != jsonResult.SelectToken("Link_PurchaseDate")) ? (long)jsonResult.SelectToken("Link_PurchaseDate") : 0;
                var Link_LinkDate = (null != jsonResult.SelectToken("Link_LinkDate")) ? (long)jsonResult.SelectToken("Link_LinkDate") : 0;
                var Link_YearCount = (null != jsonResult.SelectToken("Link_YearCount")) ? (long)jsonResult.SelectToken("Link_YearCount") : 0;
                var Link_USBCount = (null != jsonResult.SelectToken("Link_USBCount")) ? (long)jsonResult.SelectToken("Link_USBCount") : 0;

                clsGlobal.clsGlobal.g_SerialNo = serialNo;
                // Flags are stored as integers; only the exact value 1 sets a flag, and any other
                // number, including a missing key's 0, clears it.
                if (isGenuine == 1) clsGlobal.clsGlobal.g_IsGenuine = true;
                else clsGlobal.clsGlobal.g_IsGenuine = false;
                if (isExpired == 1) clsGlobal.clsGlobal.g_IsExpired = true;
                else clsGlobal.clsGlobal.g_IsExpired = false;
                clsGlobal.clsGlobal.g_UnixExpireDate = unixExpireDate;
                clsGlobal.clsGlobal.g_ExpireRemainDay = expireRemainDay;
                clsGlobal.clsGlobal.g_USBRemainCount = usbRemainCount;
                if (unlimitedLicense == 1) clsGlobal.clsGlobal.g_IsUnlimitedLicense = true;
                else clsGlobal.clsGlobal.g_IsUnlimitedLicense = false;
                clsGlobal.clsGlobal.g_EventPage = eventPage;
                clsGlobal.clsGlobal.g_PayPage = payPage;
                clsGlobal.clsGlobal.g_EMail = eMail;

                clsGlobal.clsGlobal.g_Link_LicenseKey = Link_LicenseKey;
                clsGlobal.clsGlobal.g_Link_PurchaseDate = Link_PurchaseDate;
                clsGlobal.clsGlobal.g_Link_LinkDate = Link_LinkDate;
                clsGlobal.clsGlobal.g_Link_YearCount = Link_YearCount;
                clsGlobal.clsGlobal.g_Link_USBCount = Link_USBCount;


            }
            else
            {
                // init
                clsGlobal.clsGlobal.g_SerialNo = "";
                // With no stored record the product is marked not genuine and expired, and
                // g_SerialNo is left empty, which sends CheckRegisterProduct down the
                // initial-registration path.
                clsGlobal.clsGlobal.g_IsGenuine = false;
                clsGlobal.clsGlobal.g_IsExpired = true;
                clsGlobal.clsGlobal.g_UnixExpireDate = 0;
                clsGlobal.clsGlobal.g_ExpireRemainDay = 0;
                clsGlobal.clsGlobal.g_USBRemainCount = 0;
                clsGlobal.clsGlobal.g_IsUnlimitedLicense = false;

                clsGlobal.clsGlobal.g_EventPage = "";
                clsGlobal.clsGlobal.g_PayPage = "";
                clsGlobal.clsGlobal.g_EMail = "";

                clsGlobal.clsGlobal.g_Link_LicenseKey = "";
                clsGlobal.clsGlobal.g_Link_PurchaseDate = 0;
                clsGlobal.clsGlobal.g_Link_LinkDate = 0;
                clsGlobal.clsGlobal.g_Link_YearCount = 0;
                clsGlobal.clsGlobal.g_Link_USBCount = 0;
            }

        }

        /// <summary>
        /// Writes the current clsGlobal product fields back to storage. It builds JSON text in a
        /// fixed key order (the same keys GetProdInformationFromRegistry reads, with MS2007-PDF and
        /// OpenOffice always empty) and skips the write when the stored record already decrypts to
        /// identical text. g_Link_SerialNo is not part of this record, so that value lives only in
        /// memory.
        /// </summary>
        public static void UpdateProdInfo()
        {
            // Get ProdInfo from Global Varialble

            string szJSON = "{ \"SerialNo\" : \"" + clsGlobal.clsGlobal.g_SerialNo + "\", " +
                " \"IsGenuine\" : " + ((clsGlobal.clsGlobal.g_IsGenuine) ? "1" : "0") + ", " +
                " \"IsExpired\" : " + ((clsGlobal.clsGlobal.g_IsExpired) ? "1" : "0") + ", " +
                " \"UnixExpireDate\" : " + clsGlobal.clsGlobal.g_UnixExpireDate.ToString() + ", " +
                " \"ExpireRemainDay\" : " + clsGlobal.clsGlobal.g_ExpireRemainDay.ToString() + ", " +
                " \"USBRemainCount\" : " + clsGlobal.clsGlobal.g_USBRemainCount.ToString() + ", " +
                " \"UnlimitedLicense\" : " + ((clsGlobal.clsGlobal.g_IsUnlimitedLicense) ? "1" : "0") + ", " +
                " \"EventPage\" : \"" + clsGlobal.clsGlobal.g_EventPage + "\", " +
                " \"PayPage\" : \"" + clsGlobal.clsGlobal.g_PayPage + "\", " +
                " \"EMail\" : \"" + clsGlobal.clsGlobal.g_EMail + "\", " +
                " \"MS2007-PDF\" : \"" + "" + "\", " +
                " \"OpenOffice\" : \"" + "" + "\", " +
                " \"Link_LicenseKey\" : \"" + clsGlobal.clsGlobal.g_Link_LicenseKey + "\", " +
                " \"Link_PurchaseDate\" : " + clsGlobal.clsGlobal.g_Link_PurchaseDate.ToString() + ", " +
                " \"Link_LinkDate\" : " + clsGlobal.clsGlobal.g_Link_LinkDate.ToString() + ", " +
                " \"Link_YearCount\" : " + clsGlobal.clsGlobal.g_Link_YearCount.ToString() + ", " +
                " \"Link_USBCount\" : " + clsGlobal.clsGlobal.g_Link_USBCount.ToString() + " }";

            // Decode from Registry
            string szEncodedString = "";
            // Reads the currently stored record so an unchanged state does not cause a rewrite.
            bool bRet = clsSQLite.clsSQLite.GetProdInfo(ref szEncodedString);


            if (bRet && szEncodedString.Length > 0)
            {
                string szCurJSON = "";
                szCurJSON = clsCommon.main.DecryptString(szEncodedString);
                // The comparison is on the exact text, not on the values: because the builder
                // above always emits the same order and spacing, a record it wrote earlier with
                // the same values matches, while one written in any other layout is rewritten even
                // if its values agree.
                if (szJSON == szCurJSON)
                {
                    clsLog.main.WriteLogFile("UpdateProdInfo ... Same ProdInfo.. so Skip to update registry", clsLog.main.LogType.Information);
                    return;
                }
            }

            szEncodedString = "";
            // Encrypts the new JSON and replaces the stored record; a missing or unreadable
            // previous record always ends here.
            szEncodedString = clsCommon.main.EncryptString(szJSON);
            bRet = clsSQLite.clsSQLite.SetRegisterProdInfo(szEncodedString);
            clsLog.main.WriteLogFile("UpdateProdInfo ... Update ProdInfo Registry", clsLog.main.LogType.Information);

        }

        /// <summary>
        /// Startup gate for registration, returning true when the app may continue. It fills the
        /// machine identity, loads the stored record, and then either runs initial registration (no
        /// serial number) or an online check with a fallback dialog.
        /// </summary>
        public static bool CheckRegisterProduct()
        {
            // PC UniqueKey 조회/저장

            clsGlobal.clsGlobal.g_PCUniqueKey = clsRegister.GetPCUniqueKey();

            // The unique key and random key must be set before any site check, because
            // GetProdInformationFromSite sends them together as the HW value.
            clsRegister.GetPCRandomKey();
            // An empty random key means none was stored yet, so one is created and saved; later
            // runs reuse it.
            if (clsGlobal.clsGlobal.g_PCRandomKey == "")
            {
                clsLog.main.WriteLogFile("PCRandomKey is null.. so calculate Random Key", clsLog.main.LogType.Information);
                clsRegister.SetPCRandomKey();
            }

            // SerialNo 조회
            clsRegister.GetProdInformationFromRegistry();


            // An empty serial number means there is no stored record or it carried no serial, so
            // the user has to register before anything else.
            if (clsGlobal.clsGlobal.g_SerialNo == "")
            {
                clsLog.main.WriteLogFile("SerialNo is Null.. so must execute Register Initial", clsLog.main.LogType.Warning);
                string szSerialNo = "";
                // Tries to recover a serial number from the LocalMachine registry value for this
                // product type; it stays "" unless a value exists that decrypts to exactly 23
                // characters, and the result is handed to the initial registration dialog.
                clsRegister.GetSerialNoToRegistry((int)clsGlobal.clsGlobal.g_ProductType, ref szSerialNo);

                FolderProtect.frmRegisterInitial frm = new FolderProtect.frmRegisterInitial("", szSerialNo);
                DialogResult result = frm.ShowDialog();

                // Only OK from the initial registration dialog lets the app continue; any other
                // result returns false.
                if (result == DialogResult.OK) return true;
                return false;
            }


            RegisterType retRegisterType = RegisterType.Normal;
            // A true result means either a good online status or an acceptable offline fallback;
            // either way no dialog is needed.
            if (CheckRegister(ref retRegisterType))
            {
                return true;
            }
            else
            {
                // The failure reason from CheckRegister is passed to the check dialog so it can
                // react to the specific case.
                FolderProtect.frmRegisterCheck frm = new FolderProtect.frmRegisterCheck(retRegisterType);
                DialogResult result = frm.ShowDialog();
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    return true;
                }
                else if (result == System.Windows.Forms.DialogResult.Cancel)
                {
                    // 프로그램 종료..
                    return false;
                }
                // A dialog result other than OK or Cancel leads to a second chance through the
                // initial registration dialog in its "NeedActivation" mode, and only its OK lets
                // the app continue.
                FolderProtect.frmRegisterInitial frmInit = new FolderProtect.frmRegisterInitial("NeedActivation", "");

                DialogResult resultInit = frmInit.ShowDialog();
                if (resultInit == DialogResult.OK)
                {
                    return true;
                }

                return false;
            }


        }

        /// <summary>
        /// Decides whether the stored or refreshed license allows running without user interaction,
        /// and reports the site result through retRegisterType. On success the site call has
        /// already overwritten clsGlobal; on network or DB errors the values loaded earlier from
        /// storage are judged instead.
        /// </summary>
        private static bool CheckRegister(ref RegisterType retRegisterType)
        {
            retRegisterType = RegisterType.Normal;

            string szSerialNo = clsGlobal.clsGlobal.g_SerialNo;
            string szReActivateKey = "";
            string szEventMailAddr = "";
            // A normal check sends no reactivation key and asks for no e-mail; the returned e-mail
            // is not used here.
            retRegisterType = GetProdInformationFromSite(szSerialNo, szReActivateKey, false, ref szEventMailAddr);

            // Network and DB errors fall through to the offline checks below, wrong and duplicate
            // serial numbers fail at once, and the default branch covers Normal, Expired and
            // Error_WrongReActivateKey.
            switch (retRegisterType)
            {
                case RegisterType.Error_Network:
                    clsLog.main.WriteLogFile("Register Check . Error_NetWork", clsLog.main.LogType.Error);
                    break;
                case RegisterType.Error_DB:
                    clsLog.main.WriteLogFile("Register Check . Error_DB", clsLog.main.LogType.Error);
                    break;
                case RegisterType.Error_WrongSerialNo:
                    clsLog.main.WriteLogFile("Register Check . Error_WrongSerialNo", clsLog.main.LogType.Error);
                    return false;

                case RegisterType.Error_DuplicateSerialNo:
                    clsLog.main.WriteLogFile("Register Check . Error_DuplicateSerialNo", clsLog.main.LogType.Error);
                    return false;

                // Setting g_IsCheckedRegister here stops RetryCheckedRegisterUntilSuccess from
                // asking the server again later in this session.
                default:
                    clsGlobal.clsGlobal.g_IsCheckedRegister = true;
                    break;
            }

            // Offline fallback: when the server could not be asked, the stored state is trusted
            // unless an earlier online check recorded a refusal.
            if (retRegisterType == RegisterType.Error_Network || retRegisterType == clsRegister.RegisterType.Error_DB)
            {
                if (clsGlobal.clsGlobal.g_SerialNo == "")
                {
                    return false;
                }

                int retCode = 0;
                // The status code is the one GetProdInformationFromSite saved: server codes 1, 2
                // and 3 are stored as is, while 0 and -1 store 0, so only a prior wrong-serial,
                // duplicate or reactivation refusal blocks offline start.
                clsSQLite.clsSQLite.GetStatusCode(ref retCode);
                if (retCode == 1 || retCode == 2 || retCode == 3)
                {
                    return false;
                }

            }

            // An unlimited license passes before the expiry and remaining-day checks, so it is
            // accepted even when it is also marked expired.
            if (clsGlobal.clsGlobal.g_IsUnlimitedLicense)
            {
                clsLog.main.WriteLogFile("Register Check Checked - unlimited license", clsLog.main.LogType.Information);
                return true;
            }

            // An expired license fails here; a false return makes CheckRegisterProduct show the
            // check dialog.
            if (clsGlobal.clsGlobal.g_IsExpired) return false;


            // Requires a genuine product with more than 30 days left: 31 days passes, but exactly
            // 30 returns false, so the check dialog appears during the last 30 days.
            if (clsGlobal.clsGlobal.g_IsGenuine && clsGlobal.clsGlobal.g_ExpireRemainDay > 30)
            {
                clsLog.main.WriteLogFile("Register Check Checked all status", clsLog.main.LogType.Information);
                return true;
            }

            return false;

        }

        /// <summary>
        /// Asks the server for this serial number's current status, saves error codes for offline
        /// use, and on success copies every field into clsGlobal and persists it with
        /// UpdateProdInfo. szEMail returns the server's e-mail value whenever a reply was parsed,
        /// even for error codes.
        /// </summary>
        public static RegisterType GetProdInformationFromSite(string szSerialNo, string szReActivateKey, bool bSendEMail, ref string szEMail)
        {

            // The three-letter Windows region name of the current region is sent as the country
            // code.
            string szCountryCode = System.Globalization.RegionInfo.CurrentRegion.ThreeLetterWindowsRegionName;

            // Cleared first so callers see an empty e-mail on every early return before the reply
            // is parsed.
            szEMail = "";
            // GetSite

            if (!clsWEB.clsWEB.IsConnectedToWEB())
            {
                clsLog.main.WriteLogFile("GetProdInformationFromSite -- Not connected internet. return Error_Network", clsLog.main.LogType.Error);
                return RegisterType.Error_Network;
            }

            // get mark data
            string szMarkCompany = "";
            string szMarkName = "";
            string szMarkSign = "";
            try
            {
                // The mark file beside the executable is one line of three fields separated by
                // '|', which become the DC, DN and DS request values.
                string szMarkData = File.ReadAllText(Application.StartupPath + "\\markdata.dat");

                string[] szRetArray = szMarkData.Split('|');
                // Only exactly three parts are taken; "a|b" or "a|b|c|d" leave the fields empty
                // and trigger the defaults below, as does any empty field.
                if (szRetArray.Length == 3)
                {
                    szMarkCompany = szRetArray[0];
                    szMarkName = szRetArray[1];
                    szMarkSign = szRetArray[2];
                }

                if (szMarkCompany == "" || szMarkName == "" || szMarkSign == "")
                {
                    szMarkCompany = "COM";
                    szMarkName = "COM";
                    szMarkSign = "COM";
                }
            }
            catch (Exception)
            {
                // Any read failure, such as a missing file, falls back to "COM" for all three
                // fields, so the request is still sent.
                szMarkCompany = "COM";
                szMarkName = "COM";
                szMarkSign = "COM";

            }

            // The SENDEMAIL field is "1" or "0" from bSendEMail.
            string szSendEMailVal = "0";
            if(bSendEMail) szSendEMailVal="1"; 

            // The offset is sent in hours via double.ToString with the current culture, e.g. UTC+9
            // gives "9" and UTC+5:30 gives "5.5", or "5,5" under a culture that uses a comma.
            TimeSpan utcOffSet = TimeZoneInfo.Local.GetUtcOffset(DateTime.Now);
            string postURL = "http://203.0.113.25/prg/sp_CheckProduct_Ver.asp";
            // HW is the 15-character unique key followed directly by the random key, 35 characters
            // when the random key has the 20 characters SetPCRandomKey creates.
            string postData = "PC=" + ((int)clsGlobal.clsGlobal.g_ProductType).ToString() +
                              "&SN=" + szSerialNo + "&HW=" + clsGlobal.clsGlobal.g_PCUniqueKey + clsGlobal.clsGlobal.g_PCRandomKey +
                              "&RK=" + szReActivateKey + "&CC=" + szCountryCode + "&UTC=" + utcOffSet.TotalHours.ToString() + "&LC=" + clsLang.clsLang.g_LanguageCode +
                                "&SENDEMAIL=" + szSendEMailVal + "&DC=" + szMarkCompany + "&DN=" + szMarkName + "&DS=" + szMarkSign + "&VER=" + clsGlobal.clsGlobal.g_VersionNo;


            // 60000 is handed to GetDataFromWEB as the timeout value, the same as in every request
            // in this class.
            int iTimeOut = 60000;
            string szJSON = "";
            string szError = "";
            bool bRet = clsWEB.clsWEB.GetDataFromWEB(postURL, postData, iTimeOut, ref szJSON, ref szError);

            // A failed request is reported as Error_Network; the helper's error text is not passed
            // on.
            if (!bRet)
                return RegisterType.Error_Network;
            if (szJSON.Length == 0)
            {
                clsLog.main.WriteLogFile("return value is blank on GetProdInformationFromSite", clsLog.main.LogType.Error);
                return RegisterType.Error_Network;
            }

            // The numeric fields are cast without null checks, so the server must include every
            // key, even in error replies, or the cast throws before ErrorCode is examined.
            var jsonResult = JObject.Parse(szJSON);
            var prodType = (string)jsonResult.SelectToken("ProdType");
            var isExpired = (int)jsonResult.SelectToken("IsExpired");
            var unixExpireDate = (long)jsonResult.SelectToken("UnixExpireDate");
            var expireRemainDay = (int)jsonResult.SelectToken("ExpireRemainDay");
            var usbRemainCount = (int)jsonResult.SelectToken("USBRemainCount");
            var unlimitedLicense = (int)jsonResult.SelectToken("UnlimitedLicense");

            var eventPage = (string)jsonResult.SelectToken("EventPage");
            var payPage = (string)jsonResult.SelectToken("PayPage");
            var eMail = (string)jsonResult.SelectToken("EMail");
            var MS2007PDF = (string)jsonResult.SelectToken("MS2007-PDF");
            var OpenOffice = (string)jsonResult.SelectToken("OpenOffice");

            var Link_LicenseKey = (string)jsonResult.SelectToken("Link_LicenseKey");
            var Link_PurchaseDate = (long)jsonResult.SelectToken("Link_PurchaseDate");
            var Link_LinkDate = (long)jsonResult.SelectToken("Link_LinkDate");
            var Link_YearCount = (long)jsonResult.SelectToken("Link_YearCount");
            var Link_USBCount = (long)jsonResult.SelectToken("Link_USBCount");

            var errorCode = (int)jsonResult.SelectToken("ErrorCode");

            // Set before the switch so the caller also gets the e-mail when the reply carries an
            // error code.
            szEMail = eMail;
            switch (errorCode)
            {
                // Success resets the stored status to 0 so an earlier refusal no longer blocks the
                // offline fallback in CheckRegister.
                case 0:
                    // Normal ..  
                    clsSQLite.clsSQLite.SetRegisterStstus(0);
                    break;

                // A server-side DB error also resets the stored status to 0, so CheckRegister can
                // still fall back to stored values for this run.
                case -1:
                    clsLog.main.WriteLogFile("Return Error_DB From GetProdInformationFromSite. and set StatusBar", clsLog.main.LogType.Warning);
                    clsSQLite.clsSQLite.SetRegisterStstus(0);
                    return RegisterType.Error_DB;


                // The code saved here, 1, makes CheckRegister refuse offline start until a later
                // successful check resets it.
                case 1:
                    clsLog.main.WriteLogFile("Return Error_WrongSerialNo From GetProdInformationFromSite. and set StatusBar", clsLog.main.LogType.Warning);
                    clsSQLite.clsSQLite.SetRegisterStstus(errorCode);
                    return RegisterType.Error_WrongSerialNo;


                case 2:
                    clsLog.main.WriteLogFile("Return Error_DuplicateSerialNo From GetProdInformationFromSite. and set StatusBar", clsLog.main.LogType.Warning);
                    clsSQLite.clsSQLite.SetRegisterStstus(errorCode);
                    return RegisterType.Error_DuplicateSerialNo;

                // Code 3 is saved as 3 and returned as Error_WrongReActivateKey, which
                // CheckRegister handles in its default branch.
                case 3:
                    clsLog.main.WriteLogFile("Return Error_DuplicateSerialNo (ReActivate) From GetProdInformationFromSite. and set StatusBar", clsLog.main.LogType.Warning);
                    clsSQLite.clsSQLite.SetRegisterStstus(errorCode);
                    return RegisterType.Error_WrongReActivateKey;
            }

            // Reached for code 0 and for any code outside the switch; the latter is treated as
            // success but without the status reset. The requested serial number becomes
            // g_SerialNo, which is how a new registration takes effect.
            clsGlobal.clsGlobal.g_SerialNo = szSerialNo;
            // Genuine status comes from ProdType: only "G" counts as genuine.
            if (prodType == "G") clsGlobal.clsGlobal.g_IsGenuine = true;
            else clsGlobal.clsGlobal.g_IsGenuine = false;
            if (isExpired == 1) clsGlobal.clsGlobal.g_IsExpired = true;
            else clsGlobal.clsGlobal.g_IsExpired = false;
            clsGlobal.clsGlobal.g_UnixExpireDate = unixExpireDate;
            clsGlobal.clsGlobal.g_ExpireRemainDay = expireRemainDay;
            clsGlobal.clsGlobal.g_USBRemainCount = usbRemainCount;
            if (unlimitedLicense == 1) clsGlobal.clsGlobal.g_IsUnlimitedLicense = true;
            else clsGlobal.clsGlobal.g_IsUnlimitedLicense = false;
            clsGlobal.clsGlobal.g_EventPage = eventPage;
            clsGlobal.clsGlobal.g_PayPage = payPage;
            clsGlobal.clsGlobal.g_EMail = eMail;
            clsGlobal.clsGlobal.g_Link_LicenseKey = Link_LicenseKey;
            clsGlobal.clsGlobal.g_Link_PurchaseDate = Link_PurchaseDate;
            clsGlobal.clsGlobal.g_Link_LinkDate = Link_LinkDate;
            clsGlobal.clsGlobal.g_Link_YearCount = Link_YearCount;
            clsGlobal.clsGlobal.g_Link_USBCount = Link_USBCount;


            // Persisted before the expiry test so an expired status is stored too and survives an
            // offline restart.
            UpdateProdInfo();


            if (clsGlobal.clsGlobal.g_IsExpired)
            {
                clsLog.main.WriteLogFile("GetProdInformationFromSite :: Expired !!!", clsLog.main.LogType.Warning);
                return RegisterType.Expired;
            }

            clsLog.main.WriteLogFile("GetProdInformationFromSite :: Normal Status !!!", clsLog.main.LogType.Information);
            return RegisterType.Normal;
        }


        /// <summary>
        /// Links a license key to a serial number on the server. Only success changes clsGlobal and
        /// storage; AlreadyUsed also records which serial number holds the key.
        /// </summary>
        public static LicenseType SetLinkLicenseKey(string szSerialNo, string szLicenseKey)
        {
            if (!clsWEB.clsWEB.IsConnectedToWEB())
            {
                clsLog.main.WriteLogFile("SetLinkLicenseKey -- Not connected internet. return Error_Network", clsLog.main.LogType.Error);
                return LicenseType.Error_Network;
            }

            TimeSpan utcOffSet = TimeZoneInfo.Local.GetUtcOffset(DateTime.Now);
            string postURL = "http://203.0.113.25/prg/sp_LinkLicenseKey_Multi.asp";
            // Unlike the status check, this request carries no hardware key, country or language.
            string postData = "PC=" + ((int)clsGlobal.clsGlobal.g_ProductType).ToString() +"&SN="+ szSerialNo +"&LK="+ szLicenseKey + "&UTC=" + utcOffSet.TotalHours.ToString();


            int iTimeOut = 60000;
            string szJSON = "";
            string szError = "";


            bool bRet =  clsWEB.clsWEB.GetDataFromWEB(postURL, postData, iTimeOut, ref szJSON, ref szError);

            if (!bRet)
            {
                clsLog.main.WriteLogFile("SetLinkLicenseKey -- GetDataFromWEB. return Error_Network", clsLog.main.LogType.Error);
                return LicenseType.Error_Network;
            }
            // An empty reply is reported as Error_DB here, while GetProdInformationFromSite treats
            // the same case as a network error.
            if (szJSON.Length == 0)
            {
                clsLog.main.WriteLogFile("return value is blank on SetLinkLicenseKey", clsLog.main.LogType.Error);
                return LicenseType.Error_DB; ;
            }

            // All fields are cast before ErrorCode is read, so even an error reply must carry
            // every numeric key.
            var jsonResult = JObject.Parse(szJSON);
            var Link_YearCount = (long)jsonResult.SelectToken("Link_YearCount");
            var Link_USBCount = (long)jsonResult.SelectToken("Link_USBCount");
            var isExpired = (int)jsonResult.SelectToken("IsExpired");
            var unixExpireDate = (long)jsonResult.SelectToken("UnixExpireDate");
            var usbRemainCount = (int)jsonResult.SelectToken("USBRemainCount");
            var expireRemainDay = (int)jsonResult.SelectToken("ExpireRemainDay");
            var unlimitedLicense = (int)jsonResult.SelectToken("UnlimitedLicense");
            var Link_LicenseKey = (string)jsonResult.SelectToken("Link_LicenseKey");
            var Link_PurchaseDate = (long)jsonResult.SelectToken("Link_PurchaseDate");
            var Link_LinkDate = (long)jsonResult.SelectToken("Link_LinkDate");
            var Link_SerialNo = (string)jsonResult.SelectToken("Link_SerialNo");
            var purchaseCount = (int)jsonResult.SelectToken("PurchaseCount");
            var usedCount = (int)jsonResult.SelectToken("UsedCount");

            var errorCode = (int)jsonResult.SelectToken("ErrorCode"); //0:정상 1:Serial 정보 오류 2: 라이센스 키 오류 3. 등록된 라이센스 키(인증된 시리얼번호가 있는 경우) 4:구매는 했으나, 라이센스 키를 다 사용함.

            switch (errorCode)
            {
                case 0:
                    // A successful link marks the product genuine directly, without looking at a
                    // ProdType value.
                    clsGlobal.clsGlobal.g_IsGenuine = true;
                    if (isExpired == 1) clsGlobal.clsGlobal.g_IsExpired = true;
                    else clsGlobal.clsGlobal.g_IsExpired = false;
                    clsGlobal.clsGlobal.g_UnixExpireDate = unixExpireDate;
                    clsGlobal.clsGlobal.g_USBRemainCount = usbRemainCount;
                    clsGlobal.clsGlobal.g_ExpireRemainDay = expireRemainDay;
                    if (unlimitedLicense == 1) clsGlobal.clsGlobal.g_IsUnlimitedLicense = true;
                    else clsGlobal.clsGlobal.g_IsUnlimitedLicense = false;


                    clsGlobal.clsGlobal.g_Link_YearCount = Link_YearCount;
                    clsGlobal.clsGlobal.g_Link_USBCount = Link_USBCount;
                    clsGlobal.clsGlobal.g_Link_LicenseKey = Link_LicenseKey;
                    clsGlobal.clsGlobal.g_Link_PurchaseDate = Link_PurchaseDate;
                    clsGlobal.clsGlobal.g_Link_LinkDate = Link_LinkDate;
                    // The linked serial number is taken from the argument rather than the reply's
                    // Link_SerialNo, and UpdateProdInfo below does not store it.
                    clsGlobal.clsGlobal.g_Link_SerialNo = szSerialNo;

                    // Persists the new license fields so the next startup's
                    // GetProdInformationFromRegistry sees the linked state.
                    UpdateProdInfo();


                    clsLog.main.WriteLogFile("Return Link Success on TB_License From SetLinkLicenseKey.", clsLog.main.LogType.Information);
                    return LicenseType.Success;

                case -1:
                    clsLog.main.WriteLogFile("Return Error_DB From SetLinkLicenseKey.", clsLog.main.LogType.Warning);
                    return LicenseType.Error_DB;

                case 1:
                    clsLog.main.WriteLogFile("Return Error_WrongSerialNo From SetLinkLicenseKey.", clsLog.main.LogType.Warning);
                    return LicenseType.Error_WrongSerialNo;

                case 2:
                    clsLog.main.WriteLogFile("Return Error_Wrong License Key From SetLinkLicenseKey.", clsLog.main.LogType.Warning);
                    return LicenseType.Error_WrongLicenseKey;

                case 3:
                    // Records the serial number the key is already linked to, taken from the
                    // reply, so the caller can show it.
                    clsGlobal.clsGlobal.g_Link_SerialNo = Link_SerialNo;
                    clsLog.main.WriteLogFile("Return Error_ SerialNo is not null on TB_License (Mean already used licenseKey) From SetLinkLicenseKey.", clsLog.main.LogType.Warning);
                    return LicenseType.AlreadyUsed;

                case 4:
                    clsLog.main.WriteLogFile("Return Error_ multi license purchased, but all used From SetLinkLicenseKey.", clsLog.main.LogType.Warning);
                    return LicenseType.AllCountUsed;

                case 5:
                    clsLog.main.WriteLogFile("Return Error_ Expired From SetLinkLicenseKey.", clsLog.main.LogType.Warning);
                    return LicenseType.Expired;

                // Codes not listed above, such as 6, give Error_NotDefined without logging.
                default:
                    return LicenseType.Error_NotDefined;
            }


        }

        /// <summary>
        /// Refreshes the genuine, expiry, USB-count and unlimited fields for g_SerialNo from the
        /// server. It leaves the link fields and e-mail alone and does not call UpdateProdInfo, so
        /// the refreshed values are not written to storage here.
        /// </summary>
        public static void GetLicense()
        {
            // 라이센스 확인 기능 ( 기간 / 장수 )
            if (!clsWEB.clsWEB.IsConnectedToWEB())
            {
                clsLog.main.WriteLogFile("GetLicense-- Not connected internet. return Error_Network", clsLog.main.LogType.Error);
                return;
            }

            TimeSpan utcOffSet = TimeZoneInfo.Local.GetUtcOffset(DateTime.Now);
            string postURL = "http://203.0.113.25/prg/sp_CheckLicense.asp";
            string postData = "PC=" + ((int)clsGlobal.clsGlobal.g_ProductType).ToString() + "&SN=" + clsGlobal.clsGlobal.g_SerialNo + "&UTC=" + utcOffSet.TotalHours.ToString();


            int iTimeOut = 60000;
            string szJSON = "";
            string szError = "";
            bool bRet = clsWEB.clsWEB.GetDataFromWEB(postURL, postData, iTimeOut, ref szJSON, ref szError);

            // A failed request shows the helper's own error text in a message box with no owner
            // window.
            if (!bRet)
            {
                clsCommon.main.ShowMyMessageBox(null, szError, MessageBoxButtons.OK, clsCommon.main.MessageType.Error);
                return;
            }
            if (szJSON.Length == 0)
            {
                clsLog.main.WriteLogFile("return value is blank on GetLicense", clsLog.main.LogType.Error);
                return;
            }

            var jsonResult = JObject.Parse(szJSON);
            var prodType = (string)jsonResult.SelectToken("ProdType");
            var isExpired = (int)jsonResult.SelectToken("IsExpired");
            var unixExpireDate = (long)jsonResult.SelectToken("UnixExpireDate");
            var expireRemainDay = (int)jsonResult.SelectToken("ExpireRemainDay");
            var usbRemainCount = (int)jsonResult.SelectToken("USBRemainCount");
            var unlimitedLicense = (int)jsonResult.SelectToken("UnlimitedLicense");

            var errorCode = (int)jsonResult.SelectToken("ErrorCode");

            // Any non-zero code leaves every global unchanged.
            if (errorCode != 0) //0:정상 -1:DB오류
            {
                clsLog.main.WriteLogFile("Return Error_DB From GetLicense", clsLog.main.LogType.Warning);
                return;
            }

            if (prodType == "G") clsGlobal.clsGlobal.g_IsGenuine = true;
            else clsGlobal.clsGlobal.g_IsGenuine = false;
            if (isExpired == 1) clsGlobal.clsGlobal.g_IsExpired = true;
            else clsGlobal.clsGlobal.g_IsExpired = false;
            clsGlobal.clsGlobal.g_UnixExpireDate = unixExpireDate;
            clsGlobal.clsGlobal.g_ExpireRemainDay = expireRemainDay;
            clsGlobal.clsGlobal.g_USBRemainCount = usbRemainCount;
            if (unlimitedLicense == 1) clsGlobal.clsGlobal.g_IsUnlimitedLicense = true;
            else clsGlobal.clsGlobal.g_IsUnlimitedLicense = false;

        }


        /// <summary>
        /// Startup password gate that also sets g_IsMaster. With a stored password it always
        /// returns true, either as master after a successful logon or as guest; with no password it
        /// returns false only when the password dialog or the follow-up registration check is not
        /// completed.
        /// </summary>
        public static bool CheckPassword()
        {
            bool bRet = false;
            string szPwd = "";
            // An empty string after the read means no password has been set yet.
            clsSQLite.clsSQLite.GetPassword(ref szPwd);
            if (szPwd.Length != 0)
            {
                // have password
                clsGlobal.clsGlobal.g_Password = szPwd;

                string[] arguments = Environment.GetCommandLineArgs();
                // A first command-line argument of "/guest" in any letter case skips the logon
                // dialog and runs as guest.
                if (arguments.Length >= 2 && arguments[1].ToLower() == "/guest" )
                {
                    bRet = true;
                    clsGlobal.clsGlobal.g_IsMaster = false;
                }
                else
                {
                    FolderProtect.frmLogon frm = new FolderProtect.frmLogon(clsLang.clsLang.msg_logon);
                    DialogResult result = frm.ShowDialog();


                    if (result == System.Windows.Forms.DialogResult.OK)
                    {
                        bRet = true;
                        clsGlobal.clsGlobal.g_IsMaster = true;
                    }
                    else
                    {
                        // A cancelled or failed logon still starts the app, only without master
                        // rights.
                        bRet = false;
                        // guest mode ok
                        clsLog.main.WriteLogFile("password is not inputted. so run application as guest mode", clsLog.main.LogType.Information);
                        clsGlobal.clsGlobal.g_IsMaster = false;
                        bRet = true;
                    }
                }
            }
            else
            {
                // no password
                FolderProtect.frmPassword frm = new FolderProtect.frmPassword();
                // First-time setup: the password dialog has to be completed before the app
                // continues.
                DialogResult result = frm.ShowDialog();

                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    bRet = true;
                    clsGlobal.clsGlobal.g_IsMaster = true;

                    // A non-genuine product gets the license result dialog shown once after the
                    // password is set; its result is ignored.
                    if (clsGlobal.clsGlobal.g_IsGenuine == false)
                    {
                        FolderProtect.frmLicenseResult frmLicense = new FolderProtect.frmLicenseResult(true);
                        frmLicense.ShowDialog();

                    }

                    // An expired product runs the same online check and fallback dialog as
                    // CheckRegisterProduct, and only OK from that dialog keeps bRet true; any
                    // other result leaves it false.
                    if (clsGlobal.clsGlobal.g_IsExpired)
                    {
                        RegisterType retRegisterType = RegisterType.Normal;
                        if (CheckRegister(ref retRegisterType))
                        {
                            bRet = true;
                        }
                        else
                        {
                            FolderProtect.frmRegisterCheck frmRegisterCheck = new FolderProtect.frmRegisterCheck(retRegisterType);
                            DialogResult registerCheckResult = frmRegisterCheck.ShowDialog();
                            if(registerCheckResult == System.Windows.Forms.DialogResult.OK)
                            {
                                bRet = true;
                            }else if(result == System.Windows.Forms.DialogResult.Cancel)
                            {
                                bRet = false;
                            }else
                            {
                                bRet = false;
                            }
                        }
                    }
                }
                else
                {
                    // Cancelling the password dialog stops startup.
                    bRet = false;
                }
            }
            return bRet;
        }

        /// <summary>
        /// Asks the server to send the password for g_SerialNo to the registered e-mail and reports
        /// the outcome in a message box owned by parent. It returns false for a missing connection,
        /// a failed or empty request, or an unknown code, and true for codes 0 through 3.
        /// </summary>
        public static bool GetPassword(Form parent)
        {
            string szMsg = "";

            if (!clsWEB.clsWEB.IsConnectedToWEB())
            {
                szMsg = clsLang.clsLang.msg_register_network_fail;
                clsCommon.main.ShowMyMessageBox(parent, szMsg, MessageBoxButtons.OK, clsCommon.main.MessageType.Error);
                clsLog.main.WriteLogFile("Get password from Server. -- Not connected internet. return Error_Network", clsLog.main.LogType.Error);
                return false;
            }

            string postURL = "http://203.0.113.25/prg/sp_GetPassword.asp";
            // Identifies the user only by product type and g_SerialNo; LC sets the language the
            // server uses.
            string postData = "PC=" + ((int)clsGlobal.clsGlobal.g_ProductType).ToString() + "&SN=" + clsGlobal.clsGlobal.g_SerialNo + "&LC=" + clsLang.clsLang.g_LanguageCode;

            int iTimeOut = 60000;
            string szJSON = "";
            string szError = "";
            bool bRet = clsWEB.clsWEB.GetDataFromWEB(postURL, postData, iTimeOut, ref szJSON, ref szError);

            if (!bRet)
            {
                clsCommon.main.ShowMyMessageBox(parent, szError, MessageBoxButtons.OK, clsCommon.main.MessageType.Error);

                clsLog.main.WriteLogFile("Fail Get password from Server", clsLog.main.LogType.Error);
                return false;
            }
            if (szJSON.Length == 0)
            {
                szMsg = string.Format(clsLang.clsLang.msg_com_error_01, "[GetPassword:Length=0]");
                clsCommon.main.ShowMyMessageBox(parent, szMsg, MessageBoxButtons.OK, clsCommon.main.MessageType.Error);
                clsLog.main.WriteLogFile("return value is blank on Get password from Server", clsLog.main.LogType.Error);
                return false;
            }

            var jsonResult = JObject.Parse(szJSON);
            var errorCode = (int)jsonResult.SelectToken("ErrorCode");

            // The e-mail shown comes from the reply and is masked by SetEMailMask before display.
            if (errorCode == 0)
            {
                string eMail = "";

                eMail = (string)jsonResult.SelectToken("EMail");
                eMail = clsCommon.main.SetEMailMask(eMail);

                szMsg = string.Format(clsLang.clsLang.msg_password_success_send, eMail);
                clsCommon.main.ShowMyMessageBox(parent, szMsg, MessageBoxButtons.OK, clsCommon.main.MessageType.Notify);
                return true;
            }
            else if (errorCode == 1)
            {
                // Codes 1, 2 and 3 show a specific reason but still return true, so true means the
                // server answered with a known code, not that a password was sent.
                szMsg = clsLang.clsLang.msg_password_not_register_serialno;
                clsCommon.main.ShowMyMessageBox(parent, szMsg, MessageBoxButtons.OK, clsCommon.main.MessageType.Error);
                clsLog.main.WriteLogFile("Fail JSON on GetPassword.. ErrorCode = 1", clsLog.main.LogType.Error);
                return true;
            }
            else if (errorCode == 2)
            {
                szMsg = clsLang.clsLang.msg_password_not_register_email;
                clsCommon.main.ShowMyMessageBox(parent, szMsg, MessageBoxButtons.OK, clsCommon.main.MessageType.Error);
                clsLog.main.WriteLogFile("Fail JSON on GetPassword.. ErrorCode = 2", clsLog.main.LogType.Error);
                return true;
            }
            else if (errorCode == 3)
            {
                szMsg = clsLang.clsLang.msg_password_not_register_password;
                clsCommon.main.ShowMyMessageBox(parent, szMsg, MessageBoxButtons.OK, clsCommon.main.MessageType.Error);
                clsLog.main.WriteLogFile("Fail JSON on GetPassword.. ErrorCode = 3", clsLog.main.LogType.Error);
                return true;
            }
            else
            {
                // Any other code shows a generic error and logs the whole reply text.
                szMsg = clsLang.clsLang.msg_register_internal_error;
                clsCommon.main.ShowMyMessageBox(parent, szMsg, MessageBoxButtons.OK, clsCommon.main.MessageType.Error);
                clsLog.main.WriteLogFile(string.Format("Fail JSON on GetPassword.. ErrorCode = internal error. JSON={0}", szJSON), clsLog.main.LogType.Error);
                return false;
            }

        }

        /// <summary>
        /// Asks the server to send the license keys for g_EMail to that address and reports it in a
        /// message box; it returns true for codes 0 and 1 and false otherwise.
        /// </summary>
        public static bool GetLicenseKey(Form parent)
        {
            string szMsg = "";

            if (!clsWEB.clsWEB.IsConnectedToWEB())
            {
                szMsg = clsLang.clsLang.msg_register_network_fail;
                clsCommon.main.ShowMyMessageBox(parent, szMsg, MessageBoxButtons.OK, clsCommon.main.MessageType.Error);
                clsLog.main.WriteLogFile("Get License Key from Server. -- Not connected internet. return Error_Network", clsLog.main.LogType.Error);
                return false;
            }

            string postURL = "http://203.0.113.25/prg/sp_GetLicenseKey.asp";
            // The request is keyed by e-mail rather than serial number, so it depends on g_EMail
            // having been loaded from storage or from a site reply.
            string postData = "PC=" + ((int)clsGlobal.clsGlobal.g_ProductType).ToString() + "&EMAIL=" + clsGlobal.clsGlobal.g_EMail + "&LC=" + clsLang.clsLang.g_LanguageCode;

            int iTimeOut = 60000;
            string szJSON = "";
            string szError = "";
            bool bRet = clsWEB.clsWEB.GetDataFromWEB(postURL, postData, iTimeOut, ref szJSON, ref szError);

            if (!bRet)
            {
                clsCommon.main.ShowMyMessageBox(parent, szError, MessageBoxButtons.OK, clsCommon.main.MessageType.Error);
                clsLog.main.WriteLogFile("Fail Get LicenseKey from Server", clsLog.main.LogType.Error);
                return false;
            }

            if (szJSON.Length == 0)
            {
                szMsg = string.Format(clsLang.clsLang.msg_com_error_01, "[GetLicenseKey:Length=0]");
                clsCommon.main.ShowMyMessageBox(parent, szMsg, MessageBoxButtons.OK, clsCommon.main.MessageType.Error);
                clsLog.main.WriteLogFile("return value is blank on Get LicenseKey from Server", clsLog.main.LogType.Error);
                return false;
            }

            var jsonResult = JObject.Parse(szJSON);
            var errorCode = (int)jsonResult.SelectToken("ErrorCode");

            // The address shown is g_EMail masked, not a value from the reply.
            if (errorCode == 0)
            {


                string email = clsGlobal.clsGlobal.g_EMail;

                email = clsCommon.main.SetEMailMask(email);

                szMsg = string.Format(clsLang.clsLang.msg_licensekey_success_send, email);
                clsCommon.main.ShowMyMessageBox(parent, szMsg, MessageBoxButtons.OK, clsCommon.main.MessageType.Notify);
                return true;
            }
            else if (errorCode == 1)  //useYn이 0이 전혀 없는 경우 
            {
                // Code 1 is an answered request with no key to send; it shows an informational
                // message and returns true.
                string email = clsGlobal.clsGlobal.g_EMail;
                email = clsCommon.main.SetEMailMask(email);

                szMsg = string.Format(clsLang.clsLang.msg_licensekey_not_exist, email);
                clsCommon.main.ShowMyMessageBox(parent, szMsg, MessageBoxButtons.OK, clsCommon.main.MessageType.Notify);
                return true;
            }
            else
            {
                // Any other code shows a generic error and logs the whole reply text.
                szMsg = clsLang.clsLang.msg_register_internal_error;
                clsCommon.main.ShowMyMessageBox(parent, szMsg, MessageBoxButtons.OK, clsCommon.main.MessageType.Error);
                clsLog.main.WriteLogFile(string.Format("Fail JSON on GetLicenseKey.. ErrorCode = internal error. JSON={0}", szJSON), clsLog.main.LogType.Error);
                return false;
            }

        }


        /// <summary>
        /// Makes one status check per call until g_IsCheckedRegister is set; repetition is up to
        /// the caller. It never shows dialogs or returns a result, but the site call still updates
        /// clsGlobal and storage on success.
        /// </summary>
        public static void RetryCheckedRegisterUntilSuccess()
        {
            // Once any check has produced a definite answer, including one made by CheckRegister,
            // further calls do nothing.
            if (clsGlobal.clsGlobal.g_IsCheckedRegister)
            {
                return;
            }

            // Counted before the request so the log shows the attempt number, e.g. the third call
            // logs try=3.
            dwCntOfRegisterRetry++;

            string szEMail = "";
            // Uses the current serial number with no reactivation key and no e-mail request.
            RegisterType retRegisterType = GetProdInformationFromSite(clsGlobal.clsGlobal.g_SerialNo, "", false, ref szEMail);

            switch (retRegisterType)
            {
                // Network and DB errors leave g_IsCheckedRegister false, so the next call tries
                // again.
                case RegisterType.Error_Network:
                    clsLog.main.WriteLogFile("Retry CheckRegister until Connected :: try=" + dwCntOfRegisterRetry.ToString() + " :: Error_NetWork", clsLog.main.LogType.Error);
                    break;
                case RegisterType.Error_DB:
                    clsLog.main.WriteLogFile("Retry CheckRegister until Connected :: try=" + dwCntOfRegisterRetry.ToString() + " :: Error_DB", clsLog.main.LogType.Error);
                    break;
                // Every other outcome, refusals and expiry included, sets the flag and ends the
                // retries for this session.
                case RegisterType.Error_WrongSerialNo:
                    clsLog.main.WriteLogFile("Retry CheckRegister until Connected :: try=" + dwCntOfRegisterRetry.ToString() + " :: Error_WrongSerialNo", clsLog.main.LogType.Error);
                    clsGlobal.clsGlobal.g_IsCheckedRegister = true;
                    break;
                case RegisterType.Error_DuplicateSerialNo:
                    clsLog.main.WriteLogFile("Retry CheckRegister until Connected :: try=" + dwCntOfRegisterRetry.ToString() + " :: Error_DuplicateSerialNo", clsLog.main.LogType.Error);
                    clsGlobal.clsGlobal.g_IsCheckedRegister = true;
                    break;
                case RegisterType.Error_WrongReActivateKey:
                    clsLog.main.WriteLogFile("Retry CheckRegister until Connected :: try=" + dwCntOfRegisterRetry.ToString() + " :: Error_WrongReActivateKey", clsLog.main.LogType.Error);
                    clsGlobal.clsGlobal.g_IsCheckedRegister = true;
                    break;
                case RegisterType.Expired:
                    clsLog.main.WriteLogFile("Retry CheckRegister until Connected :: try=" + dwCntOfRegisterRetry.ToString() + " :: Expired", clsLog.main.LogType.Error);
                    clsGlobal.clsGlobal.g_IsCheckedRegister = true;
                    break;
                default:
                    clsLog.main.WriteLogFile("Retry CheckRegister until Connected :: try=" + dwCntOfRegisterRetry.ToString() + " :: Normal", clsLog.main.LogType.Information);
                    clsGlobal.clsGlobal.g_IsCheckedRegister = true;
                    break;

            }
        }

        /// <summary>
        /// Stores the encrypted serial number in a LocalMachine registry value whose name is "Data"
        /// plus the product class, e.g. class 3 uses "Data3"; GetSerialNoToRegistry reads the same
        /// name.
        /// </summary>
        public static void SetSerialNoToRegistry(int dwProdClass, string szSerialNo)
        {
            string szRegisterKeyName = "Data" + dwProdClass.ToString();
            string szTempSerialNo = clsCommon.main.EncryptString(szSerialNo);
            comRegistry.main.MyRegistrySetValue(Microsoft.Win32.RegistryHive.LocalMachine, "SOFTWARE\\PartWinClass", szRegisterKeyName, szTempSerialNo, Microsoft.Win32.RegistryValueKind.String);
        }

        /// <summary>
        /// Reads and decrypts the serial number written by SetSerialNoToRegistry for the same
        /// product class. szSerialNo is "" unless the value exists and decrypts to exactly 23
        /// characters.
        /// </summary>
        public static void GetSerialNoToRegistry(int dwProdClass, ref string szSerialNo)
        {
            bool bRet = false;

            // Cleared first so every path that rejects the value returns an empty string.
            szSerialNo = "";
            string szRegisterKeyName = "Data" + dwProdClass.ToString();
            string szTempSerialNo = "";
            // The object is passed by reference and read back with ToString, so both a null result
            // and an empty string count as no value.
            Object pData = new StringBuilder(256);
            bRet = comRegistry.main.MyRegistryGetValue(Microsoft.Win32.RegistryHive.LocalMachine, "SOFTWARE\\PartWinClass", szRegisterKeyName, ref pData, Microsoft.Win32.RegistryValueKind.String);
            if (pData != null && pData.ToString().Length > 0)
            {
                szTempSerialNo = pData.ToString();
            }
            if (szTempSerialNo.Length > 0)
            {
                szTempSerialNo = clsCommon.main.DecryptString(szTempSerialNo);
                // Any decrypted length other than 23 is discarded, so a value with a different
                // length is treated as absent.
                if (szTempSerialNo.Length == 23)
                {
                    szSerialNo = szTempSerialNo;
                }
            }
        }


        public static void GetLicenseSerialInfoFromAutoSetup()
        {
            
        }

        /// <summary>
        /// Asks the server whether a license key can still be linked before SetLinkLicenseKey is
        /// used, showing a message box with no owner window on each refusal. It returns false for
        /// connection failures, empty replies and codes -1, 2, 4 and 5, and true for code 0 and any
        /// other code, such as 1 or 3.
        /// </summary>
        public static bool CheckLicenseAvailable(string szLicenseKey)
        {
            string szMsg = "";

            if (!clsWEB.clsWEB.IsConnectedToWEB())
            {
                szMsg = clsLang.clsLang.msg_register_network_fail;
                clsLog.main.WriteLogFile(szMsg + ":CheckLicenseAvailable" , clsLog.main.LogType.Error);
                clsCommon.main.ShowMyMessageBox(null, szMsg, MessageBoxButtons.OK, clsCommon.main.MessageType.Error);
                return false;
            }


            TimeSpan utcOffSet = TimeZoneInfo.Local.GetUtcOffset(DateTime.Now);
            string postURL = "http://203.0.113.25/prg/sp_LinkLicenseKey_Available.asp";
            // Only the product type, key and UTC offset are sent; no serial number is involved in
            // this check.
            string postData = "PC=" + ((int)clsGlobal.clsGlobal.g_ProductType).ToString() + "&LK=" + szLicenseKey + "&UTC=" + utcOffSet.TotalHours.ToString();

            int iTimeOut = 60000;
            string szJSON = "";
            string szError = "";
            bool bRet =  
             clsWEB.clsWEB.GetDataFromWEB(postURL, postData, iTimeOut, ref szJSON, ref szError);

            if (!bRet)
            {
                szMsg = clsLang.clsLang.msg_register_network_fail;
                clsLog.main.WriteLogFile(szMsg+":CheckLicenseAvailable (GetDataFromWEB)", clsLog.main.LogType.Error);
                clsCommon.main.ShowMyMessageBox(null, szMsg, System.Windows.Forms.MessageBoxButtons.OK, clsCommon.main.MessageType.Error);
                return false;
            }
            if (szJSON.Length == 0)
            {
                szMsg = clsLang.clsLang.msg_register_internal_error;
                clsLog.main.WriteLogFile(szMsg + ":CheckLicenseAvailable (GetDataFromWEB..Length=0)", clsLog.main.LogType.Error);
                clsCommon.main.ShowMyMessageBox(null, szMsg, System.Windows.Forms.MessageBoxButtons.OK, clsCommon.main.MessageType.Error);
                return false;
            }


            var jsonResult = JObject.Parse(szJSON);
            var errorCode = (int)jsonResult.SelectToken("ErrorCode");

            
            // Each refusal code has its own localized message, which is logged with a tag and
            // shown to the user.
            switch (errorCode)
            {
                case 0:
                
                return true;

                case -1:
                szMsg = clsLang.clsLang.msg_register_internal_error;
                clsLog.main.WriteLogFile(szMsg + ":CheckLicenseAvailable (ErrorCode=-1)", clsLog.main.LogType.Error);
                clsCommon.main.ShowMyMessageBox(null, szMsg, System.Windows.Forms.MessageBoxButtons.OK, clsCommon.main.MessageType.Error);
                return false;

                case 2:
                szMsg = clsLang.clsLang.msg_register_wrong_licensekey;
                clsLog.main.WriteLogFile(szMsg + ":CheckLicenseAvailable (wrong license key)", clsLog.main.LogType.Error);
                clsCommon.main.ShowMyMessageBox(null, szMsg, System.Windows.Forms.MessageBoxButtons.OK, clsCommon.main.MessageType.Error);
                return false;

                case 4:
                szMsg = clsLang.clsLang.msg_license_used_all;
                clsLog.main.WriteLogFile(szMsg + ":CheckLicenseAvailable (Use all license keys)", clsLog.main.LogType.Error);
                clsCommon.main.ShowMyMessageBox(null, szMsg, System.Windows.Forms.MessageBoxButtons.OK, clsCommon.main.MessageType.Error);
                return false;

                case 5:
                szMsg = clsLang.clsLang.msg_register_expired;
                clsLog.main.WriteLogFile(szMsg + ":CheckLicenseAvailable (Expired)", clsLog.main.LogType.Error);
                clsCommon.main.ShowMyMessageBox(null, szMsg, System.Windows.Forms.MessageBoxButtons.OK, clsCommon.main.MessageType.Error);
                return false;

                default:
                    return true;
            }
        }
        



        /// <summary>
        /// Uploads a policy file name and time for the current linked license and returns true only
        /// for code 0. It shows message boxes for connection and empty-reply failures, but a
        /// non-zero code returns false silently.
        /// </summary>
        public static bool SetServerPolicyInfo(Form parent, string szUploadFileName, string szUploadPolicyTime)
        {
            string szMsg = "";

            if (!clsWEB.clsWEB.IsConnectedToWEB())
            {
                szMsg = clsLang.clsLang.msg_register_network_fail;
                clsCommon.main.ShowMyMessageBox(parent, szMsg, MessageBoxButtons.OK, clsCommon.main.MessageType.Error);
                clsLog.main.WriteLogFile("SetServerPolicyInfo. -- Not connected internet. return Error_Network", clsLog.main.LogType.Error);
                return false;
            }

            string postURL = "http://203.0.113.25/prg/sp_SetServerPolicyInfo.asp";
            // Only the first eight characters of g_Link_LicenseKey identify the license, so the
            // key must hold at least eight characters or Substring throws.
            string postData = "PC=" + ((int)clsGlobal.clsGlobal.g_ProductType).ToString() + "&LKEY=" + clsGlobal.clsGlobal.g_Link_LicenseKey.Substring(0, 8) + 
                                "&POLICYFILE=" + szUploadFileName+"&POLICYTIME="+szUploadPolicyTime;

            int iTimeOut = 60000;
            string szJSON = "";
            string szError = "";
            bool bRet = clsWEB.clsWEB.GetDataFromWEB(postURL, postData, iTimeOut, ref szJSON, ref szError);

            if (!bRet)
            {
                clsCommon.main.ShowMyMessageBox(parent, szError, MessageBoxButtons.OK, clsCommon.main.MessageType.Error);

                clsLog.main.WriteLogFile("Fail SetServerPolicyInfo", clsLog.main.LogType.Error);
                return false;
            }
            if (szJSON.Length == 0)
            {
                szMsg = string.Format(clsLang.clsLang.msg_com_error_01, "[SetServerPolicyInfo:Length=0]");
                clsCommon.main.ShowMyMessageBox(parent, szMsg, MessageBoxButtons.OK, clsCommon.main.MessageType.Error);
                clsLog.main.WriteLogFile("return value is blank on SetServerPolicyInfo from Server", clsLog.main.LogType.Error);
                return false;
            }

            var jsonResult = JObject.Parse(szJSON);
            var errorCode = (int)jsonResult.SelectToken("ErrorCode");

            if (errorCode == 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Fetches the policy file name and time stored for the current linked license, using the
        /// same eight-character key prefix as SetServerPolicyInfo.
        /// </summary>
        public static bool GetServerPolicyInfo(Form parent, ref string szUploadFileName, ref string szUploadPolicyTime)
        {
            // Outputs are cleared first, so every false return leaves both as "".
            szUploadFileName = "";
            szUploadPolicyTime = "";
            string szMsg = "";

            if (!clsWEB.clsWEB.IsConnectedToWEB())
            {
                szMsg = clsLang.clsLang.msg_register_network_fail;
                clsCommon.main.ShowMyMessageBox(parent, szMsg, MessageBoxButtons.OK, clsCommon.main.MessageType.Error);
                clsLog.main.WriteLogFile("GetServerPolicyInfo. -- Not connected internet. return Error_Network", clsLog.main.LogType.Error);
                return false;
            }

            string postURL = "http://203.0.113.25/prg/sp_GetServerPolicyInfo.asp";
            string postData = "PC=" + ((int)clsGlobal.clsGlobal.g_ProductType).ToString() + "&LKEY=" + clsGlobal.clsGlobal.g_Link_LicenseKey.Substring(0, 8);

            int iTimeOut = 60000;
            string szJSON = "";
            string szError = "";
            bool bRet = clsWEB.clsWEB.GetDataFromWEB(postURL, postData, iTimeOut, ref szJSON, ref szError);

            // Unlike SetServerPolicyInfo, failures after the connection check are only logged and
            // no message box is shown.
            if (!bRet)
            {
                clsLog.main.WriteLogFile("Fail GetServerPolicyInfo", clsLog.main.LogType.Error);
                return false;
            }
            if (szJSON.Length == 0)
            {
                szMsg = string.Format(clsLang.clsLang.msg_com_error_01, "[GetServerPolicyInfo:Length=0]");
                clsLog.main.WriteLogFile("return value is blank on GetServerPolicyInfo from Server", clsLog.main.LogType.Error);
                return false;
            }

            var jsonResult = JObject.Parse(szJSON);
            var errorCode = (int)jsonResult.SelectToken("ErrorCode");

            if (errorCode == 0)
            {
                // A missing PolicyFile gives "", and a missing PolicyTime gives "0".
                szUploadFileName = (null != jsonResult.SelectToken("PolicyFile")) ? (string)jsonResult.SelectToken("PolicyFile") : "";
                int policyTime = (null != jsonResult.SelectToken("PolicyTime")) ? (int)jsonResult.SelectToken("PolicyTime") : 0;
                // The integer time is returned as text, e.g. 3600 becomes "3600", matching the
                // string form SetServerPolicyInfo sends.
                szUploadPolicyTime = policyTime.ToString();
                return true;
            }
            return false;
        }

    }
}
