/*
 * Starts a file-access protection driver and a registry protection driver, and keeps the file
 * driver's handle in G_AFP_Handle. It also applies or removes a set of protection policies tagged
 * "[Self]" for the program's own files, folders and registry keys. DriverLoad must run before
 * SelfProtection, because SelfProtection does nothing while the handle is not positive.
 * DriverUnload stops both drivers. Whether policies are applied or removed, SelfProtection ends by
 * calling SaveToRegistry on both drivers.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using Microsoft.Win32;

using clsItls;
using clsRegProtect;

using clsCommon;
using clsLog;
using clsGlobal;


namespace clsSelfProtect
{
    public class clsSelfProtect
    {
        public const string gc_Pass = "Pass";
        public const string gc_IV = "12345678";
        /// <summary>
        /// Holds the handle returned by InitializeDriver. A value above 0 means the file driver is
        /// loaded; DriverUnload sets it back to 0.
        /// </summary>
        public static int G_AFP_Handle = 0;

        #region "Driver Load/Unload"
        public static void DriverLoad()
        {
            // Load File Access Protection
            G_AFP_Handle = clsItls.clsItls.InitializeDriver();
            
            // The password is changed only when there is a valid handle. The registry driver below
            // is started in every case.
            if(G_AFP_Handle > 0)
            {
                clsItls.clsItls.ChangeDriverPassword(G_AFP_Handle, clsItls.clsItls.g_AFP_Password);
            }

            // Load Registry Protection
            clsRegProtect.clsRegProtect.RegProt_InitializeDriver();
        }

        public static void DriverUnload()
        {
            // Unload Registry Protection. DriverLoad loads it whether or not the file driver loaded,
            // so it is terminated before the early return below.
            clsRegProtect.clsRegProtect.RegProt_TerminateDriver();

            // Returns early when the file driver is not loaded.
            if(G_AFP_Handle == 0)
                return;

            // Unload File Access Protection
            clsItls.clsItls.TerminateDriver(G_AFP_Handle);
            // Set back to 0 so that a second DriverUnload returns early, and SelfProtection
            // becomes a no-op until the next DriverLoad.
            G_AFP_Handle = 0;
        }
        #endregion

        //--------------------------------------------------------------------------
        // Function Name : SelfProtection
        // Parameters : bSet(IN) - 정책 적용(true) / 해제(false)
        // Return : void
        // Description : 프로그램 파일 및 레지스트리에 대한 자체 보호 정책을 적용 또는 해제한다
        //--------------------------------------------------------------------------
        public static void SelfProtection(bool bSet)
        {
            // This check also skips the registry policies, even when the registry driver loaded
            // and the file driver did not.
            if(G_AFP_Handle <= 0)
                return;

            const string c_ProtPolID = "[Self]";
            int nRetValue = -1;
            uint OperationFlags = 0;
            // Both exclude lists are pipe-separated. Each starts with the program's own processes
            // plus system entries, and server entries are added below.
            string szExcludeList = clsItls.clsItls.g_MyExcludeProcess + "|" + clsItls.clsItls.g_AFP_SystemExcludeProcess;
            string szARP_ExcludeList = clsItls.clsItls.g_MyExcludeProcess + "|" + clsRegProtect.clsRegProtect.g_ARP_SystemExcludeProcess;

            // A server list is added only when it is not empty, so the result never ends in a bare
            // "|".
            if(clsCommon.main.g_Server_AFP_ExcludeProcess != "")
            {
                szExcludeList += "|" + clsCommon.main.g_Server_AFP_ExcludeProcess;
            }

            if(clsCommon.main.g_Server_ARP_ExcludeProcess != "")
            {
                szARP_ExcludeList += "|" + clsCommon.main.g_Server_ARP_ExcludeProcess;
            }

            // Both final lists are written at Warning level on every call, whether policies are
            // being applied or removed.
            clsLog.main.WriteLogFile("[Debug] AFP Exclude File=" + szExcludeList, clsLog.main.LogType.Warning);
            clsLog.main.WriteLogFile("[Debug] ARP Exclude File=" + szARP_ExcludeList, clsLog.main.LogType.Warning);

            if(bSet == true)
            {
                // Existing "[Self]" policies are released first, so applying them again replaces
                // the old set instead of adding to it.
                clsItls.clsItls.ReleasePolicy(G_AFP_Handle, c_ProtPolID);
                clsRegProtect.clsRegProtect.RegProt_ReleasePolicy(clsRegProtect.clsRegProtect.g_ARP_Password, c_ProtPolID);

                // Making a whole policy list
                string szFPL = "";
                string szWPL = "";

                // Prevent an access to the program folder by ReadOnly
                OperationFlags = clsItls.clsItls.G_OperationReadOnly_SelfProtect;
                // The folder's own entry plus "\\*" for its contents, and support files in the
                // system folders. At the call, the list is prefixed with the policy ID, giving
                // "[Self]|<path>|<path>|...".
                szFPL = Application.StartupPath + "|"
                             + Application.StartupPath + "\\*|"
                             + clsGlobal.clsGlobal.g_System32Folder + "\\DrvForPr.dll|" + clsGlobal.clsGlobal.g_System32Folder + "\\DrvForPr.sys|"
                             + clsGlobal.clsGlobal.g_SystemX86Folder + "\\DrvForPr.dll|" + clsGlobal.clsGlobal.g_SystemX86Folder + "\\DrvForPr.sys|"

                             + clsGlobal.clsGlobal.g_System32Folder + "\\FIntCom.dll|"
                             + clsGlobal.clsGlobal.g_System32Folder + "\\FIntServ.exe|"
                             + clsGlobal.clsGlobal.g_System32Folder + "\\CryptStr.dll|"
                             + clsGlobal.clsGlobal.g_System32Folder + "\\SharpForms.dll|"
                             + clsGlobal.clsGlobal.g_System32Folder + "\\sqlite3.dll|"
                             + clsGlobal.clsGlobal.g_System32Folder + "\\FAccDrv.dll|"
                             + clsGlobal.clsGlobal.g_System32Folder + "\\Drivers\\FAccSim.sys|"
                             + clsGlobal.clsGlobal.g_System32Folder + "\\FIntDrv.dll|"
                             + clsGlobal.clsGlobal.g_System32Folder + "\\FAccReg.dll|"
                             + clsGlobal.clsGlobal.g_System32Folder + "\\Drivers\\FAccReg.sys|"
                             + clsGlobal.clsGlobal.g_System32Folder + "\\FIntReg.dll";

                // An exception pattern for the read-only policy.
                szWPL = "*\\Unins000.dat*";

                // nRetValue is overwritten by each AddPolicy call and never tested, so a failed
                // add does not stop the later ones.
                nRetValue = clsItls.clsItls.AddPolicy(G_AFP_Handle, OperationFlags, c_ProtPolID + "|" + szFPL, szWPL, "*", szExcludeList, 1, true);

                // Prevent an access to the data folder by Hide
                OperationFlags = clsItls.clsItls.G_OperationHide_SelfProtect;
                // Hides everything under the data folder except the Log folder, its contents, and
                // ProxyInfo.dat, which are listed in szWPL.
                szFPL = clsGlobal.clsGlobal.g_ProgramDataComFolder + "\\Screen Watermark\\*";
                szWPL = clsGlobal.clsGlobal.g_ProgramDataComFolder + "\\Screen Watermark\\Log" + "|" + clsGlobal.clsGlobal.g_ProgramDataComFolder + "\\Screen Watermark\\Log\\*" + "|" + clsGlobal.clsGlobal.g_ProgramDataComFolder + "\\Screen Watermark\\ProxyInfo.dat";

                nRetValue = clsItls.clsItls.AddPolicy(G_AFP_Handle, OperationFlags, c_ProtPolID + "|" + szFPL, szWPL, "*", szExcludeList, 1, true);

                // Protect the program and data folders themselves
                OperationFlags = 0x00800000;

                // The three folders themselves, without "\\*", with "|" passed as the exception
                // list. This is separate from the content policies above.
                szFPL = Application.StartupPath + "|"
                             + clsGlobal.clsGlobal.g_ProgramDataComFolder + "|"
                             + clsGlobal.clsGlobal.g_ProgramDataProdFolder;

                nRetValue = clsItls.clsItls.AddPolicy(G_AFP_Handle, OperationFlags, c_ProtPolID + "|" + szFPL, "|", "*", szExcludeList, 1, true);

                

                // Prevent write access to the program's registry keys
                uint Operation = clsRegProtect.clsRegProtect.G_OperationWrite;
                const uint dwFlags = clsRegProtect.clsRegProtect.ARP_FLAG_SAVE_ENTRY_ON_SHUTDOWN;
                const uint Timeout = 30000;

                string szRPL = "";
                // Wildcard registry patterns for the program's own key and its Run, RunOnce and
                // StartupApproved startup entries. They use the same "[Self]|" prefix, so the
                // release calls remove them too.
                szRPL = c_ProtPolID + "|"
                                   +"*dalmeTix\\Screen Watermark*|"
                                   +"*Microsoft\\Windows\\CurrentVersion\\Run\\Screen Watermark*|"
                                   +"*Microsoft\\Windows\\CurrentVersion\\RunOnce\\*Screen Watermark*|"
                                   +"*Microsoft\\Windows\\CurrentVersion\\Explorer\\StartupApproved\\Run\\Screen Watermark*";
                nRetValue = clsRegProtect.clsRegProtect.RegProt_AddPolicy(clsRegProtect.clsRegProtect.g_ARP_Password,
                                                                        szRPL,               //RPL
                                                                        "|",//Exception paths
                                                                        "*",        //User Names
                                                                        szARP_ExcludeList,     //Exclude image path
                                                                        true,       //Policy Valid
                                                                        dwFlags,                    //Flags: save the entry on shutdown
                                                                        Timeout,                    //Timeout
                                                                        Operation,          //Operation Flags
                                                                        true);                 //Gray Policy

                // Service keys for the drivers and the file access service, matched under any
                // ControlSet by the wildcard.
                szRPL = c_ProtPolID + "|"
                                   + "*System\\ControlSet*\\services\\FAccSim*|"
                                   + "*System\\ControlSet*\\services\\FAccReg*|"
                                   + "*System\\ControlSet*\\services\\FM-File Access Service*";
                nRetValue = clsRegProtect.clsRegProtect.RegProt_AddPolicy(clsRegProtect.clsRegProtect.g_ARP_Password,
                                                                        szRPL,               //RPL
                                                                        "|",//Exception paths
                                                                        "*",        //User Names
                                                                        szARP_ExcludeList,     //Exclude image path
                                                                        true,       //Policy Valid
                                                                        dwFlags,                    //Flags: save the entry on shutdown
                                                                        Timeout,                    //Timeout
                                                                        Operation,          //Operation Flags
                                                                        true);                 //Gray Policy
            }
            else
            {
                // Removal only: no new policies are added when bSet is false.
                clsItls.clsItls.ReleasePolicy(G_AFP_Handle, c_ProtPolID);
                clsRegProtect.clsRegProtect.RegProt_ReleasePolicy(clsRegProtect.clsRegProtect.g_ARP_Password, c_ProtPolID);
            }
            
            // Reached from both branches, after the policies have changed.
            clsItls.clsItls.SaveToRegistry(G_AFP_Handle);
            clsRegProtect.clsRegProtect.RegProt_SaveToRegistry();
        }
    }
}
