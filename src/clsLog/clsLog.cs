using System;
using System.IO;

namespace clsLog
{
    public class main
    {
        public enum LogType
        {
            Error,
            Warning,
            Information
        }

        private static readonly object g_LockLog = new object();

        /// <summary>
        /// Appends one dated line to the day's file in g_ProgramDataProdFolder\Log. A failure to write
        /// is ignored, so logging never stops the caller.
        /// </summary>
        public static void WriteLogFile(string szMessage, LogType logType)
        {
            try
            {
                string szLogFolder = clsGlobal.clsGlobal.g_ProgramDataProdFolder + "\\Log";
                string szLogFile = szLogFolder + "\\" + DateTime.Now.ToString("yyyyMMdd") + ".log";
                string szLine = string.Format("[{0:yyyy-MM-dd HH:mm:ss}] [{1}] {2}", DateTime.Now, logType, szMessage);

                lock (g_LockLog)
                {
                    Directory.CreateDirectory(szLogFolder);
                    File.AppendAllText(szLogFile, szLine + Environment.NewLine);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
