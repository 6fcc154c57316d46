/*
 * Runs a background self-update: it fetches a JSON file list from the server, marks each entry
 * whose local copy differs, downloads and unzips each marked file into the download folder, and
 * schedules each extracted file to replace its target at the next restart. The steps share the
 * static gVersionUpList, which GetVersionupList refills and later steps read and mark
 * (bNeedDownload, then szTempFileName), so they must run in that order and stop at the first
 * failure. Other helpers fill a drop-down with selectable versions, save the chosen version to the
 * server, and run and then delete the setup file named by g_AdjustSetupFile.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;


namespace clsVersionUp
{
    /// <summary>
    /// All state is static, so one update run at a time works on the shared gVersionUpList; a
    /// second run started while one is going would clear and refill the same list.
    /// </summary>
    public class clsVersionUp
    {
        // ## 리턴 리스트 (멤버는 GetVersionUpListType 클래스에 선언)
        private static List<GetVersionUpListType> gVersionUpList = new List<GetVersionUpListType>();

        // ## 파일 교체를 위한 랩퍼 DLL 호출 인터페이스
        [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        static extern bool MoveFileEx(string lpExistingFileName, string lpNewFileName, MoveFileFlags dwFlags);
        /// <summary>
        /// The values are the Win32 MoveFileEx flag bits. RegisterPendingFiles combines
        /// COPY_ALLOWED, DELAY_UNTIL_REBOOT and REPLACE_EXISTING, so 2 + 4 + 1 = 7, and that number
        /// is sent as text in the pipe request.
        /// </summary>
        [Flags]
        enum MoveFileFlags
        {
            MOVEFILE_REPLACE_EXISTING = 1,
            MOVEFILE_COPY_ALLOWED = 2,
            MOVEFILE_DELAY_UNTIL_REBOOT = 4,
            MOVEFILE_WRITE_THROUGH = 8,
            MOVEFILE_CREATE_HARDLINK = 16,
            MOVEFILE_FAIL_IF_NOT_TRACKABLE = 32
        }

        // 보정 GUI 셋업 파일 이름
        public static string g_AdjustSetupFile = "xSeTmpFn.exe";
        /// <summary>
        /// Set to true only at the end of a run where at least one file with NeedMessage 1 was
        /// scheduled; this class never sets it back to false.
        /// </summary>
        public static bool g_IsVersionUpCompleted = false;


        /// <summary>
        /// The update runs on a background thread so the caller is not blocked by network and file
        /// work, and the thread does not keep the process alive on exit. A non-empty szForcelyPatch
        /// makes each outcome show a message box; an empty one only logs.
        /// </summary>
        public static void CheckVersionUp(string szForcelyPatch)
        {
            clsLog.main.WriteLogFile("Check auto version up", clsLog.main.LogType.Information);

            System.Threading.Thread t = new System.Threading.Thread(() => CheckVersionUpThread(szForcelyPatch));
            t.IsBackground = true;
            t.Start();
        }

        /// <summary>
        /// Each step returns false on failure, and the thread then reports and returns, so later
        /// steps never see a half-prepared list. On every exit path a message box appears only when
        /// szForcelyPatch is not empty.
        /// </summary>
        public static void CheckVersionUpThread(string szForcelyPatch)
        {
            System.Threading.Thread.Sleep(10);

            string szErrMesg = "";
            bool bRetc = false;

            // ## 1. 서버의 파일 리스트를 Fetch
            bRetc = GetVersionupList(szForcelyPatch, clsGlobal.clsGlobal.g_ProductType, clsGlobal.clsGlobal.g_Is64App);
            // A failed fetch shows a fixed English text in a forced run, while an empty list or
            // nothing to patch uses the formatted msg_versionup_test_fail text with szForcelyPatch
            // inserted.
            if (bRetc == false)
            {
                if (szForcelyPatch != "")
                {
                    szErrMesg = "[Version] Error on GetVersionupList on CheckVersionUp";
                    clsCommon.main.ShowMyMessageBox(null, szErrMesg, MessageBoxButtons.OK, clsCommon.main.MessageType.Notify, "", null, -1);
                }
                clsLog.main.WriteLogFile("[Version] Error on GetVersionupList on CheckVersionUp", clsLog.main.LogType.Error);
                return;
            }
            // An empty list is treated as a failed test in a forced run, even though the request
            // itself worked.
            if (gVersionUpList.Count <= 0)
            {
                if (szForcelyPatch != "")
                {
                    szErrMesg = string.Format(clsLang.clsLang.msg_versionup_test_fail, szForcelyPatch);
                    clsCommon.main.ShowMyMessageBox(null, szErrMesg, MessageBoxButtons.OK, clsCommon.main.MessageType.Notify, "", null, -1);
                }
                clsLog.main.WriteLogFile("[Version] There is no data to update", clsLog.main.LogType.Error);
                return;
            }

            // ## 2. 타겟 파일을 비교해서 다운로드 해야하는 파일을 체크
            bRetc = CompareWithLocalFile();
            // This step fails only when CompareWithLocalFile catches an exception, such as a
            // malformed version string or an unreadable local file.
            if (bRetc == false)
            {
                if (szForcelyPatch != "")
                {
                    szErrMesg = "[Version] Error on CompareWithLocalFile";
                    clsCommon.main.ShowMyMessageBox(null, szErrMesg, MessageBoxButtons.OK, clsCommon.main.MessageType.Notify, "", null, -1);
                }
                clsLog.main.WriteLogFile("[Version] Error on CompareWithLocalFile", clsLog.main.LogType.Error);
                return;
            }

            // ## 3. 타겟 파일을 다운로드
            bRetc = DownloadServerFile();
            if (bRetc == false)
            {
                if (szForcelyPatch != "")
                {
                    szErrMesg = "[Version] Error on DownloadServerFile";
                    clsCommon.main.ShowMyMessageBox(null, szErrMesg, MessageBoxButtons.OK, clsCommon.main.MessageType.Notify, "", null, -1);
                }
                clsLog.main.WriteLogFile("[Version] Error on DownloadServerFile", clsLog.main.LogType.Error);
                return;
            }

            // ## 4. 다운로드 성공한 파일을 Pending 시킴
            int dwCount = 0;
            // dwCount counts only scheduled files whose NeedMessage is 1.
            bRetc = RegisterPendingFiles(ref dwCount);
            if (bRetc == false)
            {
                if (szForcelyPatch != "")
                {
                    szErrMesg = "[Version] Error on RegisterPendingFiles";
                    clsCommon.main.ShowMyMessageBox(null, szErrMesg, MessageBoxButtons.OK, clsCommon.main.MessageType.Notify, "", null, -1);
                }
                clsLog.main.WriteLogFile("[Version] Error on RegisterPendingFiles", clsLog.main.LogType.Error);
                return;
            }
            // Example: two files scheduled, both with NeedMessage 0, leave dwCount at 0. The files
            // stay scheduled, but the run ends here and g_IsVersionUpCompleted stays false.
            if (dwCount == 0)
            {
                if (szForcelyPatch != "")
                {
                    szErrMesg = string.Format(clsLang.clsLang.msg_versionup_test_fail, szForcelyPatch);
                    clsCommon.main.ShowMyMessageBox(null, szErrMesg, MessageBoxButtons.OK, clsCommon.main.MessageType.Notify, "", null, -1);
                }
                clsLog.main.WriteLogFile("[Version] there is no data of patching", clsLog.main.LogType.Information);
                return;
            }

            // ## 5. 최종 메시지 성공
            if (szForcelyPatch != "")
            {
                szErrMesg = string.Format(clsLang.clsLang.msg_versionup_test_success, szForcelyPatch);
                clsCommon.main.ShowMyMessageBox(null, szErrMesg, MessageBoxButtons.OK, clsCommon.main.MessageType.Notify, "", null, -1);
            }

            // Reached only when at least one scheduled file asked for a message.
            g_IsVersionUpCompleted = true;

        }



        /// <summary>
        /// Fills gVersionUpList from the server's answer and returns true only when a non-empty
        /// answer parsed as the expected array. On a parse error the list may already hold the
        /// entries read before the failing one.
        /// </summary>
        private static bool GetVersionupList(string szForcelyPatch, int dwProdClass, bool is64App)
        {
            bool retc = false;

            // Cleared first so entries from an earlier run never carry over, even when this call
            // fails.
            gVersionUpList.Clear();

            // ## 인터넷 연결 되어 있으면 시스템 접속.
            if (clsWEB.clsWEB.IsConnectedToWEB() == false)
            {
                clsLog.main.WriteLogFile("[Version] During GetVersionupList to Server. -- Not connected internet. return Error_Network", clsLog.main.LogType.Error);
                return retc;
            }

            // OS is sent as 1 for a 64-bit process and 0 otherwise.
            int dwOsType = 0;
            if (is64App == true)
            {
                dwOsType = 1;
            }

            // ## 파일 체크 사이트
            string szURL = "http://203.0.113.10/prg/sp_VersionUp.asp";
            // String fields go through ConvertToASP and then ConvertToDB before they are joined;
            // numeric fields are sent as plain ToString text.
            string szParam = "PC=" + dwProdClass.ToString()
                            + "&OS=" + dwOsType.ToString()
                            + "&FullName=" + clsCommon.main.ConvertToDB(clsCommon.main.ConvertToASP(clsGlobal.clsGlobal.g_ver_FullName))
                            + "&Platform=" + clsCommon.main.ConvertToDB(clsCommon.main.ConvertToASP(clsGlobal.clsGlobal.g_ver_Platform))
                            + "&VerMajor=" + clsGlobal.clsGlobal.g_ver_VersionMajor.ToString()
                            + "&VerMinor=" + clsGlobal.clsGlobal.g_ver_VersionMinor.ToString()
                            + "&ServicePack=" + clsCommon.main.ConvertToDB(clsCommon.main.ConvertToASP(clsGlobal.clsGlobal.g_ver_ServicePack))
                            + "&Version=" + clsCommon.main.ConvertToDB(clsCommon.main.ConvertToASP(clsGlobal.clsGlobal.g_ver_Version))
                ;

            // Passed to GetDataFromWEB as its timeout value.
            int _TimeOut = 60000;

            // ** 리턴 변수
            string szRetVal = "";
            string szErrorInfo = "";

            // ** 실행 후 결과 구조체 얻기
            retc = clsWEB.clsWEB.GetDataFromWEB(szURL, szParam, _TimeOut, ref szRetVal, ref szErrorInfo);
            // retc is false here, so a failed request returns false.
            if (retc == false)
            {
                clsLog.main.WriteLogFile("[Version] Fail GetVersionupList on GetDataFromWEB", clsLog.main.LogType.Error);
                return retc;
            }

            // ## 여기서 부터 JSON 개체로 변환
            if (szRetVal.Length == 0)
            {
                // retc is still true at this point, so a blank reply returns true with an empty
                // list, and the caller takes the "no data to update" branch.
                clsLog.main.WriteLogFile("[Version] Return value is blank on GetVersionupList", clsLog.main.LogType.Error);
                return retc;
            }

            // An answer that is not the expected list fails the fetch, as a failed request does.
            try
            {
                // Each array element must be an object; another element type fails the cast in the
                // foreach. A missing or non-numeric Size, IsExec or NeedMessage makes its int cast
                // throw, and a missing LocalPath reaches IndexOf in ReplacePath as null and throws
                // there. Each of these ends in the catch below.
                Newtonsoft.Json.Linq.JArray objJSON = Newtonsoft.Json.Linq.JArray.Parse(szRetVal);
            
                foreach (Newtonsoft.Json.Linq.JObject pair in objJSON)
                {
                    // szTempFileName starts as "" rather than null so the Length test in
                    // RegisterPendingFiles works for entries never downloaded; bNeedDownload stays
                    // false until CompareWithLocalFile decides.
                    gVersionUpList.Add(new GetVersionUpListType()
                    {
                        szLocalPath = ReplacePath((string)pair.SelectToken("LocalPath"))                    ,
                        szServerPath = (string)pair.SelectToken("ServerPath")                               ,
                        szPureFileName = (string)pair.SelectToken("FileName")                               ,
                        szTempFileName = ""                                                                 ,
                        szMethod = (string)pair.SelectToken("Method")                                       ,
                        szVersionNo = (string)pair.SelectToken("VersionNo")                                 ,
                        dwSize = (int)pair.SelectToken("Size")                                              ,
                        dwIsExec = (int)pair.SelectToken("IsExec")                                          ,
                        dwNeedMessage = (int)pair.SelectToken("NeedMessage")                                ,
                         bNeedDownload = false                                                              ,
                        bCompleteDownload = false
                    });
                }
            }
            catch (Exception ex)
            {
                clsLog.main.WriteLogFile("[Version] Invalid return value on GetVersionupList. Error=" + ex.Message, clsLog.main.LogType.Error);
                return false;
            }
            
            // Every entry is logged on two lines, using the Error log type whatever the outcome.
            clsLog.main.WriteLogFile("[Version] *** List Of Server List...", clsLog.main.LogType.Error);
            for (int ii = 0; ii < gVersionUpList.Count; ii++)
            {
                clsLog.main.WriteLogFile(string.Format("[Version] Index={0}, LocalPath=[{1}] Server Path=[{2}], Pure FileName=[{3}] Method=[{4}]",
                    ii, gVersionUpList[ii].szLocalPath, gVersionUpList[ii].szServerPath, gVersionUpList[ii].szPureFileName, gVersionUpList[ii].szMethod), clsLog.main.LogType.Error);
                clsLog.main.WriteLogFile(string.Format("[Version]      VersionNo=[{0}] Size=[{1}], Exec=[{2}]",
                    gVersionUpList[ii].szVersionNo, gVersionUpList[ii].dwSize, gVersionUpList[ii].dwIsExec), clsLog.main.LogType.Error);
            }

            return true;

        }



        /// <summary>
        /// Expands brace tokens into local folder paths, matching the tokens without regard to
        /// case. Each check runs on the result of the ones before it, so a folder value that
        /// contains a later token would be expanded again; that is why the order matters. Example:
        /// "{application}\sub\a.dll" becomes Application.StartupPath followed by "\sub\a.dll".
        /// Unknown tokens are left as they are.
        /// </summary>
        private static string ReplacePath(string szPath)
        {
            string szRetPath = szPath;

            // ## 순서 중요
            if (szRetPath.IndexOf("{system32}", StringComparison.InvariantCultureIgnoreCase) >= 0)
            {
                szRetPath = clsCommon.main.MyReplace(szRetPath, "{system32}", clsGlobal.clsGlobal.g_System32Folder, StringComparison.CurrentCultureIgnoreCase);
            }
            if (szRetPath.IndexOf("{syswow64}", StringComparison.InvariantCultureIgnoreCase) >= 0)
            {
                // On a 64-bit OS the token maps to the x86 system folder; otherwise it maps to the
                // same folder as {system32}.
                if (clsGlobal.clsGlobal.g_Is64OS == true)
                {
                    szRetPath = clsCommon.main.MyReplace(szRetPath, "{syswow64}", clsGlobal.clsGlobal.g_SystemX86Folder, StringComparison.CurrentCultureIgnoreCase);
                }
                else
                {
                    szRetPath = clsCommon.main.MyReplace(szRetPath, "{syswow64}", clsGlobal.clsGlobal.g_System32Folder, StringComparison.CurrentCultureIgnoreCase);
                }
            }
            if (szRetPath.IndexOf("{application}", StringComparison.InvariantCultureIgnoreCase) >= 0)
            {
                szRetPath = clsCommon.main.MyReplace(szRetPath, "{application}", Application.StartupPath, StringComparison.CurrentCultureIgnoreCase);
            }
            if (szRetPath.IndexOf("{programdata}", StringComparison.InvariantCultureIgnoreCase) >= 0)
            {
                szRetPath = clsCommon.main.MyReplace(szRetPath, "{programdata}", clsGlobal.clsGlobal.g_ProgramDataFolder, StringComparison.CurrentCultureIgnoreCase);
            }
            if (szRetPath.IndexOf("{Desktop}", StringComparison.InvariantCultureIgnoreCase) >= 0)
            {
                szRetPath = clsCommon.main.MyReplace(szRetPath, "{Desktop}", clsGlobal.clsGlobal.g_DesktopFolder, StringComparison.CurrentCultureIgnoreCase);
            }
            if (szRetPath.IndexOf("{MyDocument}", StringComparison.InvariantCultureIgnoreCase) >= 0)
            {
                szRetPath = clsCommon.main.MyReplace(szRetPath, "{MyDocument}", clsGlobal.clsGlobal.g_MyDocumentFolder, StringComparison.CurrentCultureIgnoreCase);
            }
            if (szRetPath.IndexOf("{Windows}", StringComparison.InvariantCultureIgnoreCase) >= 0)
            {
                szRetPath = clsCommon.main.MyReplace(szRetPath, "{Windows}", clsGlobal.clsGlobal.g_WindowsFolder, StringComparison.CurrentCultureIgnoreCase);
            }
            if (szRetPath.IndexOf("{Program Files}", StringComparison.InvariantCultureIgnoreCase) >= 0)
            {
                szRetPath = clsCommon.main.MyReplace(szRetPath, "{Program Files}", clsGlobal.clsGlobal.g_ProgramFilesFolder, StringComparison.CurrentCultureIgnoreCase);
            }
            if (szRetPath.IndexOf("{Program Files (x86)}", StringComparison.InvariantCultureIgnoreCase) >= 0)
            {
                szRetPath = clsCommon.main.MyReplace(szRetPath, "{Program Files (x86)}", clsGlobal.clsGlobal.g_ProgramFilesX86Folder, StringComparison.CurrentCultureIgnoreCase);
            }
            if (szRetPath.IndexOf("{AppData}", StringComparison.InvariantCultureIgnoreCase) >= 0)
            {
                szRetPath = clsCommon.main.MyReplace(szRetPath, "{AppData}", clsGlobal.clsGlobal.g_AppDataFolder, StringComparison.CurrentCultureIgnoreCase);
            }
            if (szRetPath.IndexOf("{SystemDrive}", StringComparison.InvariantCultureIgnoreCase) >= 0)
            {
                szRetPath = clsCommon.main.MyReplace(szRetPath, "{SystemDrive}", clsGlobal.clsGlobal.g_SystemDrive, StringComparison.CurrentCultureIgnoreCase);
            }
            if (szRetPath.IndexOf("{Profile}", StringComparison.InvariantCultureIgnoreCase) >= 0)
            {
                szRetPath = clsCommon.main.MyReplace(szRetPath, "{Profile}", clsGlobal.clsGlobal.g_UserProfileFolder, StringComparison.CurrentCultureIgnoreCase);
            }
            if (szRetPath.IndexOf("{LocalTemp}", StringComparison.InvariantCultureIgnoreCase) >= 0)
            {
                string szTempFolder = Environment.GetEnvironmentVariable("TEMP");
                // When TEMP is set but empty, the {LocalTemp} token is left in the path unchanged.
                if (szTempFolder.Length > 0)
                {
                    szRetPath = clsCommon.main.MyReplace(szRetPath, "{LocalTemp}", szTempFolder, StringComparison.CurrentCultureIgnoreCase);
                }
            }


            return szRetPath;
        }

        /// <summary>
        /// Sets bNeedDownload on each entry that should be fetched. Any exception, for example from
        /// new Version on a malformed or null string, aborts the whole comparison with false.
        /// Versions are compared with != 0, so an older server version triggers a download just
        /// like a newer one.
        /// </summary>
        private static bool CompareWithLocalFile()
        {
            try
            {
                foreach (GetVersionUpListType item in gVersionUpList)
                {
                    clsLog.main.WriteLogFile(
                                    String.Format("[Version] CompareWithLocalFile for each file. LocalFile=[{0}], ServerFile=[{1}]",
                                    item.szLocalPath, item.szServerPath),
                                    clsLog.main.LogType.Information
                    );

                    // The setup file is compared against the program's own g_VersionNo, not
                    // against any file on disk.
                    if (item.szPureFileName.Equals(g_AdjustSetupFile, 
                                                        StringComparison.InvariantCultureIgnoreCase) == true)
                    {
                        // ## 서버에 버전이 같으면 다운로드 하지 않는다.
                        Version vNewVersion = new Version(item.szVersionNo);
                        Version vCurrVersion = new Version(clsGlobal.clsGlobal.g_VersionNo);
                        if (vNewVersion.CompareTo(vCurrVersion) != 0)
                        {
                            clsLog.main.WriteLogFile(
                                String.Format("[Version] Need to Download [{0}]. Server version=[{1}] local=[{2}]",
                                    item.szLocalPath, item.szVersionNo, clsGlobal.clsGlobal.g_VersionNo), 
                                    clsLog.main.LogType.Warning
                            );
                            item.bNeedDownload = true;
                        }
                    }
                    else if (item.szPureFileName.Equals("version.ini", 
                                                        StringComparison.InvariantCultureIgnoreCase) == true)
                    {
                        // version.ini follows the same rule as the setup file: it is downloaded
                        // whenever the server version differs from g_VersionNo.
                        Version vNewVersion = new Version(item.szVersionNo);
                        Version vCurrVersion = new Version(clsGlobal.clsGlobal.g_VersionNo);
                        if (vNewVersion.CompareTo(vCurrVersion) != 0)
                        {
                            clsLog.main.WriteLogFile(
                                String.Format("[Version] Need to Download [{0}]. Server version=[{1}] local=[{2}]",
                                    item.szLocalPath, item.szVersionNo, clsGlobal.clsGlobal.g_VersionNo), 
                                    clsLog.main.LogType.Information
                            );
                            item.bNeedDownload = true;
                        }
                    }
                    else
                    {
                        // ## 타겟 파일의 존재 여부 체크
                        if (File.Exists(item.szLocalPath) == false)
                        {
                            // A missing target is always fetched, whatever its Method; for an
                            // existing file only "V" and "S" can mark it, and other Method values
                            // leave it alone.
                            clsLog.main.WriteLogFile(
                                String.Format("[Version] Local File [{0}] is not exist.. So need to download", item.szLocalPath), 
                                clsLog.main.LogType.Error
                                );
                            item.bNeedDownload = true;
                        }
                        else if (item.szMethod == "V")
                        {
                            // ## 버전을 우선 체크
                            string szCurVersion = "";
                            // The server version is parsed before the local file is read, so a
                            // malformed server value throws even when the local file has no
                            // version resource.
                            Version vNewVersion = new Version(item.szVersionNo);
                            FileVersionInfo myFileVersionInfo = FileVersionInfo.GetVersionInfo(item.szLocalPath);
                            if (myFileVersionInfo.FileVersion != null)
                            {
                                szCurVersion = myFileVersionInfo.FileMajorPart.ToString() + "." + myFileVersionInfo.FileMinorPart.ToString() + "." +
                                    myFileVersionInfo.FileBuildPart.ToString() + "." + myFileVersionInfo.FilePrivatePart.ToString();
                            }
                            else
                            {
                                szCurVersion = "0.0.0.0";
                            }
                            szCurVersion = szCurVersion.Replace(",", ".");
                            szCurVersion = szCurVersion.Replace(" ", "");
                            Version vCurrVersion = new Version(szCurVersion);
                            if (vNewVersion.CompareTo(vCurrVersion) != 0)
                            {
                                clsLog.main.WriteLogFile(
                                    String.Format("[Version] Server version is latest.. LocalFile [{0} :: {1}]. ServerFile is [{2} :: {3}].. So need to download", 
                                            item.szLocalPath, vCurrVersion.ToString(), item.szServerPath, vNewVersion.ToString()), 
                                            clsLog.main.LogType.Error
                                    );
                                item.bNeedDownload = true;
                            }
                        }
                        else if (item.szMethod == "S")
                        {
                            // The long file length is compared with the int Size from the server,
                            // and any difference in bytes marks the file.
                            FileInfo myFileInfo = new FileInfo(item.szLocalPath);
                            if (myFileInfo.Length != item.dwSize)
                            {
                                clsLog.main.WriteLogFile(
                                    String.Format("[Version] File size is different.. LocalFile [{0} :: {1}]. ServerFile is [{2} :: {3}].. So need to download",
                                            item.szLocalPath, myFileInfo.Length, item.szServerPath, item.dwSize), 
                                            clsLog.main.LogType.Error
                                     );
                                item.bNeedDownload = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                clsLog.main.WriteLogFile("[Version] Invalid server data on CompareWithLocalFile. Error=" + ex.Message, clsLog.main.LogType.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// For each marked entry this downloads "&lt;FileName&gt;.zip" into g_DownloadFolder,
        /// extracts the whole archive there, and expects a file named exactly FileName at the top
        /// of that folder. Example: FileName "a.dll" gives a.dll.zip and requires a.dll after
        /// extraction. The first failure returns false, and entries handled before it keep their
        /// szTempFileName.
        /// </summary>
        private static bool DownloadServerFile()
        {
            bool retc = false;
            string szDownFile;
            string szExtractFile;
            string szURL="";

            foreach (GetVersionUpListType item in gVersionUpList)
            {
                if (item.bNeedDownload == true)
                {
                    // szServerPath is appended directly to the server base, so it has to begin
                    // with a slash.
                    szURL = "http://203.0.113.10" + item.szServerPath;
                    szDownFile = clsGlobal.clsGlobal.g_DownloadFolder + "\\" + item.szPureFileName + ".zip";
                    szExtractFile = clsGlobal.clsGlobal.g_DownloadFolder + "\\" + item.szPureFileName;

                    // Passes 60 as the timeout argument and null as the last argument.
                    retc = clsWEB.clsWEB.downloadFile(szURL, szDownFile, 60, null);
                    if (retc == true)
                    {
                        clsLog.main.WriteLogFile(String.Format("[Version] Download success Local={0} Server={1}", szDownFile, szURL), clsLog.main.LogType.Error);

                        // ## 압축 풀기 
                        if (ExtractFileToDirectory(szDownFile, clsGlobal.clsGlobal.g_DownloadFolder) == false)
                        {
                            // Extraction errors are logged twice, once inside
                            // ExtractFileToDirectory and once here.
                            clsLog.main.WriteLogFile(String.Format("[Version] Extract error Extract={0} LocalZip={1}", szExtractFile, szDownFile), clsLog.main.LogType.Error);
                            return false;
                        }
                        // The archive may unpack under other names, so the expected file is
                        // checked before szTempFileName is set; only a set temp name lets
                        // RegisterPendingFiles schedule the entry.
                        if (File.Exists(szExtractFile) == true)
                        {
                            item.szTempFileName = szExtractFile;
                        }
                        else
                        {
                            clsLog.main.WriteLogFile(String.Format("[Version] Extract file is not exist.. Extract={0} LocalZip={1}", szExtractFile, szDownFile), clsLog.main.LogType.Error);
                            return false;
                        }
                    }
                    else
                    {
                        clsLog.main.WriteLogFile(String.Format("[Version] Download error Local={0} Server={1}", szDownFile, szURL), clsLog.main.LogType.Error);
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Schedules each downloaded file to replace its target at the next restart. An entry needs
        /// both bNeedDownload and a non-empty szTempFileName. The first failure returns false,
        /// while moves already registered stay scheduled. refCount is only increased, so the
        /// caller's starting value is kept.
        /// </summary>
        private static bool RegisterPendingFiles(ref int refCount)
        {
            bool retc = false;
            foreach (GetVersionUpListType item in gVersionUpList)
            {
                if ((item.bNeedDownload == true) && item.szTempFileName.Length > 0)
                {
                    // ## 관리자 권한이 있다면 Direct Activate, 그렇지 않다면 Broker에 보내서 Intalling 할 수 있게 처리한다.
                    if (clsGlobal.clsGlobal.g_IsAdminGroup == true && clsGlobal.clsGlobal.g_IsAdmin == true)
                    {
                        // Only a process in the admin group that also runs as admin calls
                        // MoveFileEx itself; any other process hands the same request to the pipe
                        // below.
                        retc = MoveFileEx(item.szTempFileName, item.szLocalPath, MoveFileFlags.MOVEFILE_COPY_ALLOWED | MoveFileFlags.MOVEFILE_DELAY_UNTIL_REBOOT | MoveFileFlags.MOVEFILE_REPLACE_EXISTING);
                    }
                    else
                    {
                        // The request is tab-separated: the "[MoveFileEx]" tag, the temp path, the
                        // target path, and the flags as a decimal number (7).
                        string szSendMsg = "[MoveFileEx]" + "\t" + item.szTempFileName + "\t" + item.szLocalPath 
                                                    + "\t" + ((int)(MoveFileFlags.MOVEFILE_COPY_ALLOWED | MoveFileFlags.MOVEFILE_DELAY_UNTIL_REBOOT | MoveFileFlags.MOVEFILE_REPLACE_EXISTING)).ToString();
                        string szRetVal = "";
                        List<string> nRetLi = new List<string>();

                        // The pipe wait value is 1000. Success needs both a true return from
                        // SendMessageToPipe and a first reply item equal to "true" in any case;
                        // retc is only ever lowered to false after the call.
                        retc = clsPIPE.Main.SendMessageToPipe(clsCommon.main.G_PipeName, 1000, szSendMsg, ref szRetVal, ref nRetLi);
                        if (nRetLi.Count() == 0)
                        {
                            retc = false;
                        }
                        else
                        {
                            if (nRetLi[0].ToLower() != "true")
                            {
                                retc = false;
                            }
                        }
                        
                    }

                    if (retc == true)
                    {
                        // Only entries flagged with NeedMessage 1 count toward the total that
                        // decides whether the run reports success.
                        if (item.dwNeedMessage == 1)
                        {
                            refCount++;
                        }
                        clsLog.main.WriteLogFile(
                                        String.Format("[Version] Success MoveFileEx-Pending temp={0} local={1}  server={2}",
                                                item.szTempFileName, item.szLocalPath, item.szServerPath), 
                                                clsLog.main.LogType.Error
                        );
                    }
                    else
                    {
                        clsLog.main.WriteLogFile(
                                        String.Format("[Version] Error MoveFileEx-Pending temp={0} local={1}  server={2}",
                                                item.szTempFileName, item.szLocalPath, item.szServerPath), 
                            clsLog.main.LogType.Error
                            );
                        // Stops at the first failed registration, so later entries in the list are
                        // not scheduled.
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Extracts every entry of the archive into the folder, silently overwriting existing
        /// files. Any exception, from reading or from extracting, is logged and returns false; the
        /// using block releases the archive in both cases.
        /// </summary>
        public static bool ExtractFileToDirectory(string szZipFileName, string szOutputDirectory)
        {
            try
            {
                using (Ionic.Zip.ZipFile zip = Ionic.Zip.ZipFile.Read(szZipFileName))
                {
                    zip.ExtractAll(szOutputDirectory, Ionic.Zip.ExtractExistingFileAction.OverwriteSilently);
                }
                return true;
            }
            catch (Exception ex)
            {
                clsLog.main.WriteLogFile(String.Format("[Version] Fail to Extract...{0} Error={1}", szZipFileName, ex.Message), clsLog.main.LogType.Error);
                return false;
            }
        }


        public static void FinalizationPatch()
        {
            // Looks for the setup file next to the running executable, not in the download folder.
            string szAdjustExeFile = Path.GetDirectoryName(Application.ExecutablePath) + "\\" + g_AdjustSetupFile;

            if (File.Exists(szAdjustExeFile) == true)
            {
                ProcessStartInfo processStartInfo = new ProcessStartInfo(szAdjustExeFile);
                // The setup runs directly, without the shell and with no window, and this call
                // blocks until it exits.
                processStartInfo.UseShellExecute = false;
                processStartInfo.CreateNoWindow = true;

                using (System.Diagnostics.Process p = System.Diagnostics.Process.Start(processStartInfo))
                {
                    p.WaitForExit();
                }

                // After a 500 ms pause the setup file is deleted, so it runs only once per copy
                // placed beside the executable.
                System.Threading.Thread.Sleep(500);

                // ## Clean
                File.Delete(szAdjustExeFile);
            }
        }


        /// <summary>
        /// Rebuilds the drop-down from the server's version list. It first leaves a single blank
        /// item with Tag "" selected, so every early return ends with a blank selection. Each
        /// returned element adds its MainVersionNo text with PatchDownloadURL as its Tag.
        /// dwIsAutoVersionUp and szCurVersionNo are overwritten for each element, so the last one
        /// wins, and they keep the caller's values when the array is empty.
        /// </summary>
        public static void GetVersionupListAndFillToList(int dwProdClass, ref int dwIsAutoVersionUp, ref string szCurVersionNo, Telerik.WinControls.UI.RadDropDownList cboCtrl)
        {
            cboCtrl.Items.Clear();
            cboCtrl.Items.Add("");
            cboCtrl.Items[cboCtrl.Items.Count - 1].Tag = "";
            cboCtrl.SelectedIndex = 0;

            // Without a license key nothing is requested and the list stays blank.
            if (clsGlobal.clsGlobal.g_Link_LicenseKey == "")
            {
                return;
            }

            // ## 인터넷 연결 되어 있으면 시스템 접속.
            if (clsWEB.clsWEB.IsConnectedToWEB() == false)
            {
                clsLog.main.WriteLogFile("[Version] During GetVersionupListAndFillToList to Server. -- Not connected internet. return Error_Network", clsLog.main.LogType.Error);
                return;
            }

            // ## 파일 체크 사이트
            string szURL = "http://203.0.113.10/prg/sp_VersionUp_List.asp";
            // Unlike GetVersionupList, the license key is appended without conversion.
            string szParam = "PC=" + dwProdClass.ToString() + "&LK=" + clsGlobal.clsGlobal.g_Link_LicenseKey;

            int _TimeOut = 60000;

            // ** 리턴 변수
            string szRetVal = "";
            string szErrorInfo = "";

            // ** 실행 후 결과 구조체 얻기
            bool retc = clsWEB.clsWEB.GetDataFromWEB(szURL, szParam, _TimeOut, ref szRetVal, ref szErrorInfo);
            if (retc == false)
            {
                clsLog.main.WriteLogFile("[Version] Fail GetVersionupListAndFillToList on GetDataFromWEB", clsLog.main.LogType.Error);
                return;
            }

            // ## 여기서 부터 JSON 개체로 변환
            if (szRetVal.Length == 0)
            {
                clsLog.main.WriteLogFile("[Version] Return value is blank on GetVersionupListAndFillToList", clsLog.main.LogType.Error);
                return;
            }

            string szMainVersionNo = "";
            string szPatchDownloadURL = "";
            try
            {
                // A parse error after some elements were added leaves those items in the list,
                // with the blank item still selected.
                Newtonsoft.Json.Linq.JArray objJSON = Newtonsoft.Json.Linq.JArray.Parse(szRetVal);
                foreach (Newtonsoft.Json.Linq.JObject pair in objJSON)
                {
                    dwIsAutoVersionUp = (int)pair.SelectToken("IsAutoVersionUp");
                    szCurVersionNo = (string)pair.SelectToken("CurrentVersionNo");
                    szMainVersionNo = (string)pair.SelectToken("MainVersionNo");
                    szPatchDownloadURL = (string)pair.SelectToken("PatchDownloadURL");
                    cboCtrl.Items.Add(szMainVersionNo);
                    cboCtrl.Items[cboCtrl.Items.Count - 1].Tag = szPatchDownloadURL;
                }
            }
            catch (Exception ex)
            {
                clsLog.main.WriteLogFile("[Version] Invalid return value on GetVersionupListAndFillToList. Error=" + ex.Message, clsLog.main.LogType.Error);
                return;
            }

            // Selects the item whose text matches the current version, ignoring case. Example:
            // items "", "2.0", "2.1" with current "2.1" select index 2.
            if (szCurVersionNo.Length > 0)
            {
                int ii = 0;
                for (ii = 0; ii < cboCtrl.Items.Count; ii++)
                {
                    szMainVersionNo = cboCtrl.Items[ii].Text;
                    if (szCurVersionNo.Equals(szMainVersionNo, StringComparison.InvariantCultureIgnoreCase) == true)
                    {
                        cboCtrl.SelectedIndex = ii;
                        return;
                    }
                }
            }

            // The blank item is always present at index 0, so when no text matches, the blank
            // entry is selected.
            if (cboCtrl.Items.Count > 0)
            {
                cboCtrl.SelectedIndex = 0;
            }

        }

        /// <summary>
        /// Sends the chosen version and auto-update setting for the license key. It returns true
        /// only when the reply is a JSON object whose ErrorCode is 0; a missing key, a network
        /// failure, a blank reply or non-object text all give false.
        /// </summary>
        public static bool SaveVersionInfo(int dwProdClass, bool bIsAutoVersionUp, string szVersionNo)
        {
            if (clsGlobal.clsGlobal.g_Link_LicenseKey == "")
            {
                return false;
            }

            // ## 인터넷 연결 되어 있으면 시스템 접속.
            if (clsWEB.clsWEB.IsConnectedToWEB() == false)
            {
                clsLog.main.WriteLogFile("[Version] During SaveVersionInfo to Server. -- Not connected internet. return Error_Network", clsLog.main.LogType.Error);
                return false;
            }

            // ## 파일 체크 사이트
            string szURL = "http://203.0.113.10/prg/sp_VersionUp_Set.asp";
            // IsVersionUp is sent as "1" or "0"; szVersionNo is appended as given.
            string szParam = "PC=" + dwProdClass.ToString()
                             + "&LK=" + clsGlobal.clsGlobal.g_Link_LicenseKey
                             + "&IsVersionUp=" + (bIsAutoVersionUp == true ? "1" : "0")
                             + "&VersionNo=" + szVersionNo;

            int _TimeOut = 60000;

            // ** 리턴 변수
            string szRetVal = "";
            string szErrorInfo = "";

            // ** 실행 후 결과 구조체 얻기
            bool retc = clsWEB.clsWEB.GetDataFromWEB(szURL, szParam, _TimeOut, ref szRetVal, ref szErrorInfo);
            if (retc == false)
            {
                clsLog.main.WriteLogFile("[Version] Fail SaveVersionInfo on GetDataFromWEB", clsLog.main.LogType.Error);
                return false;
            }

            // ## 여기서 부터 JSON 개체로 변환
            if (szRetVal.Length == 0)
            {
                clsLog.main.WriteLogFile("[Version] Return value is blank on SaveVersionInfo", clsLog.main.LogType.Error);
                return false;
            }
            
            try
            {
                Newtonsoft.Json.Linq.JToken objJSON = Newtonsoft.Json.Linq.JObject.Parse(szRetVal);
                // When ErrorCode is missing, the int cast throws and the catch returns false.
                int dwErrorCode = (int)objJSON.SelectToken("ErrorCode");
                if (dwErrorCode == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                clsLog.main.WriteLogFile("[Version] Invalid return value on SaveVersionInfo. Error=" + ex.Message, clsLog.main.LogType.Error);
                return false;
            }
        }

    }

    /// <summary>
    /// One file entry from the server list; the update steps fill in and mark its fields as they
    /// run. Equality uses szLocalPath alone with ordinal, case-sensitive string comparison, so
    /// "C:\A.dll" and "c:\a.dll" differ, while two entries with the same path are equal whatever
    /// their other fields.
    /// </summary>
    public class GetVersionUpListType : IEquatable<GetVersionUpListType>
    {
        /// <summary>
        /// Target path after ReplacePath has expanded its tokens.
        /// </summary>
        public string szLocalPath { get; set; }
        /// <summary>
        /// Appended to the server base address to form the download URL.
        /// </summary>
        public string szServerPath { get; set; }
        /// <summary>
        /// Used for both the zip name and the extracted name, and matched against the setup file
        /// name and "version.ini".
        /// </summary>
        public string szPureFileName { get; set; }
        /// <summary>
        /// Path of the extracted file in the download folder, set only after a successful download
        /// and extraction.
        /// </summary>
        public string szTempFileName { get; set; }
        /// <summary>
        /// "V" compares file versions and "S" compares sizes; any other value marks the file only
        /// when it is missing.
        /// </summary>
        public string szMethod { get; set; }
        /// <summary>
        /// Parsed with System.Version, so it needs two to four numeric parts.
        /// </summary>
        public string szVersionNo { get; set; }
        /// <summary>
        /// Compared with the local file length in bytes when Method is "S".
        /// </summary>
        public int dwSize { get; set; }
        public int dwIsExec { get; set; }
        /// <summary>
        /// A value of 1 makes a scheduled file count toward the success message and the completion
        /// flag.
        /// </summary>
        public int dwNeedMessage { get; set; }
        public bool bNeedDownload { get; set; }
        public bool bCompleteDownload { get; set; }

        public bool Equals(GetVersionUpListType other)
        {
            // A null other is never equal; a null szLocalPath on this entry would throw here.
            if (other == null)
            {
                return false;
            }

            return this.szLocalPath.Equals(other.szLocalPath);
        }
    }
}
