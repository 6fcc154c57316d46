/*
 * Tests self-protection and registry protection against the two filter drivers, plus the PC key.
 * The file driver's entry count is read straight through its own DLL export, while registry
 * entries are read through clsRegProtect. One test loads the driver, toggles self-protection and
 * unloads it, in that order. Another works through a private set of registry policies and clears
 * the driver at its start and end. The last test compares the PC key with the machine id file.
 */
using System.Runtime.InteropServices;
using Xunit;
using RP = clsRegProtect.clsRegProtect;

namespace FolderProtect.Tests
{
    /// <summary>Self-protection and registry protection through the two filter drivers, and the PC key.</summary>
    public class ProtectionTests
    {
        // Reads the file driver's entry count the way clsItls does.
        [DllImport("FIntDrv.dll", CharSet = CharSet.Unicode)]
        private static extern bool Flt_FIGetNumEntries(int dwHandle, ref int dwEntries, string szPassword);

        public ProtectionTests() { TestEnv.Init(); }

        /// <summary>
        /// Returns -1 when the driver call fails, for example with a wrong password or an unloaded
        /// handle. Otherwise it returns the count, so a failure is never mistaken for zero entries.
        /// </summary>
        private static int FileEntries(int dwHandle, string szPassword)
        {
            int dwEntries = -1;
            return Flt_FIGetNumEntries(dwHandle, ref dwEntries, szPassword) ? dwEntries : -1;
        }

        [Fact]
        public void SelfProtectionPutsAndRemovesTheSelfPoliciesInBothDrivers()
        {
            clsSelfProtect.clsSelfProtect.DriverLoad();
            int dwHandle = clsSelfProtect.clsSelfProtect.G_AFP_Handle;
            // A loaded driver gives a positive handle; SelfProtection and FileEntries below both
            // need it.
            Assert.True(dwHandle > 0);

            // Called twice on purpose: the counts of 3 file entries and 2 registry entries show
            // that a repeated call adds no duplicates.
            clsSelfProtect.clsSelfProtect.SelfProtection(true);
            clsSelfProtect.clsSelfProtect.SelfProtection(true);
            Assert.Equal(3, FileEntries(dwHandle, clsItls.clsItls.g_AFP_Password));
            Assert.Equal(-1, FileEntries(dwHandle, "wrong"));
            Assert.Equal(2, RP.RegProt_EnumEntry(RP.g_ARP_Password));

            string szFI = "", szFE = "", szPI = "", szPE = "";
            uint dwProtection = 0;
            bool bActive = false;
            // Entry 1 is expected to carry the "[Self]" tag before its include path. It should
            // include every process, exclude the program's own process list starting with mmc.exe,
            // block writes, and be active.
            Assert.True(RP.RegProt_GetEntryID(1, RP.g_ARP_Password, ref szFI, ref szFE, ref szPI, ref szPE, ref dwProtection, ref bActive));
            Assert.StartsWith("[Self]|*System\\ControlSet*\\services\\FAccSim*", szFI);
            Assert.Equal("*", szPI);
            Assert.StartsWith(clsItls.clsItls.g_MyExcludeProcess + "|mmc.exe*", szPE);
            Assert.Equal(RP.G_OperationWrite, dwProtection);
            Assert.True(bActive);

            // Turning self-protection off must empty both drivers, not just deactivate the
            // entries.
            clsSelfProtect.clsSelfProtect.SelfProtection(false);
            Assert.Equal(0, FileEntries(dwHandle, clsItls.clsItls.g_AFP_Password));
            Assert.Equal(0, RP.RegProt_EnumEntry(RP.g_ARP_Password));

            // After the unload the old handle no longer answers, so the count call fails with -1.
            clsSelfProtect.clsSelfProtect.DriverUnload();
            Assert.Equal(0, clsSelfProtect.clsSelfProtect.G_AFP_Handle);
            Assert.Equal(-1, FileEntries(dwHandle, clsItls.clsItls.g_AFP_Password));

            // without a loaded file driver nothing is applied
            clsSelfProtect.clsSelfProtect.SelfProtection(true);
            Assert.Equal(0, RP.RegProt_EnumEntry(RP.g_ARP_Password));
        }

