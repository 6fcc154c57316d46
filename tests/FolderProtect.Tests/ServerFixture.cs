/*
 * Starts the server script on a local port for every test in the "Server" collection and fills a
 * fresh update folder with two versions for it to serve. The constructor returns only once the
 * port accepts a connection, and Dispose kills the process. Ui scripts a test's dialogs: a
 * WinForms timer ticks while the call under test pumps messages, and each tick matches the newest
 * visible form against the next queued step, so the steps run strictly in order.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace FolderProtect.Tests
{
    /// <summary>Runs stubs/server.py (licence, update and broker stand-ins) on an update folder it fills.</summary>
    public class ServerFixture : IDisposable
    {
        /// <summary>
        /// The same relative path that the constructor builds under "{programdata}" for each
        /// version.
        /// </summary>
        public const string LocalFolder = "PartWinClass\\FolderProtect\\VersionTest";
        /// <summary>
        /// A new GUID for each fixture, so separate runs never share update files.
        /// </summary>
        public readonly string UpdateFolder = Path.Combine(Path.GetTempPath(), "FolderProtectUpdates-" + Guid.NewGuid().ToString("N"));
        private readonly Process m_Server;

        public ServerFixture()
        {
            TestEnv.Init();
            // Each version gets a changed.txt whose content differs by version, and a same.txt
            // whose content is identical in both.
            foreach (string szVersion in new[] { "1.0.0.0", "1.0.0.1" })
            {
                string szFolder = Path.Combine(UpdateFolder, szVersion, "{programdata}", "PartWinClass", "FolderProtect", "VersionTest");
                Directory.CreateDirectory(szFolder);
                File.WriteAllText(Path.Combine(szFolder, "changed.txt"), "new content of " + szVersion);
                File.WriteAllText(Path.Combine(szFolder, "same.txt"), "12345");
            }

            // The search walks up from the test binaries to the folder that holds stubs/server.py.
            // If no such folder exists, GetDirectoryName finally gives null and Path.Combine
            // throws.
            string szDir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(szDir, "stubs", "server.py"))) szDir = Path.GetDirectoryName(szDir);
            m_Server = Process.Start(new ProcessStartInfo("python3", string.Format("\"{0}\" --port 18080 --updates \"{1}\" --pipe {2}",
                Path.Combine(szDir, "stubs", "server.py"), UpdateFolder, clsCommon.main.G_PipeName)) { UseShellExecute = false });

            // Polls up to 100 times, 100 ms apart, so about 10 seconds. The first successful
            // connection returns from the constructor.
            for (int ii = 0; ii < 100; ii++)
            {
                try { using (new TcpClient("127.0.0.1", 18080)) return; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            throw new InvalidOperationException("the server stand-in did not start");
        }

        public void Dispose()
        {
            if (!m_Server.HasExited) m_Server.Kill();
        }
    }

    /// <summary>
    /// Test classes marked [Collection("Server")] share one ServerFixture and do not run in
    /// parallel with each other.
    /// </summary>
    [CollectionDefinition("Server")]
    public class ServerCollection : ICollectionFixture<ServerFixture> { }

    /// <summary>
    /// Answers the program's dialogs as a user does: each step waits for its form to open, then acts on
    /// it. Message boxes are read into Messages. A dialog left unanswered is closed after 20 seconds
    /// and fails the test.
    /// </summary>
    public class Ui
    {
        public readonly List<string> Messages = new List<string>();
        /// <summary>
        /// The steps in order, each a form name and the action to run once that form is open.
        /// </summary>
        private readonly List<KeyValuePair<string, Action<Form>>> m_Steps = new List<KeyValuePair<string, Action<Form>>>();

        public Ui On(string szFormName, Action<Form> act)
        {
            m_Steps.Add(new KeyValuePair<string, Action<Form>>(szFormName, act));
            return this;
        }

        /// <summary>Reads the open message box and presses its button.</summary>
        public Ui Message(string szButton = "OK")
        {
            // The label is read from the form's top-level controls only, and the button name is
            // "cmd" plus the argument, for example "cmdNo".
            return On("frmMessageBox", f => { Messages.Add(f.Controls["lblMessage"].Text); Click(f, "cmd" + szButton); });
        }

        public T Run<T>(Func<T> call)
        {
            int dwNext = 0;
            bool bTimedOut = false;
            DateTime dtStart = DateTime.Now;
            // A WinForms timer fires on this thread's message loop, so it ticks while call() sits
            // in a modal ShowDialog. A call that pumps no messages gets no ticks.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                if (DateTime.Now - dtStart > TimeSpan.FromSeconds(20))
                {
                    bTimedOut = true;
                    // The open forms are copied first, because closing them changes
                    // Application.OpenForms during the loop.
                    foreach (Form open in new List<Form>(OpenForms())) open.Close();
                    return;
                }
                if (dwNext >= m_Steps.Count) return;
                // OpenForms lists the newest form first, so the most recently opened visible form
                // with the step's name is used. This lets a parent dialog match again once its
                // child closes.
                Form frm = OpenForms().Find(f => f.Name == m_Steps[dwNext].Key && f.Visible);
                if (frm == null) return;
                Action<Form> act = m_Steps[dwNext++].Value;
                // posted, so that a dialog the action opens does not block this tick
                frm.BeginInvoke(act, frm);
            };
            timer.Start();
            try
            {
                T result = call();
                Assert.False(bTimedOut, "a dialog was left unanswered");
                // Every queued step must have run; a script of three steps of which only two ran
                // fails here.
                Assert.Equal(m_Steps.Count, dwNext);
                return result;
            }
            finally
            {
                // The timer is disposed even when call() or an assert throws, so it cannot act
                // during a later test.
                timer.Dispose();
            }
        }

        private static List<Form> OpenForms()
        {
            List<Form> forms = new List<Form>();
            foreach (Form f in Application.OpenForms) forms.Add(f);
            forms.Reverse();
            return forms;
        }

        public static Control Find(Form frm, string szName)
        {
            // The search includes nested children, and exactly one match is required.
            Control[] found = frm.Controls.Find(szName, true);
            Assert.Single(found);
            return found[0];
        }

        /// <summary>Clicks a button or a link label, visible or not, as its Click handler sees it.</summary>
        public static void Click(Form frm, string szName)
        {
            // Invoking the protected OnClick raises Click directly, so hidden or disabled controls
            // are clicked as well, which PerformClick would skip.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Find(frm, szName), new object[] { EventArgs.Empty });
        }

        public static void Type(Form frm, string szName, string szText)
        {
            Control ctl = Find(frm, szName);
            // Masked boxes are set through RadMaskedEditBox's Text setter. A MaskedTextBox of any
            // other type makes the cast throw.
            if (ctl is MaskedTextBox) ((Telerik.WinControls.UI.RadMaskedEditBox)ctl).Text = szText;
            else ctl.Text = szText;
        }
    }
}
