/*
 * Wraps the native FIntReg.dll registry-filter interface in static methods that log each outcome
 * through clsLog.main and hand back a success flag, a count or an entry index. Each policy entry
 * carries include and exclude patterns for registry paths and for processes, plus a protection
 * bitmask built from ARPType bits. The lookup-based methods first ask the DLL for the entry count,
 * then read each entry by index into 8192-character buffers and match on its file-include string.
 * RegProt_SetApplyPolicy builds a whole entry from a header, a key and a mask, using the shared
 * password and exclusion lists held in the static fields.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;
using System.Security.Principal;
using System.Security.Permissions;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;


namespace clsRegProtect
{
    /******************************************
   * ScreenWM 에서 사용하는 설정값
   *****************************************/
    public class clsRegProtect
    {
        /// <summary>
        /// Four single bits OR-ed together: 0x10000 | 0x20000 | 0x40 | 0x80 gives 0x000300C0. This
        /// is a public static field, not a constant, so any caller can change it at run time.
        /// </summary>
        public static uint G_OperationHide = (uint)(ARPType.ARP_HIDEKEY | ARPType.ARP_HIDEVALUE | ARPType.ARP_ENUMKEY | ARPType.ARP_ENUMVALUE);
        /// <summary>
        /// Holds only the open-key bit, 0x2. No query bit such as ARP_QUERYVALUE is included.
        /// </summary>
        public static uint G_OperationRead = (uint)ARPType.ARP_OPENKEY;
        /// <summary>
        /// 0x8 | 0x10 | 0x20 | 0x800 | 0x1000 | 0x200000 gives 0x00201838. Like the other masks it
        /// is a uint, so it can be passed straight as dwProtection.
        /// </summary>
        public static uint G_OperationWrite = (uint)(ARPType.ARP_CREATEKEY | ARPType.ARP_DELETEKEY | ARPType.ARP_DELETEVALUE | ARPType.ARP_SETVALUE | ARPType.ARP_SETVALUEEX | ARPType.ARP_RENAMEKEY);

        /// <summary>
        /// RegProt_SetApplyPolicy always passes this shared password, whatever password other
        /// callers supply to the other wrappers.
        /// </summary>
        public static string g_ARP_Password = "<ARP_PASSWORD>";
        /// <summary>
        /// Process patterns are separated by '|', and each name ends in '*' so that it matches as a
        /// prefix pattern.
        /// </summary>
        public static string g_ARP_SystemExcludeProcess = "mmc.exe*|wmiprvse.exe*|winlogon.exe*|NTsystem*|svchost.exe*|smss.exe*|rundll32.exe*|lsass.exe*|consent.exe*|csrss.exe*|conhost.exe*|dllhost.exe*|dwm.exe*|taskhost.exe*|explorer.exe*|audiodg.exe*|LDISCN32.EXE*|GatherProducts.exe*";
        /// <summary>
        /// RegProt_SetApplyPolicy appends this list after clsItls.clsItls.g_MyExcludeProcess to
        /// form the process-exclude string. Here the entry "system" has no trailing '*', unlike its
        /// neighbours.
        /// </summary>
        public static string g_ARP_DefExcludeProcess_GPO = "wmiprvse.exe*|winlogon.exe*|system|svchost.exe*|smss.exe*|rundll32.exe*|lsass.exe*|consent.exe*|csrss.exe*|conhost.exe*|dllhost.exe*|dwm.exe*|taskhost.exe*|explorer.exe*|audiodg.exe*"; // for GPO
        /// <summary>
        /// Same '|'-separated, '*'-suffixed format as the lists above.
        /// </summary>
        public static string g_ARP_DefExcludeProcess_Browser = "IExplore.exe*|Chrome.exe*|Safari.exe*|FireFox.exe*|Opera.exe*|MicroSoftEdge.exe*|MicroSoftEdgeCP.exe*";  // for browser

        public const int ARP_FLAG_SAVE_ENTRY_ON_SHUTDOWN          = 0x00000004;     // If present, all of the filter entry in the registry will be saved when OS shutdown/reboot.
        
        /// <summary>
        /// Each member is a distinct single bit, so members combine with '|' into one uint mask.
        /// Bit 0x1 is not assigned.
        /// </summary>
        public enum ARPType : uint
        {
            ARP_OPENKEY     = 0x00000002,
            ARP_FLUSHKEY    = 0x00000004,
            ARP_CREATEKEY   = 0x00000008,
            ARP_DELETEKEY   = 0x00000010,
            ARP_DELETEVALUE = 0x00000020,

            ARP_ENUMKEY     = 0x00000040,
            ARP_ENUMVALUE   = 0x00000080,

            ARP_QUERYINFO   = 0x00000100,
            ARP_QUERYVALUE  = 0x00000200,
            ARP_QUERYVALEX  = 0x00000400,
            ARP_SETVALUE    = 0x00000800,
            ARP_SETVALUEEX  = 0x00001000,

            ARP_REMAPKEY    = 0x00002000,
            ARP_QUERYMULVAL = 0x00004000,
            ARP_CREATEDYN   = 0x00008000,
         
            ARP_HIDEKEY     = 0x00010000,
            ARP_HIDEVALUE   = 0x00020000,
         
            ARP_LOADKEY     = 0x00040000,
            ARP_UNLOADKEY   = 0x00080000,
         
            ARP_SETINFO     = 0x00100000,
            ARP_RENAMEKEY   = 0x00200000,

        };

        /******************************************
        * Register Driver 설정값
       *****************************************/
        [DllImport("FIntReg.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        private static extern bool Flt_RIInit();

        /// <summary>
        /// SetLastError = true lets Marshal.GetLastWin32Error read the DLL's last error right after
        /// a call that fails.
        /// </summary>
        [DllImport("FIntReg.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        private static extern bool Flt_RIDeInit();

        [DllImport("FIntReg.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        private static extern bool Flt_RIClear(string szPassword);

        [DllImport("FIntReg.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        private static extern bool Flt_RIActivate(string szPassword);

        [DllImport("FIntReg.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        private static extern bool Flt_RIDeactivate(string szPassword);

        [DllImport("FIntReg.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        private static extern bool Flt_RIGetNumEntries(ref int dwEntries, string szPassword);

        /// <summary>
        /// Returns an int rather than a bool. RegProt_SetApplyPolicy treats any negative value as
        /// failure and zero or above as success.
        /// </summary>
        [DllImport("FIntReg.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        private static extern int Flt_RIAddEntry(string szPassword, string sFileInc, string sFileExc, string sProcInc, string sProcExc, bool bActive, uint dwFlag, uint dwTimeOut, uint dwProtection, bool isSaveToRegistry);

        /// <summary>
        /// The DLL writes into the four StringBuilders, so their capacity sets how much text can
        /// come back. The two ref parameters return the entry's active state and protection mask.
        /// </summary>
        [DllImport("FIntReg.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        private static extern bool Flt_RIGetEntryID
        (
            int dwEntryId,
            string szPassword,
            StringBuilder psFileInc,
            StringBuilder psFileExc,
            StringBuilder psProcInc,
            StringBuilder psProcExc,
            ref bool bActive,
            ref uint dwProtection
        );


        [DllImport("FIntReg.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        private static extern bool Flt_RISetEnableEntry(int dwEntryId, string szPassword, bool bActive);

        [DllImport("FIntReg.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        private static extern bool Flt_RIRemoveEntry(int dwEntryId, string szPassword);

        [DllImport("FIntReg.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        private static extern int Flt_RIGetEntryFromName(string szPassword, string sFileInc, string sFileExc);

        // WebCam Filtering
        [DllImport("FIntReg.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        public static extern void InitializeWebCamInformation();

        [DllImport("FIntReg.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        public static extern void AddWebCamInformation(int AllowOrDisallow, int SignatureOrProcess, string szValue);

        [DllImport("FIntReg.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        public static extern void DisplayWebCamInformation();

        // Notify Message Function
        [DllImport("FIntReg.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        public static extern void InitializeCallbackString(int dwStack, int dwShowMethod, int dwKillProcess, string szAlertTitle, string szProgramDetail, string szNotifyMessage, string szApplication, string szSignature, string szLocation, string szApplyTo, string szAboutApplication, string szAboutCompany, string szTackAction, string szAlways, string szUntilReboot, string szAllowButton, string szBlockButton);

        /// <summary>
        /// Passes a window handle into the DLL as a raw IntPtr.
        /// </summary>
        [DllImport("FIntReg.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        public static extern void GetMainAppHWND(IntPtr Hwnd);

        /// <summary>
        /// Calls Flt_RIInit with no password, logs Information on success or Error on failure, and
        /// returns the DLL's result unchanged.
        /// </summary>
        public static bool RegProt_InitializeDriver()
        {
            bool Result;

            Result = Flt_RIInit();

            if (!Result)
            {
                clsLog.main.WriteLogFile("Error. Initialize Driver (Registry)", clsLog.main.LogType.Error);
            }
            else
            {
                clsLog.main.WriteLogFile("Success. Initialize Driver (Registry)", clsLog.main.LogType.Information);
            }

            return Result;
        }


        /// <summary>
        /// Mirrors RegProt_InitializeDriver using Flt_RIDeInit, with the same logging and the same
        /// pass-through result.
        /// </summary>
        public static bool RegProt_TerminateDriver()
        {
            bool Result;

            Result = Flt_RIDeInit();

            if (!Result)
            {
                clsLog.main.WriteLogFile("Error. Terminate Driver (Registry)", clsLog.main.LogType.Error);
            }
            else
            {
                clsLog.main.WriteLogFile("Success. Terminate Driver (Registry)", clsLog.main.LogType.Information);
            }

            return Result;
        }

        /// <summary>
        /// The password goes to the DLL as given. Only the boolean outcome is logged and returned.
        /// </summary>
        public static bool RegProt_ClearEntries(string szPassword)
        {
            bool Result;
            Result = Flt_RIClear(szPassword);

            if (!Result)
            {
                clsLog.main.WriteLogFile("Error. Clear Entries (Registry)", clsLog.main.LogType.Error);
            }
            else
            {
                clsLog.main.WriteLogFile("Success. Clear Entries (Registry)", clsLog.main.LogType.Information);
            }
            return Result;
        }

        /// <summary>
        /// Same pattern as RegProt_ClearEntries, but calls Flt_RIActivate.
        /// </summary>
        public static bool RegProt_ActivateEntries(string szPassword)
        {
            bool Result;

            Result = Flt_RIActivate(szPassword);

            if (!Result)
            {
                clsLog.main.WriteLogFile("Error. Activate Entries (Registry)", clsLog.main.LogType.Error);
            }
            else
            {
                clsLog.main.WriteLogFile("Success. Activate Entries (Registry)", clsLog.main.LogType.Information);
            }

            return Result;
        }

        /// <summary>
        /// Same pattern again, calling Flt_RIDeactivate.
        /// </summary>
        public static bool RegProt_DeactivateEntries(string szPassword)
        {
            bool Result;

            Result = Flt_RIDeactivate(szPassword);

            if (!Result)
            {
                clsLog.main.WriteLogFile("Error. Deactivate Entries (Registry)", clsLog.main.LogType.Error);
            }
            else
            {
                clsLog.main.WriteLogFile("Success. Deactivate Entries (Registry)", clsLog.main.LogType.Information);
            }

            return Result;

        }

        /// <summary>
        /// Returns -1 when the count call fails, so a failure can be told apart from a valid count
        /// of zero. For example, a reported count of 3 is returned as 3.
        /// </summary>
        public static int RegProt_EnumEntry(string szPassword)
        {
            int dwEntries = 0;
            bool Result;
            Result = Flt_RIGetNumEntries(ref dwEntries, szPassword);
            
            if (Result) 
                return dwEntries;
            else
                return -1;
        }

        /// <summary>
        /// Strips a single leading '|' from sFileExc only when the string is longer than one
        /// character. "|A|B" becomes "A|B", "||A" becomes "|A", and a lone "|" is kept. A null
        /// sFileExc throws NullReferenceException on the Length check.
        /// </summary>
        public static int RegProt_AddPolicy(string szPassword, string sFileInc, string sFileExc, string sProcInc, string sProcExc, bool bActive, uint dwFlags, uint dwTimeout, uint dwProtection, bool isSaveToRegistry)
        {
            int nRet = -1;

            if (sFileExc.Length > 1)
            {
                if (sFileExc.Substring(0, 1) == "|")
                {
                    sFileExc = sFileExc.Substring(1, (sFileExc.Length - 1));
                }
            }

            // The DLL's return value is passed back untouched, so callers get its index or error
            // code directly.
            nRet = Flt_RIAddEntry(szPassword, sFileInc, sFileExc, sProcInc, sProcExc, bActive, dwFlags, dwTimeout, dwProtection, isSaveToRegistry);
            return nRet;
        }

        /// <summary>
        /// Removes every entry whose file-include string contains szOrigFI, ignoring case. An empty
        /// szOrigFI returns false at once, before any DLL call.
        /// </summary>
        public static bool RegProt_ReleasePolicy(string szPassword, string szOrigFI)
        {
            bool Result = false;
            int dwEntries = 0;
            bool bActive = false;
            uint dwProtection = 0;
            
            if(szOrigFI.Length <= 0) return Result;

            Result = Flt_RIGetNumEntries(ref dwEntries, szPassword);

            if (!Result)
                return Result;

            // One set of buffers is reused for the whole loop and cleared at the top of each pass,
            // so text from one entry cannot carry over into the next.
            StringBuilder psFileInc = new StringBuilder(8192);
            StringBuilder psFileExc = new StringBuilder(8192);
            StringBuilder psProcInc = new StringBuilder(8192);
            StringBuilder psProcExc = new StringBuilder(8192);

            // Success means that at least one entry matched and every matching entry was removed.
            bool bRemoved = false;
            bool bRemoveFailed = false;

            // The loop walks from the highest index down. If the DLL shifts later entries down
            // after a removal, the indices still to be visited stay valid.
            for (int i = (dwEntries - 1); i >= 0; i--)
            {
                psFileInc.Length = 0;
                psFileExc.Length = 0;
                psProcInc.Length = 0;
                psProcExc.Length = 0;
                bActive = false;
                dwProtection = 0;

                // An entry that cannot be read is skipped silently and does not affect the final
                // result.
                Result = Flt_RIGetEntryID(i, szPassword, psFileInc, psFileExc, psProcInc, psProcExc, ref bActive, ref dwProtection);
                if (Result)
                {
                    // Every entry that is read gets logged, whether or not it matches.
                    string s = string.Format("[Debug] RegProtect FileInc=[{0}] FileExc=[{1}] ProcInc=[{2}] ProcExc=[{3}] oper=[{4}] Status=[{5}]", psFileInc.ToString(), psFileExc.ToString(), psProcInc.ToString(), psProcExc.ToString(), dwProtection, bActive);
                    clsLog.main.WriteLogFile(s, clsLog.main.LogType.Information);

                    // This is a substring match, not an equality test. For example, szOrigFI "K"
                    // matches both "H|K" and "H|K\\Sub", so broader or nested entries are removed
                    // too.
                    if (psFileInc.ToString().IndexOf(szOrigFI, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        Result = Flt_RIRemoveEntry(i, szPassword);
                        if (Result) bRemoved = true; else bRemoveFailed = true;
                    }
                }
            }

            // Two matches with one failed removal gives false. No matches at all also gives false.
            return bRemoved && !bRemoveFailed;
        }

        /// <summary>
        /// Takes a position index instead of a name. The driver's entry count is fetched first so
        /// the index can be range-checked.
        /// </summary>
        public static bool RegProt_ReleasePolicyByIndex(string szPassword, int dwEntryID)
        {
            bool Result = false;
            int dwEntries = 0;

            Result = Flt_RIGetNumEntries(ref dwEntries, szPassword);

            if (!Result)
                return Result;

            // An ID from 0 to dwEntries - 1 is passed to the driver as given. No name check is made before removal.
            if (dwEntryID < 0 || dwEntryID >= dwEntries)
            {
                // This message is logged for negative IDs as well as IDs that are too large.
                clsLog.main.WriteLogFile(string.Format("current EntryID [{0}] is greate than dwEntries [{1}] on RegProt_ReleasePolicyByIndex", dwEntryID, dwEntries), clsLog.main.LogType.Error);
                return false;
            }

            Result = Flt_RIRemoveEntry(dwEntryID, szPassword);

            return Result;
        }

        /// <summary>
        /// The ref outputs are assigned only at the end, on full success. On any failure they keep
        /// the caller's values.
        /// </summary>
        public static bool RegProt_GetEntryID(int dwEntryID, string szPassword, ref string szFI, ref string szFE, ref string szPI, ref string szPE, ref uint dwProtection, ref bool bActive)
        {
            bool Result = false;
            int dwEntries = 0;
            bool bEntryActive = false;
            uint dwEntryProtection = 0;

            Result = Flt_RIGetNumEntries(ref dwEntries, szPassword);

            if (!Result)
                return Result;

            // The same bounds check as RegProt_ReleasePolicyByIndex, so an ID outside 0 to
            // dwEntries - 1 never reaches the DLL.
            if (dwEntryID < 0 || dwEntryID >= dwEntries)
            {
                clsLog.main.WriteLogFile(string.Format("current EntryID [{0}] is greate than dwEntries [{1}] on RegProt_GetEntryID", dwEntryID, dwEntries), clsLog.main.LogType.Error);
                return false;
            }

            StringBuilder psFileInc = new StringBuilder(8192);
            StringBuilder psFileExc = new StringBuilder(8192);
            StringBuilder psProcInc = new StringBuilder(8192);
            StringBuilder psProcExc = new StringBuilder(8192);

            psFileInc.Length = 0;
            psFileExc.Length = 0;
            psProcInc.Length = 0;
            psProcExc.Length = 0;
            bEntryActive = false;
            dwEntryProtection = 0;

            // A failed read returns false before anything is logged or assigned.
            Result = Flt_RIGetEntryID(dwEntryID, szPassword, psFileInc, psFileExc, psProcInc, psProcExc, ref bEntryActive, ref dwEntryProtection);
            if (!Result)
            {
                return Result;
            }

            string s = string.Format("[Debug] RegProtect FileInc=[{0}] FileExc=[{1}] ProcInc=[{2}] ProcExc=[{3}] oper=[{4}] Status=[{5}] on RegProt_GetEntryID", psFileInc.ToString(), psFileExc.ToString(), psProcInc.ToString(), psProcExc.ToString(), dwEntryProtection, bEntryActive);
            clsLog.main.WriteLogFile(s, clsLog.main.LogType.Information);

            // Each StringBuilder's contents are copied into the caller's strings.
            szFI = psFileInc.ToString();
            szFE = psFileExc.ToString();
            szPI = psProcInc.ToString();
            szPE = psProcExc.ToString();
            dwProtection = dwEntryProtection;
            bActive = bEntryActive;
            return true;
        }

        /// <summary>
        /// Uses the same case-insensitive substring match as RegProt_ReleasePolicy. It switches
        /// every matching entry to bSetEnable instead of removing it, and an empty szOrigFI returns
        /// false.
        /// </summary>
        public static bool RegProt_EnableDisablePolicy(string szPassword, string szOrigFI, bool bSetEnable)
        {
            bool Result = false;
            int dwEntries = 0;
            bool bActive = false;
            uint dwProtection = 0;
            
            if(szOrigFI.Length <= 0) return Result;

            Result = Flt_RIGetNumEntries(ref dwEntries, szPassword);

            if (!Result)
                return Result;

            StringBuilder psFileInc = new StringBuilder(8192);
            StringBuilder psFileExc = new StringBuilder(8192);
            StringBuilder psProcInc = new StringBuilder(8192);
            StringBuilder psProcExc = new StringBuilder(8192);

            // As in RegProt_ReleasePolicy: at least one entry matched and every matching entry was switched.
            bool bSwitched = false;
            bool bSwitchFailed = false;

            // Iterates from high to low, like RegProt_ReleasePolicy. Setting the enable flag does
            // not remove anything, so here the order matters only for the order of the log lines.
            for (int i = (dwEntries - 1); i >= 0; i--)
            {
                psFileInc.Length = 0;
                psFileExc.Length = 0;
                psProcInc.Length = 0;
                psProcExc.Length = 0;
                bActive = false;
                dwProtection = 0;

                Result = Flt_RIGetEntryID(i, szPassword, psFileInc, psFileExc, psProcInc, psProcExc, ref bActive, ref dwProtection);
                if (Result)
                {
                    string s = string.Format("[Debug] FileInc=[{0}] FileExc=[{1}] ProcInc=[{2}] ProcExc=[{3}] oper=[{4}] Status=[{5}] on RegProt_EnableDisable", psFileInc.ToString(), psFileExc.ToString(), psProcInc.ToString(), psProcExc.ToString(), dwProtection, bActive);
                    clsLog.main.WriteLogFile(s, clsLog.main.LogType.Information);

                    if ( psFileInc.ToString().IndexOf(szOrigFI, System.StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        // Each match is switched on its own. One failed switch makes the method
                        // return false, even though the other matching entries have already been
                        // switched.
                        Result = Flt_RISetEnableEntry(i, szPassword, bSetEnable);
                        if (Result) bSwitched = true; else bSwitchFailed = true;
                    }
                }
            }

            return bSwitched && !bSwitchFailed;
        }

        /// <summary>
        /// Builds one entry: file-include is szHeader + "|" + szKey (for example "H" and "K" give
        /// "H|K"), file-exclude is empty, process-include is "*", and the flags ask for the entry
        /// to be saved on shutdown.
        /// </summary>
        public static bool RegProt_SetApplyPolicy(string szHeader, string szKey, uint dwProtection)
        {
            bool Result = true;
            bool bActive = true;
            uint dwFlags = clsRegProtect.ARP_FLAG_SAVE_ENTRY_ON_SHUTDOWN;
            // 30000 is passed to the DLL as dwTimeOut without any conversion.
            uint dwTimeOut = 30000;
            int RegID;

            string szFI = "";
            string szFE = "";
            // "*" as the process-include pattern is paired with the exclusion list below.
            string szPI = "*";

            // If g_MyExcludeProcess is empty, this string starts with "|". RegProt_AddPolicy trims
            // a leading pipe only from the file-exclude argument, not from this one.
            string szPE = clsItls.clsItls.g_MyExcludeProcess + "|" + g_ARP_DefExcludeProcess_GPO;
            
            szFI = szHeader + "|" + szKey;
            
            // Result is still true here, so it fills the isSaveToRegistry argument. Because szFE
            // is empty, RegProt_AddPolicy's pipe trimming does nothing.
            RegID = RegProt_AddPolicy(g_ARP_Password, szFI, szFE, szPI, szPE, bActive, dwFlags, dwTimeOut, dwProtection, Result);
            // A negative return counts as failure. Any index of zero or above counts as success.
            if (RegID >= 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        // 등록된 레지스트리 정보를 강제로 저장하는 함수
        public static void RegProt_SaveToRegistry()
        {
            // The path is relative to the LocalMachine hive and is handed to
            // comRegistry.main.MyRegistryFlushKey, which owns the actual flush.
            string szRegPath = "System\\CurrentControlSet\\Services\\FAccReg\\Parameters";
            comRegistry.main.MyRegistryFlushKey(RegistryHive.LocalMachine, szRegPath);
        }
    }
}