        [Fact]
        public void RegistryPoliciesAreAddedReadSwitchedAndReleased()
        {
            string szPwd = RP.g_ARP_Password;
            // The driver entries are cleared first, so the counts and indexes below start from an
            // empty list.
            Assert.True(RP.RegProt_InitializeDriver());
            Assert.True(RP.RegProt_ClearEntries(szPwd));

            // AddPolicy returns 0 on success and -1 on a wrong password. The include path is
            // written with its tag before a bar, and the exclude path with an empty tag.
            Assert.Equal(0, RP.RegProt_AddPolicy(szPwd, "[T1]|*Software\\A*", "|*Software\\A\\B*", "*", "x.exe*", true, 0, 30000, RP.G_OperationWrite, true));
            // SetApplyPolicy builds the entry from a tag, a path and an operation. Entry 1 is
            // expected to read back as "tag|path", with the default GPO exclusions appended after
            // the program's own process.
            Assert.True(RP.RegProt_SetApplyPolicy("[T2]", "*Software\\RunOnce*", RP.G_OperationHide));
            Assert.True(RP.RegProt_SetApplyPolicy("[T3]", "*Software\\Run*", RP.G_OperationRead));
            Assert.Equal(3, RP.RegProt_EnumEntry(szPwd));

            string szFI = "", szFE = "", szPI = "", szPE = "";
            uint dwProtection = 0;
            bool bActive = false;
            Assert.True(RP.RegProt_GetEntryID(0, szPwd, ref szFI, ref szFE, ref szPI, ref szPE, ref dwProtection, ref bActive));
            // With an empty tag, the exclude path reads back without its leading bar.
            Assert.Equal("*Software\\A\\B*", szFE);
            Assert.True(RP.RegProt_GetEntryID(1, szPwd, ref szFI, ref szFE, ref szPI, ref szPE, ref dwProtection, ref bActive));
            Assert.Equal("[T2]|*Software\\RunOnce*", szFI);
            Assert.Equal(clsItls.clsItls.g_MyExcludeProcess + "|" + RP.g_ARP_DefExcludeProcess_GPO, szPE);
            // The test expects the hide operation to be stored as the protection value 0x300C0.
            Assert.Equal(0x300C0u, dwProtection);

            // a substring match: "Software\Run" switches both Run entries, not the first
            Assert.True(RP.RegProt_EnableDisablePolicy(szPwd, "Software\\Run", false));
            Assert.True(RP.RegProt_GetEntryID(1, szPwd, ref szFI, ref szFE, ref szPI, ref szPE, ref dwProtection, ref bActive));
            Assert.False(bActive);
            Assert.True(RP.RegProt_GetEntryID(0, szPwd, ref szFI, ref szFE, ref szPI, ref szPE, ref dwProtection, ref bActive));
            Assert.True(bActive);
            // Entry 2, "[T3]", was disabled by the name match above, so its active flag after
            // ActivateEntries shows that activation re-enables entries switched off by name.
            Assert.True(RP.RegProt_DeactivateEntries(szPwd));
            Assert.True(RP.RegProt_ActivateEntries(szPwd));
            Assert.True(RP.RegProt_GetEntryID(2, szPwd, ref szFI, ref szFE, ref szPI, ref szPE, ref dwProtection, ref bActive));
            Assert.True(bActive);

            // a wrong password, an empty or unknown name and an index past the end change nothing
            Assert.Equal(-1, RP.RegProt_EnumEntry("wrong"));
            Assert.Equal(-1, RP.RegProt_AddPolicy("wrong", "[T4]|x", "|", "*", "", true, 0, 0, 0, true));
            Assert.False(RP.RegProt_ReleasePolicy("wrong", "[T1]"));
            Assert.False(RP.RegProt_ReleasePolicy(szPwd, ""));
            // The result for an unknown tag is not checked; only the unchanged count of 3 below
            // is.
            RP.RegProt_ReleasePolicy(szPwd, "[Unknown]");
            // A failed read must leave the ref outputs untouched, so the marker value has to
            // survive.
            szFI = "kept";
            Assert.False(RP.RegProt_GetEntryID(5, szPwd, ref szFI, ref szFE, ref szPI, ref szPE, ref dwProtection, ref bActive));
            Assert.Equal("kept", szFI);
            Assert.False(RP.RegProt_ReleasePolicyByIndex(szPwd, 5));
            Assert.Equal(3, RP.RegProt_EnumEntry(szPwd));

            // Tags match regardless of case, so "[t1]" releases "[T1]". Index 0 then holds "[T2]",
            // so releasing index 0 leaves "[T3]" first.
            Assert.True(RP.RegProt_ReleasePolicy(szPwd, "[t1]"));
            Assert.True(RP.RegProt_ReleasePolicyByIndex(szPwd, 0));
            Assert.True(RP.RegProt_GetEntryID(0, szPwd, ref szFI, ref szFE, ref szPI, ref szPE, ref dwProtection, ref bActive));
            Assert.StartsWith("[T3]", szFI);
            // The result of the save is not checked.
            RP.RegProt_SaveToRegistry();

            Assert.True(RP.RegProt_ClearEntries(szPwd));
            Assert.Equal(0, RP.RegProt_EnumEntry(szPwd));
            Assert.True(RP.RegProt_TerminateDriver());
        }

        [Fact]
        public void PCUniqueKeyIsFifteenCharactersOfTheVolumeGuid()
        {
            // The key is expected to be the first 15 characters of the upper-cased
            // /etc/machine-id, and the same on a second call.
            string szKey = clsRegister.clsRegister.GetPCUniqueKey();
            string szMachineId = System.IO.File.ReadAllText("/etc/machine-id").Trim().ToUpper();

            Assert.Equal(szMachineId.Substring(0, 15), szKey);
            Assert.Equal(szKey, clsRegister.clsRegister.GetPCUniqueKey());
        }
    }
}
