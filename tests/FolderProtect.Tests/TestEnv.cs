using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FolderProtect.Tests
{
    /// <summary>Points the program's data folder at a new temporary folder and opens its database, once.</summary>
    public static class TestEnv
    {
        private static bool g_IsReady = false;

        public static void Init()
        {
            if (g_IsReady) return;
            string szFolder = Path.Combine(Path.GetTempPath(), "FolderProtectTests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(szFolder);
            clsGlobal.clsGlobal.g_ProgramDataProdFolder = szFolder;
            clsGlobal.clsGlobal.g_DownloadFolder = szFolder + "\\Download";
            Assert.True(Program.OpenDatabase());
            g_IsReady = true;
        }
    }
}
