/*
 * Provides the shared fixtures for the dialog and upload tests. App stands in for Program.Main. It
 * resets AppController's static instance and parsed command line through reflection, builds both
 * forms, hooks a callback to the main form's Shown event, and runs the controller with a
 * RecordingStatusView in place of message boxes. CrashFiles writes a crash's three files into a
 * fresh temp folder and builds the matching arguments. ReportService starts a Python stub service
 * on a loopback port and points the jump-station settings at it. Parallel tests are switched off
 * because these helpers change static state and application settings.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ObriRa.Tests
{
    /// <summary>
    /// Takes the place of StatusView's message boxes: records each message and answers Cancel to
    /// every retry question.
    /// </summary>
    class RecordingStatusView : IStatusView
    {
        /// <summary>
        /// Kept in order, with a kind prefix on each entry, so tests can compare the whole sequence
        /// of messages.
        /// </summary>
        public readonly List<string> Messages = new List<string>();
        public void ShowInfo(string text) { Messages.Add("info: " + text); }
        public void ShowWarning(string text) { Messages.Add("warning: " + text); }
        public void ShowError(string text) { Messages.Add("error: " + text); }
        /// <summary>
        /// Returning false declines every retry offer, so a failed send stops at the first
        /// question.
        /// </summary>
        public bool AskIfRetry(string text) { Messages.Add("retry? " + text); return false; }
    }

    /// <summary>
    /// Starts the program as Program.Main joins it, in a fresh AppController as a new process has.
    /// </summary>
    static class App
    {
        public static int Run(string[] args, RecordingStatusView statusView,
            Action<ErrorReporterForm, ErrorReportContentsForm> whenShown)
        {
            // Replaces m_instance with a new AppController built through its non-public
            // constructor, so no state carries over from an earlier test.
            FieldInfo instance = typeof(AppController).GetField("m_instance", BindingFlags.NonPublic | BindingFlags.Static);
            instance.SetValue(null, Activator.CreateInstance(typeof(AppController), true));
            // A fresh CommandLineInfo keeps switches from an earlier Run, such as -prod, from
            // lingering.
            typeof(AppController).GetField("m_commandLineInfo", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, new CommandLineInfo());
            ErrorReporterForm mainForm = new ErrorReporterForm();
            ErrorReportContentsForm contentsForm = new ErrorReportContentsForm();
            // The callback runs after the main form is first shown, so every control exists when
            // the test drives it.
            mainForm.Shown += delegate { whenShown(mainForm, contentsForm); };
            // The value returned is the program's exit code, which the tests compare with 0.
            return AppController.Instance.Run(args, new WebServiceModel(), mainForm, contentsForm, statusView);
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            // Searches nested controls as well. An unknown name gives an empty array, and indexing
            // it throws IndexOutOfRangeException.
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>Types the steps as a user does: entering the box clears its hint first.</summary>
        public static void TypeSteps(ErrorReporterForm form, string steps)
        {
            TextBox box = Find<TextBox>(form, "m_stepsToReproduceTextBox");
            form.ActiveControl = box;
            box.Text = steps;
        }
    }

    /// <summary>
    /// A report's files as the crashed program leaves them; the XML file is over its size limit.
    /// </summary>
    class CrashFiles : IDisposable
    {
        /// <summary>
        /// The GUID gives each instance its own folder, and Dispose deletes that folder with all
        /// its contents.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "obrira-" + Guid.NewGuid().ToString("N"));
        public string Report { get { return Path.Combine(Folder, "crash.txt"); } }
        public string Binary { get { return Path.Combine(Folder, "dump.bin"); } }
        public string Xml { get { return Path.Combine(Folder, "state.xml"); } }

        public CrashFiles()
        {
            Directory.CreateDirectory(Folder);
            File.WriteAllText(Report, "NullReferenceException at Widget.Save()");
            File.WriteAllBytes(Binary, new byte[] { 1, 2, 3, 4 });
            // 7 + 9000 + 8 = 9015 characters, above the 8192 characters the upload keeps.
            File.WriteAllText(Xml, "<state>" + new string('x', 9000) + "</state>");
        }

        public string[] Args(params string[] more)
        {
            // Each switch is followed by its value. Extra switches such as -prod are appended
            // after these.
            List<string> args = new List<string> { "-appId", "7", "-productName", "Widget",
                "-summary", "Crashed on save", "-report", Report, "-bin", Binary, "-xml", Xml };
            args.AddRange(more);
            return args.ToArray();
        }

        public void Dispose() { Directory.Delete(Folder, true); }
    }

    /// <summary>
    /// Runs stubs/report_service.py on a free loopback port and points both jump-station settings
    /// at it.
    /// </summary>
    class ReportService : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "obrira-service-" + Guid.NewGuid().ToString("N"));
        public readonly string BaseUrl;
        private readonly Process m_process;

        public ReportService()
        {
            // Port 0 lets the system pick a free port. The listener is stopped at once so the stub
            // can bind to that port.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            BaseUrl = "http://127.0.0.1:" + port;
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test output folder to the first ancestor that contains a stubs
            // folder.
            while (!Directory.Exists(Path.Combine(root, "stubs"))) {
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            }
            // The stub receives the port and the folder where it stores reports. UseShellExecute
            // is false so that python3 is started as a program from the PATH.
            m_process = Process.Start(new ProcessStartInfo("python3",
                string.Format("\"{0}\" {1} \"{2}\"", Path.Combine(root, "stubs", "report_service.py"), port, Folder)) {
                UseShellExecute = false });
            // Polls every 100 ms for at most 100 tries, about ten seconds. If the stub never
            // accepts a connection, the constructor still returns.
            for (int i = 0; i < 100 && !Listening(port); i++) {
                Thread.Sleep(100);
            }
            PointSettingsAt(BaseUrl);
        }

        public static void PointSettingsAt(string baseUrl)
        {
            // Assigning through the indexer changes the setting only in memory for this test run.
            // Both addresses end in the /find/... paths that the connection test tries.
            Properties.Settings.Default["UrlProductionServerJumpStation"] = baseUrl + "/find/ErrorReporterService";
            Properties.Settings.Default["UrlTestServerJumpStation"] = baseUrl + "/find/ErrorReporterTestService";
        }

        private static bool Listening(int port)
        {
            try {
                // A completed TCP connect means the stub is accepting connections; the client is
                // closed right away.
                using (new TcpClient("127.0.0.1", port)) {
                    return true;
                }
            } catch (SocketException) {
                return false;
            }
        }

        /// <summary>The reports stored for one service, "test" or "production".</summary>
        public string[] Stored(string service)
        {
            string folder = Path.Combine(Folder, service);
            // Returns an empty array when nothing was stored for that service, since the folder
            // may not exist.
            return Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0];
        }

        public void Dispose()
        {
            // WaitForExit makes sure the stub has ended before its folder is deleted.
            m_process.Kill();
            m_process.WaitForExit();
            if (Directory.Exists(Folder)) {
                Directory.Delete(Folder, true);
            }
        }
    }
}
