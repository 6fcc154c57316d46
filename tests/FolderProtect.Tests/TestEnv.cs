/*
 * Sets the program's static data-folder globals to a fresh, uniquely named temporary root, creates
 * the product folder and opens the database. Repeated calls reuse the first root, and parallel
 * tests are disabled assembly-wide because these globals are shared.
 */
using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FolderProtect.Tests
{
    /// <summary>Points the program's data folders at a new temporary folder and opens its database, once.</summary>
    public static class TestEnv
    {
        /// <summary>
        /// Assigned last, only after the database opens, so if an assert fails it stays null and a
        /// later Init call tries again.
        /// </summary>
        public static string g_Root = null;

        public static void Init()
        {
            if (g_Root != null) return;
            string szRoot = Path.Combine(Path.GetTempPath(), "FolderProtectTests-" + Guid.NewGuid().ToString("N"));
            clsGlobal.clsGlobal.g_ProgramDataFolder = szRoot;
            clsGlobal.clsGlobal.g_ProgramDataComFolder = szRoot + "\\PartWinClass";
            clsGlobal.clsGlobal.g_ProgramDataProdFolder = clsGlobal.clsGlobal.g_ProgramDataComFolder + "\\FolderProtect";
            clsGlobal.clsGlobal.g_DownloadFolder = clsGlobal.clsGlobal.g_ProgramDataProdFolder + "\\Download";
            Directory.CreateDirectory(clsGlobal.clsGlobal.g_ProgramDataProdFolder);
            Assert.True(Program.OpenDatabase());
            g_Root = szRoot;
        }
    }
}
