using System;
using System.Runtime.InteropServices;
using System.Text;

namespace clsItls
{
    /******************************************
    * 파일 접근 보호(File Access Protection) 드라이버 래퍼
    *****************************************/
    public class clsItls
    {
        // 읽기 전용: 쓰기, 삭제, 이름 변경, 생성 차단
        public static uint G_OperationReadOnly_SelfProtect = 0x0000001E;
        // 숨김: 열기와 목록 조회 차단
        public static uint G_OperationHide_SelfProtect = 0x00000301;

        public static string g_AFP_Password = "<AFP_PASSWORD>";
        public static string g_MyExcludeProcess = "FolderProtect.exe*";
        public static string g_AFP_SystemExcludeProcess = "mmc.exe*|wmiprvse.exe*|winlogon.exe*|NTsystem*|svchost.exe*|smss.exe*|lsass.exe*|consent.exe*|csrss.exe*|conhost.exe*|dllhost.exe*|dwm.exe*|taskhost.exe*|explorer.exe*|audiodg.exe*|MsMpEng.exe*|SearchIndexer.exe*";

        /******************************************
        * File Driver 설정값
        *****************************************/
        [DllImport("FIntDrv.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        private static extern int Flt_FIInit();

        [DllImport("FIntDrv.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        private static extern bool Flt_FIDeInit(int dwHandle);

        [DllImport("FIntDrv.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        private static extern bool Flt_FIChangePassword(int dwHandle, string szNewPassword);

        [DllImport("FIntDrv.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        private static extern int Flt_FIAddEntry(int dwHandle, string szPassword, uint dwOperation, string sFileInc, string sFileExc, string sUsers, string sProcExc, int dwValid, bool isSaveToRegistry);

        [DllImport("FIntDrv.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        private static extern bool Flt_FIGetNumEntries(int dwHandle, ref int dwEntries, string szPassword);

        [DllImport("FIntDrv.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        private static extern bool Flt_FIGetEntryID(int dwHandle, int dwEntryId, string szPassword, StringBuilder psFileInc, ref uint dwOperation);

        [DllImport("FIntDrv.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        private static extern bool Flt_FIRemoveEntry(int dwHandle, int dwEntryId, string szPassword);

        [DllImport("FIntDrv.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        private static extern bool Flt_FISaveToRegistry(int dwHandle, string szPassword);

        /// <summary>Returns the driver handle, above 0 when the driver is loaded.</summary>
        public static int InitializeDriver()
        {
            int dwHandle = Flt_FIInit();

            if (dwHandle <= 0)
                clsLog.main.WriteLogFile("Error. Initialize Driver (File)", clsLog.main.LogType.Error);
            else
                clsLog.main.WriteLogFile("Success. Initialize Driver (File)", clsLog.main.LogType.Information);

            return dwHandle;
        }

        public static bool ChangeDriverPassword(int dwHandle, string szNewPassword)
        {
            bool Result = Flt_FIChangePassword(dwHandle, szNewPassword);
            if (!Result)
                clsLog.main.WriteLogFile("Error. Change Driver Password (File)", clsLog.main.LogType.Error);
            return Result;
        }

        public static bool TerminateDriver(int dwHandle)
        {
            bool Result = Flt_FIDeInit(dwHandle);

            if (!Result)
                clsLog.main.WriteLogFile("Error. Terminate Driver (File)", clsLog.main.LogType.Error);
            else
                clsLog.main.WriteLogFile("Success. Terminate Driver (File)", clsLog.main.LogType.Information);

            return Result;
        }

        /// <summary>
        /// sFileInc starts with the policy ID ("[Self]|..."). Returns the entry ID, negative on failure.
        /// </summary>
        public static int AddPolicy(int dwHandle, uint dwOperation, string sFileInc, string sFileExc, string sUsers, string sProcExc, int dwValid, bool isSaveToRegistry)
        {
            int nRet = Flt_FIAddEntry(dwHandle, g_AFP_Password, dwOperation, sFileInc, sFileExc, sUsers, sProcExc, dwValid, isSaveToRegistry);
            if (nRet < 0)
                clsLog.main.WriteLogFile("Error. Add Policy (File) " + sFileInc, clsLog.main.LogType.Error);
            return nRet;
        }

        /// <summary>
        /// Removes every entry whose include list contains szPolicyID. True when at least one matched and
        /// every match was removed, as in clsRegProtect.RegProt_ReleasePolicy.
        /// </summary>
        public static bool ReleasePolicy(int dwHandle, string szPolicyID)
        {
            int dwEntries = 0;
            uint dwOperation = 0;

            if (szPolicyID.Length <= 0) return false;

            bool Result = Flt_FIGetNumEntries(dwHandle, ref dwEntries, g_AFP_Password);
            if (!Result)
                return Result;

            StringBuilder psFileInc = new StringBuilder(8192);
            bool bRemoved = false;
            bool bRemoveFailed = false;
            for (int i = (dwEntries - 1); i >= 0; i--)
            {
                psFileInc.Length = 0;
                if (Flt_FIGetEntryID(dwHandle, i, g_AFP_Password, psFileInc, ref dwOperation) &&
                    psFileInc.ToString().IndexOf(szPolicyID, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    if (Flt_FIRemoveEntry(dwHandle, i, g_AFP_Password)) bRemoved = true; else bRemoveFailed = true;
                }
            }
            return bRemoved && !bRemoveFailed;
        }

        public static bool SaveToRegistry(int dwHandle)
        {
            return Flt_FISaveToRegistry(dwHandle, g_AFP_Password);
        }
    }
}
