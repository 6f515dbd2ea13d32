/*
 * Turns the reporter's command-line switches into read-only properties that AppController reads.
 * Switches start with '-' or '/' and match in any letter case. Most take the next argument as
 * their value, while -prod is a bare flag and -help or -? shows the usage text. Any bad input
 * reaches Usage, which shows the usage text through AppController's status view and ends the
 * process with exit code 1. ParseArgs therefore either returns with an app id other than -1 or
 * never returns.
 */
using System;

namespace ObriRa
{
    class CommandLineInfo
    {
        /// <summary>
        /// Shown both when no arguments are given and when parsing finishes without -appId.
        /// </summary>
        private const string m_tooFewParameters = "-APPID is a required parameter";
        private const string m_missingArgFormat = "Missing argument for parameter: '{0}'";

        /// <summary>
        /// -1 means not given and is rejected after parsing, so an explicit "-appId -1" is rejected
        /// too.
        /// </summary>
        private int m_appId = -1;
        private bool m_useProductionServer;
        /// <summary>
        /// Stays 0 when -pid is absent; AppController treats only positive values as a process id.
        /// </summary>
        private int m_processId;

        private string m_appName;
        private string m_appPath;
        private string m_fileVersion;
        private string m_productName;
        private string m_crashSummary;
        private string m_reportPath;
        private string m_binPath;
        private string m_xmlPath;
        private string m_appImagePath;
       
        #region Public properties
        public int AppId {
            get {
                return m_appId;
            }
        }

        public int ProcessId {
            get {
                return m_processId;
            }
        }

        public string AppImagePath {
            get {
                return m_appImagePath;
            }
        }

        public string CrashSummary {
            get {
                return m_crashSummary;
            }
        }

        public string AppName {
            get {
                return m_appName;
            }
        }

        public string AppPath {
            get {
                return m_appPath;
            }
        }

        public string FileVersion {
            get {
                return m_fileVersion;
            }
        }

        public string ProductName {
            get {
                return m_productName;
            }
        }

        public string BinaryPath {
            get {
                return m_binPath;
            }
        }

        public string ReportPath {
            get {
                return m_reportPath;
            }
        }

        public string XmlPath {
            get {
                return m_xmlPath;
            }
        }

        public bool UseProductionServer {
            get {
                return m_useProductionServer;
            }
        }
        #endregion

