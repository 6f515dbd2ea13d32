/*
 * Drives one crash-reporting session from start to exit. Run stores the model and the three views,
 * parses the command line, builds one ErrorReport and wires the view events. The report comes from
 * arguments, from the faulting process or executable, and from files on disk. Run then runs the
 * message loop on the main form. The send and show-contents handlers share m_errorReport, and each
 * first copies the user's typed fields into it. Sending tests the connection, uploads the report
 * and offers retries, and always ends with Application.Exit. On close, the input files are deleted
 * only after a successful upload.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ObriRa
{
    /// <summary>
    /// Reached only through Instance, and CommandLineInfo's usage path calls back through it to
    /// show messages, so StatusView must be set before arguments are parsed.
    /// </summary>
    class AppController
    {
        /// <summary>
        /// Created during type initialization; the private constructor keeps it the only instance.
        /// </summary>
        private static readonly AppController m_instance = new AppController();
        /// <summary>
        /// Static, so the parsed arguments live for the whole process; ParseArgs fills this object
        /// in place.
        /// </summary>
        private static readonly CommandLineInfo m_commandLineInfo = new CommandLineInfo();

        private IWebServiceModel m_webServiceModel;
        private IMainView m_mainView;
        private IContentsView m_contentsView;
        private IStatusView m_statusView;

        /// <summary>
        /// Built once in Run before the window is shown; the handlers read and change this same
        /// object.
        /// </summary>
        private ErrorReport m_errorReport;
        /// <summary>
        /// Set only after the service answers "0"; the Closing handler reads it to decide whether
        /// the input files are deleted.
        /// </summary>
        private bool m_uploadCompletedSuccessfully = false;

        private AppController() {}

        #region Public properties
        public static AppController Instance {
            get {
                return m_instance;
            }
        }

        public IStatusView StatusView {
            get {
                return m_statusView;
            }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// The main entry point wrapper for the application.
        /// </summary>
        public int Run(string[] args, IWebServiceModel webServiceModel, IMainView mainView, IContentsView contentsView, IStatusView statusView) {
            // Stays 0 when the message loop ends normally and becomes -1 if setup or the loop
            // throws; a usage exit ends the process before this is returned.
            int result = 0;

            try {
                m_webServiceModel = webServiceModel;
                m_mainView = mainView;
                m_contentsView = contentsView;
                m_statusView = statusView;

                // Must follow the assignment of m_statusView. Invalid arguments go through Usage,
                // which shows its message through that view and then ends the process with code 1,
                // bypassing the catch below.
                m_commandLineInfo.ParseArgs(args);
                // The report must exist before any handler is attached, since every handler reads
                // m_errorReport without a null check.
                m_errorReport = GenerateErrorReport();
                m_mainView.FaultingProduct = m_errorReport.ProductName;
                m_mainView.SendReportClicked += new EventHandler(m_mainView_SendReportClicked);
                m_mainView.DontSendReportClicked += new EventHandler(m_mainView_DontSendReportClicked);
                m_mainView.ShowReportContentsClicked += new EventHandler(m_mainView_ShowReportContentsClicked);
                ((Form)m_mainView).Closing += new System.ComponentModel.CancelEventHandler(m_mainView_Closing);
                m_contentsView.HandleUrlClicked += new EventHandler<LinkClickedEventArgs>(m_contentsView_HandleUrlClicked);
                // Runs after ParseArgs because it reads the image and app paths; a failed icon
                // load is only traced.
                InstallAppIcon();

                // Blocks until a handler calls Application.Exit or the form closes; a normal
                // return leaves result at 0.
                Application.Run((Form)mainView); // Must be called on main thread
            } catch (Exception e) {
                result = -1;
                Trace.WriteLine(e.ToString());
            }
            return result;
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Uses the -appImage file if it exists, otherwise the -appPath executable if it exists;
        /// with neither, the main view's image is left as it is.
        /// </summary>
        private void InstallAppIcon() {
            string imagePath = null;
            if (!string.IsNullOrEmpty(m_commandLineInfo.AppImagePath) &&
                File.Exists(m_commandLineInfo.AppImagePath)) {
                imagePath = m_commandLineInfo.AppImagePath;
            } else if (!string.IsNullOrEmpty(m_commandLineInfo.AppPath) &&
                File.Exists(m_commandLineInfo.AppPath)) {
                imagePath = m_commandLineInfo.AppPath;
            }
            if (!string.IsNullOrEmpty(imagePath)) {
                try {
                    Icon icon = Icon.ExtractAssociatedIcon(imagePath);
                    m_mainView.FaultingAppImage = icon.ToBitmap();
                } catch (Exception e) {
                    Trace.WriteLine(e.ToString());
                }
            }        
        }

        /// <summary>
        /// Each field is filled in priority order: a non-empty command-line value first, then
        /// details read from the live process or the executable on disk, then an empty string.
        /// Example: with no -appName and -pid 1234 naming a live process, AppName becomes the file
        /// name of that process's main module.
        /// </summary>
        private ErrorReport GenerateErrorReport() {
            ErrorReport errorReport = new ErrorReport();

            errorReport.AppID = m_commandLineInfo.AppId;

            // Set some defaults
            string appName = string.Empty;
            string fileVersion = string.Empty;

            // Try to lookup more details
            try {
                Process process;
                FileVersionInfo fileVersionInfo;
                // A positive pid takes precedence over -appPath. If the process is gone or its
                // module can't be read, the exception is traced and both values stay empty, with
                // no fallback to the path.
                if (m_commandLineInfo.ProcessId > 0) {
                    process = Process.GetProcessById(m_commandLineInfo.ProcessId);
                    appName = Path.GetFileName(process.MainModule.FileName);
                    fileVersion = process.MainModule.FileVersionInfo.FileVersion;
                } else if (!string.IsNullOrEmpty(m_commandLineInfo.AppPath) &&
                     File.Exists(m_commandLineInfo.AppPath)) {
                    appName = Path.GetFileName(m_commandLineInfo.AppPath);
                    fileVersionInfo = FileVersionInfo.GetVersionInfo(m_commandLineInfo.AppPath);
                    fileVersion = fileVersionInfo.FileVersion;
                }
            } catch (Exception e) {
                Trace.WriteLine(e.ToString());
            }

            // An argument that is given but empty counts as absent and is replaced by the
            // looked-up value.
            errorReport.AppName = !string.IsNullOrEmpty(m_commandLineInfo.AppName) ? m_commandLineInfo.AppName : appName;
            errorReport.FileVersion = !string.IsNullOrEmpty(m_commandLineInfo.FileVersion) ? m_commandLineInfo.FileVersion : fileVersion;
            // Uses ?? rather than IsNullOrEmpty, so an explicitly empty -productName is kept; only
            // a missing one falls back to AppName.
            errorReport.ProductName = m_commandLineInfo.ProductName ?? errorReport.AppName;

            // Leaves CrashSummary at the value the new ErrorReport already holds when -summary was
            // not given.
            if (null != m_commandLineInfo.CrashSummary) {
                errorReport.CrashSummary = m_commandLineInfo.CrashSummary;
            }

            string crashDumpPath = m_commandLineInfo.ReportPath;
            // Each optional file is attached only if it exists. The path is recorded before the
            // read, so a failed read still leaves the path set, with the error text appended to
            // CrashDumpText.
            if (!String.IsNullOrEmpty(crashDumpPath) && File.Exists(crashDumpPath)) {
                try {
                    errorReport.CrashDumpPath = crashDumpPath;
                    errorReport.CrashDumpText = File.ReadAllText(crashDumpPath);
                } catch (Exception e) {
                    LogFileReadError(errorReport, e, crashDumpPath);
                }
            }

            string binPath = m_commandLineInfo.BinaryPath;
            if (!String.IsNullOrEmpty(binPath) && File.Exists(binPath)) {
                try {
                    errorReport.BinaryPath = binPath;
                    errorReport.BinaryDump = File.ReadAllBytes(binPath);
                } catch (Exception e) {
                    LogFileReadError(errorReport, e, binPath);
                }
            }

            string xmlPath = m_commandLineInfo.XmlPath;
            if (!String.IsNullOrEmpty(xmlPath) && File.Exists(xmlPath)) {
                try {
                    errorReport.XmlPath = xmlPath;
                    errorReport.XmlString = File.ReadAllText(xmlPath);
                } catch (Exception e) {
                    LogFileReadError(errorReport, e, xmlPath);
                }
            }

            return errorReport;
        }

        /// <summary>
        /// Called just before sending or previewing, so the report reflects what the user has typed
        /// at that moment; each call overwrites the previous values.
        /// </summary>
        private void UpdateErrorReportWithUserInfo(ErrorReport errorReport) {
            errorReport.StepsToReproduce = m_mainView.StepsToReproduce;
            errorReport.UserName = m_mainView.UserName;
            errorReport.ContactInfo = m_mainView.ContactInfo;
        }

        /// <summary>
        /// Always appends to CrashDumpText whichever file failed, so binary and XML read errors
        /// also end up in the text part of the report.
        /// </summary>
        private static void LogFileReadError(ErrorReport errorReport, Exception ex, string filePath) {
            Trace.WriteLine(ex.ToString());

            errorReport.CrashDumpText += String.Format("\n\n{0} could not read file: {1}\nException info:\n{2}\n",
                Application.ProductName, filePath, ex.ToString());
        }

        /// <summary>
        /// Quietly skips null, empty or missing paths; a failed delete is only traced, so cleanup
        /// cannot stop the close.
        /// </summary>
        private static void DeleteFile(string path) {
            if (String.IsNullOrEmpty(path) || !File.Exists(path)) {
                return;
            }

            try {
                File.Delete(path);
            } catch (Exception e) {
                Trace.WriteLine(string.Format(
                    "Attempted to delete: {0} errored with: {1}",
                    path, e.ToString()));
            }
        }
        #endregion

        #region EventHandlers
        /// <summary>
        /// The network calls run on the UI thread, so the form is disabled and shows a wait cursor
        /// while they block. Success, a declined retry and an exception all reach Application.Exit
        /// through finally.
        /// </summary>
        private void m_mainView_SendReportClicked(object sender, EventArgs e) {
            Form mainForm = (Form)m_mainView;
            try {
                mainForm.Cursor = Cursors.WaitCursor;
                m_mainView.Enabled = false;

                // Copy the UI info into the error report
                this.UpdateErrorReportWithUserInfo(m_errorReport);

                // Repeats until an upload succeeds or the user declines a retry after either a
                // connection failure or an upload failure.
                bool keepTrying = true;
                while (keepTrying) {
                    m_mainView.StatusMessage = Properties.Resources.TestingConnection;
                    // The -prod flag chooses which server is tested, matching the upload call
                    // chosen below.
                    bool connectionSuccessful = m_webServiceModel.TestConnectionToDestinationUrl(5000, m_commandLineInfo.UseProductionServer);

                    if (!connectionSuccessful) {
                        m_mainView.StatusMessage = "";
                        string connectFailedMsg =
                            string.Format(Properties.Resources.CouldNotEstablishConnectionFormat, m_webServiceModel.DestinationUrl) +
                            Properties.Resources.AskIfTryAgain;
                        keepTrying = m_statusView.AskIfRetry(connectFailedMsg);
                    } else {
                        m_mainView.StatusMessage = Properties.Resources.UploadingReport;
                        string result = "";

                        if (m_commandLineInfo.UseProductionServer) {
                            result = m_webServiceModel.SendReportToProductionService(m_errorReport);
                        } else {
                            result = m_webServiceModel.SendReportToTestService(m_errorReport);
                        }

                        m_mainView.StatusMessage = "";
                        // The service signals success with the string "0"; any other string is
                        // shown to the user as the failure detail.
                        if (result == "0") {
                            // Success
                            m_statusView.ShowInfo(Properties.Resources.ErrorReportUploadSucceeded);
                            // Recorded before exiting so that the Closing handler knows it may
                            // delete the input files.
                            m_uploadCompletedSuccessfully = true;
                            break;
                        } else {
                            // Failure
                            string failureMsg =
                                string.Format(Properties.Resources.ErrorReportUploadFailedF1, result) +
                                Properties.Resources.AskIfTryAgain;
                            keepTrying = m_statusView.AskIfRetry(failureMsg);
                        }
                    }
                }
            } catch (Exception ex) {
                Trace.WriteLine("Failed to upload error report: " + ex.ToString());
                // The user sees only the exception message; the full exception text goes to Trace.
                m_statusView.ShowError(string.Format(Properties.Resources.ErrorReportUploadFailedF1, ex.Message));
            } finally {
                Application.Exit();
            }
        }

        /// <summary>
        /// Exits without uploading; m_uploadCompletedSuccessfully stays false, so the Closing
        /// handler deletes nothing.
        /// </summary>
        void m_mainView_DontSendReportClicked(object sender, EventArgs e) {
            Application.Exit();
        }

        /// <summary>
        /// Copies the typed fields first so the preview matches what would be sent; the contents
        /// form opens modally over the main form.
        /// </summary>
        void m_mainView_ShowReportContentsClicked(object sender, EventArgs e) {
            try {
                // Copy the UI info into the error report
                this.UpdateErrorReportWithUserInfo(m_errorReport);
                string errorReportContents = m_errorReport.ToString();
                m_contentsView.ShowErrorReportContents((Form)m_mainView, errorReportContents);
            } catch (Exception ex) {
                Trace.WriteLine(ex.ToString());
            }
        }

        private void m_contentsView_HandleUrlClicked(object sender, LinkClickedEventArgs e) {
            Uri tempUri;
            // Only absolute URIs are opened; relative or malformed link text is ignored.
            if (Uri.TryCreate(e.LinkText, UriKind.Absolute, out tempUri)) {
                try {
                    // Launch a web browser on URLs
                    ProcessStartInfo startInfo = new ProcessStartInfo();
                    // Shell execution lets the system's default handler open the URI.
                    startInfo.UseShellExecute = true;
                    startInfo.FileName = tempUri.AbsoluteUri;
                    Process.Start(startInfo);
                } catch (Exception ex) {
                    Trace.WriteLine(ex.ToString());
                }
            }
        }

        /// <summary>
        /// Hides the window before any cleanup runs; the close itself is never cancelled.
        /// </summary>
        void m_mainView_Closing(object sender, CancelEventArgs e) {
            ((Form)m_mainView).Hide();
            
            if (m_uploadCompletedSuccessfully) {
                // Cleanup the temp files we created
                if (!m_errorReport.CrashDumpTextTruncated) {
                    DeleteFile(m_errorReport.CrashDumpPath);
                }
                if (!m_errorReport.XmlStringTruncated) {
                    DeleteFile(m_errorReport.XmlPath);
                }
                if (!m_errorReport.BinaryDumpTruncated) {
                    DeleteFile(m_errorReport.BinaryPath);
                }
            }
        }
        #endregion
    }
}
