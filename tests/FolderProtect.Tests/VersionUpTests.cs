/*
 * Tests clsVersionUp's static update routines: checking for and applying an update, filling a
 * drop-down with server versions, saving the chosen version, and running the adjust setup during
 * finalization. The constructor prepares two local files, one that should be replaced and one that
 * should stay the same, and clears the static completion flag. Tests change global admin and
 * licence-link flags before calling, and one sends all web requests through a local listener that
 * returns a fixed body.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using G = clsGlobal.clsGlobal;
using VU = clsVersionUp.clsVersionUp;

namespace FolderProtect.Tests
{
    /// <summary>Self-update against the update server stand-in, whose newest version is 1.0.0.1.</summary>
    [Collection("Server")]
    public class VersionUpTests
    {
        /// <summary>
        /// Path.Combine throws on a null g_Root, so TestEnv.Init must have run before any test here
        /// is built.
        /// </summary>
        private readonly string m_LocalFolder;

        public VersionUpTests()
        {
            m_LocalFolder = Path.Combine(TestEnv.g_Root, "PartWinClass", "FolderProtect", "VersionTest");
            Directory.CreateDirectory(m_LocalFolder);
            // changed.txt starts with old content that the update must overwrite, while
            // AssertUpdated checks that same.txt keeps its five bytes.
            File.WriteAllText(Path.Combine(m_LocalFolder, "changed.txt"), "old");
            File.WriteAllText(Path.Combine(m_LocalFolder, "same.txt"), "abcde");
            // The flag is static, so without this reset a success from an earlier test would carry
            // over into the next one.
            VU.g_IsVersionUpCompleted = false;
        }

        private void AssertUpdated()
        {
            Assert.True(VU.g_IsVersionUpCompleted);
            Assert.Equal("new content of 1.0.0.1", File.ReadAllText(Path.Combine(m_LocalFolder, "changed.txt")));
            Assert.Equal("abcde", File.ReadAllText(Path.Combine(m_LocalFolder, "same.txt")));
        }

        [Fact]
        public void AdministratorReplacesTheChangedFileItself()
        {
            G.g_IsAdmin = G.g_IsAdminGroup = true;
            VU.CheckVersionUpThread("");
            AssertUpdated();
        }

        [Fact]
        public void OtherUsersReplaceTheChangedFileThroughTheBroker()
        {
            // This test differs from the one above only in g_IsAdmin, so both paths must leave the
            // same files behind.
            G.g_IsAdmin = false;
            G.g_IsAdminGroup = true;
            VU.CheckVersionUpThread("");
            AssertUpdated();
        }

        /// <summary>Runs act while every request of the program is answered with szBody by a proxy of its own.</summary>
        private static void WithServerAnswer(string szBody, Action act)
        {
            // Port 0 asks the OS for a free port, which is read back from LocalEndpoint to build
            // the proxy address.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        using (TcpClient client = listener.AcceptTcpClient())
                        {
                            NetworkStream ns = client.GetStream();
                            string szHead = "";
                            while (!szHead.EndsWith("\r\n\r\n")) szHead += (char)ns.ReadByte();
                            Match mLength = Regex.Match(szHead, "Content-Length: (\\d+)");
                            // The request body is drained by its Content-Length (for a header of
                            // Content-Length: 12, twelve bytes are read and discarded) before the
                            // reply is written.
                            int dwLength = mLength.Success ? int.Parse(mLength.Groups[1].Value) : 0;
                            for (int ii = 0; ii < dwLength; ii++) ns.ReadByte();
                            byte[] pBody = Encoding.UTF8.GetBytes(szBody);
                            // Content-Length counts UTF-8 bytes, not characters, and Connection:
                            // close keeps the client from reusing the socket that the using block
                            // closes.
                            byte[] pHead = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + pBody.Length + "\r\nConnection: close\r\n\r\n");
                            ns.Write(pHead, 0, pHead.Length);
                            ns.Write(pBody, 0, pBody.Length);
                        }
                    }
                }
                catch (SocketException) { }
                catch (ObjectDisposedException) { }
            }) { IsBackground = true }.Start();

            // DefaultWebProxy applies to the whole process, so the previous proxy is restored in
            // finally even if act throws.
            IWebProxy oldProxy = WebRequest.DefaultWebProxy;
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
            try { act(); }
            finally
            {
                WebRequest.DefaultWebProxy = oldProxy;
                listener.Stop();
            }
        }

        [Fact]
        public void AMalformedServerAnswerFailsTheUpdateInsteadOfThrowing()
        {
            G.g_Link_LicenseKey = "LKEY1-VERUP";
            WithServerAnswer("<html><body>500 Internal Server Error</body></html>", () =>
            {
                VU.CheckVersionUpThread("");
                Assert.False(VU.g_IsVersionUpCompleted);

                Telerik.WinControls.UI.RadDropDownList cbo = new Telerik.WinControls.UI.RadDropDownList();
                int dwIsAuto = -1;
                string szCurrent = "";
                VU.GetVersionupListAndFillToList(G.g_ProductType, ref dwIsAuto, ref szCurrent, cbo);
                // An unreadable list adds only one entry, compared with three in the normal case.
                Assert.Equal(1, cbo.Items.Count);
                Assert.False(VU.SaveVersionInfo(G.g_ProductType, true, "1.0.0.1"));
            });

            // a listed version.ini without a version number
            WithServerAnswer("[{\"LocalPath\":\"{programdata}\\\\version.ini\",\"ServerPath\":\"/v\",\"FileName\":\"version.ini\",\"Method\":\"S\",\"VersionNo\":\"\",\"Size\":1,\"IsExec\":0,\"NeedMessage\":1}]",
                () => VU.CheckVersionUpThread(""));
            // A listed version.ini with an empty VersionNo must also leave the update incomplete.
            Assert.False(VU.g_IsVersionUpCompleted);
            G.g_Link_LicenseKey = "";
        }

        [Fact]
        public void FinalizationPatchRunsTheAdjustSetupAndDeletesIt()
        {
            // The script is placed next to Application.ExecutablePath. The shell script and chmod
            // assume a Unix-like host.
            string szSetup = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), VU.g_AdjustSetupFile);
            string szMarker = Path.Combine(TestEnv.g_Root, "adjusted");
            File.WriteAllText(szSetup, "#!/bin/sh\necho done > '" + szMarker + "'\n");
            Process.Start("chmod", "+x \"" + szSetup + "\"").WaitForExit();

            VU.FinalizationPatch();

            Assert.True(File.Exists(szMarker));
            Assert.False(File.Exists(szSetup));
        }

        [Fact]
        public void VersionListSelectsTheSavedVersionAndUnknownVersionsAreRefused()
        {
            G.g_Link_LicenseKey = "LKEY1-VERUP";
            Telerik.WinControls.UI.RadDropDownList cbo = new Telerik.WinControls.UI.RadDropDownList();
            int dwIsAuto = -1;
            string szCurrent = "";

            VU.GetVersionupListAndFillToList(G.g_ProductType, ref dwIsAuto, ref szCurrent, cbo);
            Assert.Equal(3, cbo.Items.Count);
            Assert.Equal("1.0.0.1", cbo.Items[2].Text);
            Assert.Equal("/files/1.0.0.1/", cbo.Items[2].Tag);
            Assert.Equal(0, cbo.SelectedIndex);

            Assert.True(VU.SaveVersionInfo(G.g_ProductType, true, "1.0.0.0"));
            Assert.False(VU.SaveVersionInfo(G.g_ProductType, false, "9.9.9.9"));
            VU.GetVersionupListAndFillToList(G.g_ProductType, ref dwIsAuto, ref szCurrent, cbo);
            Assert.Equal(1, dwIsAuto);
            Assert.Equal("1.0.0.0", szCurrent);
            Assert.Equal(1, cbo.SelectedIndex);

            // without a linked licence nothing is asked
            G.g_Link_LicenseKey = "";
            // With no linked licence key, even a listed version cannot be saved.
            Assert.False(VU.SaveVersionInfo(G.g_ProductType, true, "1.0.0.0"));
        }
    }
}