        /// <summary>
        /// Values are taken by position: each switch that takes a value consumes args[i+1] and
        /// advances i. So "-appName -prod" stores "-prod" as the name, and a repeated switch
        /// overwrites the earlier value.
        /// </summary>
        internal void ParseArgs(string[] args) {
            if (args.Length == 0) {
                Usage(m_tooFewParameters, true);
            }
            for (int i = 0; i < args.Length; i++) {
                string curArg = args[i];
                // Null at the last position, which each value-taking case reports as a missing
                // argument.
                string nextArg = (i < args.Length - 1) ? args[i + 1] : null;
                // Rejects bare words and a lone "-" or "/" before Substring(1) runs.
                if (curArg.Length < 2 || (curArg[0] != '-' && curArg[0] != '/')) {
                    Usage("Unrecognized parameter: '{0}'", curArg);
                }
                // Upper-casing makes "-appid", "/AppId" and "-APPID" the same switch.
                string argName = curArg.Substring(1).ToUpper();
                switch (argName) {
                    case "APPID":
                        if (nextArg == null) {
                            Usage(m_missingArgFormat, curArg);
                        }
                        // TryParse writes directly into m_appId; on failure Usage ends the process
                        // before the value is used.
                        if (!int.TryParse(nextArg, out m_appId)) {
                            Usage("Invalid app id number: '{0}'", nextArg);
                        }
                        ++i;
                        break;
                    case "APPNAME":
                        if (nextArg == null) {
                            Usage(m_missingArgFormat, curArg);
                        }
                        m_appName = nextArg;
                        ++i;
                        break;
                    case "APPPATH":
                        if (nextArg == null) {
                            Usage(m_missingArgFormat, curArg);
                        }
                        m_appPath = nextArg;
                        ++i;
                        break;
                    case "PRODUCTNAME":
                        if (nextArg == null) {
                            Usage(m_missingArgFormat, curArg);
                        }
                        m_productName = nextArg;
                        ++i;
                        break;
                    case "BIN":
                        if (nextArg == null) {
                            Usage(m_missingArgFormat, curArg);
                        }
                        m_binPath = nextArg;
                        ++i;
                        break;
                    case "APPIMAGE":
                        if (nextArg == null) {
                            Usage(m_missingArgFormat, curArg);
                        }
                        m_appImagePath = nextArg;
                        ++i;
                        break;
                    case "PID":
                        if (nextArg == null) {
                            Usage(m_missingArgFormat, curArg);
                        }
                        if (!int.TryParse(nextArg, out m_processId)) {
                            Usage("Invalid app id number: '{0}'", nextArg);
                        }
                        ++i;
                        break;
                    case "REPORT":
                        if (nextArg == null) {
                            Usage(m_missingArgFormat, curArg);
                        }
                        m_reportPath = nextArg;
                        ++i;
                        break;
                    case "SUMMARY":
                        if (nextArg == null) {
                            Usage(m_missingArgFormat, curArg);
                        }
                        m_crashSummary = nextArg;
                        ++i;
                        break;
                    // Takes no value, so i is not advanced.
                    case "PROD":
                        m_useProductionServer = true;
                        break;
                    case "VERSION":
                        if (nextArg == null) {
                            Usage(m_missingArgFormat, curArg);
                        }
                        m_fileVersion = nextArg;
                        ++i;
                        break;
                    case "XML":
                        if (nextArg == null) {
                            Usage(m_missingArgFormat, curArg);
                        }
                        m_xmlPath = nextArg;
                        ++i;
                        break;
                    case "?":
                    case "HELP":
                        // With no message the text is shown as information rather than an error,
                        // but the process still exits.
                        Usage();
                        break;
                    default:
                        Usage("Unrecognized parameter: '{0}'", curArg);
                        break;
                }
            }
            // Runs after the loop so -appId may appear anywhere in the argument list.
            if (m_appId == -1) {
                Usage(m_tooFewParameters, true);
            }
        }

        private static void Usage() {
            Usage(null, false);
        }

        /// <summary>
        /// Formats the message from its arguments and always reports it as an error.
        /// </summary>
        private static void Usage(string format, params object[] args) {
            Usage(String.Format(format, args), true);
        }

        /// <summary>
        /// The single end point for every usage path. It adds the optional detail after the switch
        /// list and shows the text through the status view as an error or as information.
        /// </summary>
        private static void Usage(string additionalInfo, bool isError) {
            string usageString =
            "USAGE:\n" +
            "ObriRa.exe\n" +
            "\t-appId <id>\n" +
            "\t-appName <app_exe_name>\n" +
            "\t-appPath <app_exe_path>\n" +
            "\t-productName <product_name>\n" +
            "\t-pid <faulting_process_id>\n" +
            "\t-version <file_version>\n" +
            "\t[-prod]\n" +
            "\t[-summary <crash summary text>]\n" +
            "\t[-report <path_to_text_file>]\n" +
            "\t[-bin <path_to_binary_file>]\n" +
            "\t[-xml <path_to_xml_file>]\n" +
            "\t[-appImage <path_to_image_file>]\n" +
            "\t[-help | -?]\n";

            if (!String.IsNullOrEmpty(additionalInfo)) {
                usageString += "\n" + additionalInfo;
            }

            if (isError) {
                AppController.Instance.StatusView.ShowError(usageString);
            } else {
                AppController.Instance.StatusView.ShowInfo(usageString);
            }
            // Ends the process with exit code 1 even for -help, without returning to ParseArgs or
            // Run.
            Environment.Exit(1);
        }
    }
}
