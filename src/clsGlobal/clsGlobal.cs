using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Security.Principal;

namespace clsGlobal
{
    /// <summary>
    /// Values shared by every part of the program. Each is set in its initialiser from the running
    /// machine; the licence and session values start empty and are filled by clsRegister.
    /// </summary>
    public class clsGlobal
    {
        #region Folders
        public static string g_System32Folder = Environment.GetFolderPath(Environment.SpecialFolder.System);
        public static string g_SystemX86Folder = Environment.GetFolderPath(Environment.SpecialFolder.SystemX86);
        public static string g_WindowsFolder = Environment.GetFolderPath(Environment.SpecialFolder.Windows);
        public static string g_ProgramFilesFolder = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
        public static string g_ProgramFilesX86Folder = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
        public static string g_AppDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        public static string g_UserProfileFolder = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
        public static string g_DesktopFolder = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
        public static string g_MyDocumentFolder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        public static string g_ProgramDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
        public static string g_SystemDrive = Path.GetPathRoot(g_ProgramDataFolder);
        // 회사 / 제품 데이터 폴더
        public static string g_ProgramDataComFolder = g_ProgramDataFolder + "\\PartWinClass";
        public static string g_ProgramDataProdFolder = g_ProgramDataComFolder + "\\FolderProtect";
        public static string g_DownloadFolder = g_ProgramDataProdFolder + "\\Download";
        #endregion

        #region OS
        public static string g_ver_FullName = Environment.OSVersion.VersionString;
        public static string g_ver_Platform = Environment.OSVersion.Platform.ToString();
        public static string g_ver_ServicePack = Environment.OSVersion.ServicePack;
        public static string g_ver_Version = Environment.OSVersion.Version.ToString();
        public static int g_ver_VersionMajor = Environment.OSVersion.Version.Major;
        public static int g_ver_VersionMinor = Environment.OSVersion.Version.Minor;
        public static bool g_Is64OS = Environment.Is64BitOperatingSystem;
        public static bool g_Is64App = Environment.Is64BitProcess;
        public static bool g_IsAdmin = new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
        public static bool g_IsAdminGroup = g_IsAdmin;
        #endregion

        #region Product
        public static string g_VersionNo = Assembly.GetExecutingAssembly().GetName().Version.ToString();
        public static int g_ProductType = 1;
        public static Color g_PanelColor_BackGround = Color.FromArgb(245, 245, 245);
        public static Color g_PanelColor_BackGround_dark = Color.FromArgb(225, 225, 225);
        #endregion

        #region License
        public static string g_SerialNo = "";
        public static bool g_IsGenuine = false;
        public static bool g_IsExpired = true;
        public static long g_UnixExpireDate = 0;
        public static int g_ExpireRemainDay = 0;
        public static int g_USBRemainCount = 0;
        public static bool g_IsUnlimitedLicense = false;
        public static string g_EventPage = "";
        public static string g_PayPage = "";
        public static string g_EMail = "";
        public static string g_Link_LicenseKey = "";
        public static string g_Link_SerialNo = "";
        public static long g_Link_PurchaseDate = 0;
        public static long g_Link_LinkDate = 0;
        public static long g_Link_YearCount = 0;
        public static long g_Link_USBCount = 0;
        #endregion

        #region Session
        public static string g_Password = "";
        public static bool g_IsMaster = false;
        public static bool g_IsSavePasswordToServer = false;
        public static bool g_IsCheckedRegister = false;
        public static string g_PCUniqueKey = "";
        public static string g_PCRandomKey = "";
        #endregion
    }
}
