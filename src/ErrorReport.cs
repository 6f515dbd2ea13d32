/*
 * Holds one crash report: details the user types in, the faulting application's identity, and the
 * paths and contents of a dump report, a binary and an XML file. Each text or byte setter ignores
 * null and cuts its input to a size limit read from Settings.Default through TruncateStringToSize.
 * The three large payload setters also record in flags whether they had to cut anything. Text
 * getters return an empty string rather than null. GetReportFileNames lists only those report
 * files that exist on disk when it is called. Its result feeds both the CrashSummary getter and
 * ToString, which builds a plain-text preview of the whole report.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using ObriRa.Properties;

namespace ObriRa {
    [Serializable]
    internal class ErrorReport {

        #region FIELDS

        private int m_appID;
        private string m_productName;
        private string m_appName;
        private string m_fileVersion;
        private string m_crashSummary;
        private string m_stepsToReproduce;

        /// <summary>
        /// Paths to report files; a path only shows up in summaries and previews once a file exists
        /// there.
        /// </summary>
        private string m_crashDumpPath;
        private string m_xmlPath;
        private string m_binPath;
        private string m_crashDumpText;
        private string m_xmlString;

        private string m_userName;
        private string m_contactInfo;

        /// <summary>
        /// Holds at most MaxBinaryUploadSize bytes; the three flags below record whether the
        /// matching setter had to cut its input.
        /// </summary>
        private byte[] m_binaryDump;
        private bool m_binaryDumpTruncated;
        private bool m_crashDumpTextTruncated;
        private bool m_xmlStringTruncated;

        #endregion
       
        #region PROPERTIES...

        [XmlAttribute]
        public int AppID {
            get { return m_appID; }
            set { m_appID = value; }
        }
        [XmlAttribute]
        public string ProductName {
            // ProductName is the only text property whose setter stores the value as given,
            // without a null check or a length limit.
            get { return m_productName ?? string.Empty; }
            set { m_productName = value; }
        }
        [XmlAttribute]
        public string AppName {
            get { return m_appName ?? string.Empty; }
            set {
                // A null value is ignored and leaves any earlier name in place; the other text
                // setters below follow the same pattern.
                if(value == null) {
                    return;
                }
                m_appName = TruncateStringToSize(value, Settings.Default.MaxApplicationNameSize);
            }
        }
        [XmlAttribute]
        public string FileVersion {
            get { return m_fileVersion ?? string.Empty; }
            set {
                if(value == null) {
                    return;
                }
                m_fileVersion = TruncateStringToSize(value, Settings.Default.MaxFileVersionSize);
            }
        }

        [XmlAttribute]
        public DateTime TimeSubmitted {
            // Computed on every read, so it gives the time of that read, for example during
            // serialization, not the time the report was built.
            get { return DateTime.UtcNow; }
        }
        
        public string UserName {
            get { return m_userName ?? string.Empty; }
            set {
                if(value == null) {
                    return;
                }
                m_userName = TruncateStringToSize(value, Settings.Default.MaxUserNameSize);
            }
        }
        public string ContactInfo {
            get { return m_contactInfo ?? string.Empty; }
            set {
                if(value == null) {
                    return;
                }
                m_contactInfo = TruncateStringToSize(value, Settings.Default.MaxContactInfoSize);
            }
        }
        public string CrashSummary {
            get {
                // Appends the names of report files present on disk, then truncates again, so
                // summary plus names stay within MaxCrashSummarySize; a summary already at the
                // limit leaves no room for the names.
                string crashSummary = m_crashSummary ?? string.Empty;
                string fileNames = this.GetReportFileNames(false);
                if(!string.IsNullOrEmpty(fileNames)) {
                    crashSummary = crashSummary + " " + fileNames;
                }
                return TruncateStringToSize(crashSummary, Settings.Default.MaxCrashSummarySize);
            }
            set {
                if(value == null) {
                    return;
                }
                m_crashSummary = TruncateStringToSize(value, Settings.Default.MaxCrashSummarySize);
            }
        }
        public string StepsToReproduce {
            get { return m_stepsToReproduce ?? string.Empty; }
            set {
                if(value == null) {
                    return;
                }
                m_stepsToReproduce = TruncateStringToSize(value, Settings.Default.MaxStepsUploadSize);
            }
        }
        public string OperatingSystemVersion {
            get {
                // Read from the running system on each access and never stored.
                string osVersion = Environment.OSVersion.ToString();
                return TruncateStringToSize(osVersion, Settings.Default.MaxOperatingSystemSize);
            }
        }

        public string BinaryPath {
            get { return m_binPath; }
            set { m_binPath = value; }
        }

        public byte[] BinaryDump {
            get {
                byte[] bytes = m_binaryDump;
                if(bytes == null) {
                    //null values won't serialize. 
                    bytes = Encoding.ASCII.GetBytes("KH");
                }
                return bytes;
            }
            set {
                if(value != null) {
                    // Example: with a 5,000-byte input and a limit of 4,096, the flag becomes true
                    // and only the first 4,096 bytes are copied into a new array.
                    m_binaryDumpTruncated = value.Length > Settings.Default.MaxBinaryUploadSize;
                    int length = (int)Math.Min(value.Length, Settings.Default.MaxBinaryUploadSize);
                    m_binaryDump = new byte[length];
                    Array.Copy(value, m_binaryDump, length);
                }
                else {
                    // A null value keeps any earlier array but clears the truncation flag.
                    m_binaryDumpTruncated = false;
                }
            }
        }

        public bool BinaryDumpTruncated {
            get { return m_binaryDumpTruncated; }
        }

        public string CrashDumpPath {
            get { return m_crashDumpPath; }
            set { m_crashDumpPath = value; }
        }

        public string CrashDumpText {
            get{ return m_crashDumpText ?? string.Empty;}
            set {
                if (value == null) {
                    return;
                }
                // The flag is computed from the full input length before the text is cut.
                m_crashDumpTextTruncated = value.Length > Settings.Default.MaxReportUploadSize;
                m_crashDumpText = TruncateStringToSize(value, Settings.Default.MaxReportUploadSize);
            }
        }

        public bool CrashDumpTextTruncated {
            get { return m_crashDumpTextTruncated; }
        }

        public string XmlPath {
            get { return m_xmlPath; }
            set { m_xmlPath = value; }
        }

        public string XmlString {
            get { return m_xmlString ?? string.Empty; }
            set {
                if (value == null) {
                    return;
                }
                m_xmlStringTruncated = value.Length > Settings.Default.MaxXmlUploadSize;
                // Keeps the first min(length, MaxXmlUploadSize) characters, the same result
                // TruncateStringToSize would give.
                m_xmlString = new StringBuilder(value).ToString(0, (int)Math.Min(value.Length, Settings.Default.MaxXmlUploadSize));
            }
        }

        public bool XmlStringTruncated {
            get { return m_xmlStringTruncated; }
        }
        #endregion
        #region METHODS...
        /// <summary>
        /// Builds one newline-terminated line per report file whose path is set and exists right
        /// now, in the order binary, report, XML; returns an empty string if none exist.
        /// </summary>
        public string GetReportFileNames(bool alignFilenames) {
            StringBuilder filenamesSb = new StringBuilder();
            if(!string.IsNullOrEmpty(m_binPath) && File.Exists(m_binPath)) {
                filenamesSb.AppendFormat("Binary file: {0}\n", Path.GetFileName(m_binPath));
            }
            if(!string.IsNullOrEmpty(m_crashDumpPath) && File.Exists(m_crashDumpPath)) {
                filenamesSb.AppendFormat("Report file: {0}\n", Path.GetFileName(m_crashDumpPath));
            }
            if(!string.IsNullOrEmpty(m_xmlPath) && File.Exists(m_xmlPath)) {
                //align the file names if requested.
                string alignSpace = alignFilenames ? "   " : string.Empty;
                filenamesSb.AppendFormat("XML File:{0} {1}\n", alignSpace, Path.GetFileName(m_xmlPath));
            }
            return filenamesSb.ToString();
        }
      
        public override string ToString() {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("Product:      {0}\n", this.ProductName);
            sb.AppendFormat("Application:  {0}\n", AppName);
            sb.AppendFormat("FileVersion:  {0}\n", FileVersion);
            // Reads the field rather than CrashSummary, whose getter would append the file names
            // that are listed again a few lines below.
            sb.AppendFormat("ErrorSummary: {0}\n", m_crashSummary ?? string.Empty);
            sb.AppendFormat("OSVersion:    {0}\n", OperatingSystemVersion);
            sb.AppendFormat("UserName:     {0}\n", UserName);
            sb.AppendFormat("ContactInfo:  {0}\n", ContactInfo);
            // Aligned names, since each label here sits on its own line of the preview.
            sb.Append(this.GetReportFileNames(true));
            sb.AppendLine();
            if(!string.IsNullOrEmpty(m_crashDumpPath) && File.Exists(m_crashDumpPath)) {
                // AbsoluteUri percent-escapes characters such as spaces, so each path prints as a
                // single link-like token.
                Uri uri = new Uri(string.Format("file://{0}", m_crashDumpPath));
                sb.AppendFormat("Report file to be uploaded: {0}\n", uri.AbsoluteUri);
            }
            if(!string.IsNullOrEmpty(m_binPath) && File.Exists(m_binPath)) {
                Uri uri = new Uri(string.Format("file://{0}", m_binPath));
                sb.AppendFormat("Binary file to be uploaded: {0}\n", uri.AbsoluteUri);
            }
            if(!string.IsNullOrEmpty(m_xmlPath) && File.Exists(m_xmlPath)) {
                Uri uri = new Uri(string.Format("file://{0}", m_xmlPath));
                sb.AppendFormat("XML file to be uploaded:    {0}\n", uri.AbsoluteUri);
            }
            // The steps section is added only when the user entered text.
            if(!string.IsNullOrEmpty(this.StepsToReproduce)) {
                sb.AppendFormat("\nSteps to reproduce:\n{0}", StepsToReproduce);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Truncates the string to specified size
        /// </summary>
        /// <param name="str">The string to truncate. Cannot be null.</param>
        /// <param name="maxSize">The maximum size</param>
        /// <returns>The truncated string</returns>
        private string TruncateStringToSize(string str, long maxSize) {
            // Length is capped by maxSize, which must not be negative, or Substring throws.
            if(str == null) {
                throw new ArgumentNullException("str");
            }
            // Example: "abcdef" with maxSize 4 gives "abcd"; with maxSize 10 the whole string is
            // returned.
            return str.Substring(0, (int)Math.Min(str.Length, maxSize));
        }

        #endregion
    }
}
