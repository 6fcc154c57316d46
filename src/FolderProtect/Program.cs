/*
 * Starts the app. It prepares the data folder and database, and only when both the product
 * registration check and the password check pass does it turn self-protection on, show the license
 * window and turn protection off after that window closes.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Data.SQLite;

namespace FolderProtect
{
    public static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Both calls must come before any window is created, because WinForms rejects the
            // text-rendering setting once a window exists.
            Application.SetCompatibleTextRenderingDefault(false);

            // clsSQLite builds its connection string from this folder when it is first touched
            Directory.CreateDirectory(clsGlobal.clsGlobal.g_ProgramDataProdFolder);

            clsVersionUp.clsVersionUp.FinalizationPatch();

            if (!OpenDatabase())
                return;

            // Because of &&, CheckPassword runs only for a registered product; if either check
            // fails, startup skips to closing the database.
            if (clsRegister.clsRegister.CheckRegisterProduct() && clsRegister.clsRegister.CheckPassword())
            {
                clsSelfProtect.clsSelfProtect.DriverLoad();
                clsSelfProtect.clsSelfProtect.SelfProtection(true);

                clsVersionUp.clsVersionUp.CheckVersionUp("");

                Application.Run(new frmLicenseResult(false));

                // Application.Run returns only when the license window closes, so protection is
                // undone here in the reverse order of its setup.
                clsSelfProtect.clsSelfProtect.SelfProtection(false);
                clsSelfProtect.clsSelfProtect.DriverUnload();
            }

            clsSQLite.clsSQLite.SQL_Close();
        }

        /// <summary>Opens the shared connection and creates tb_environ when it is missing.</summary>
        public static bool OpenDatabase()
        {
            if (!clsSQLite.clsSQLite.SQL_Connect(true))
                return false;

            string szQuery = "create table if not exists tb_environ (status int not null default 0, data01 text, data02 text, data03 text, data04 text)";
            using (SQLiteCommand cmd = new SQLiteCommand(szQuery, clsSQLite.clsSQLite.sql_conn))
            {
                cmd.ExecuteNonQuery();
            }
            return true;
        }
    }
}
