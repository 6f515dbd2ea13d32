/*
 * Defines the typed DataSet sent to the ReportErr web service. It is a DataSet named ErrorReport
 * holding one table named Errors, with an integer ApplicationID, nine string columns, a byte-array
 * BinaryDump and a DateTime TimeSubmitted. A caller gets an ErrorsRow from NewErrorsRow, fills it
 * through the write-only setters, and then adds it with AddErrorsRow. The table's overrides of
 * GetRowType and NewRowFromBuilder make NewRow produce ErrorsRow instances, which is why the cast
 * in NewErrorsRow holds.
 */
namespace ObriRa.com.agilent.business.software {
    using System;
    using System.ComponentModel;
    using System.Data;
    
    
    /// <summary>
    /// The typed DataSet that the ReportErr service takes: one Errors table, one row a report.
    /// </summary>
    [Serializable]
    [DesignerCategory("code")]
    public class ErrorReport : DataSet {
        
        /// <summary>
        /// Created once in the constructor and never replaced, so Errors never returns null.
        /// </summary>
        private ErrorsDataTable tableErrors;
        
        public ErrorReport() {
            this.DataSetName = "ErrorReport";
            this.tableErrors = new ErrorsDataTable();
            // The table is added at construction, so a new report already holds an empty Errors
            // table.
            this.Tables.Add(this.tableErrors);
        }
        
        public ErrorsDataTable Errors {
            get {
                return this.tableErrors;
            }
        }
        
        public class ErrorsDataTable : DataTable {
            
            /// <summary>
            /// The name passed to base becomes TableName, which is the table name the service
            /// receives.
            /// </summary>
            internal ErrorsDataTable() : base("Errors") {
                this.Columns.Add("ApplicationID", typeof(int));
                // Every column other than ApplicationID, BinaryDump and TimeSubmitted is a string.
                // Row setters address the columns by these exact names.
                foreach (string name in new string[] { "ApplicationName", "FileVersion", "OperatingSystem",
                        "CrashSummary", "UserName", "UserContact", "StepsToReproduce", "CrashDumpText", "XMLString" }) {
                    this.Columns.Add(name, typeof(string));
                }
                this.Columns.Add("BinaryDump", typeof(byte[]));
                this.Columns.Add("TimeSubmitted", typeof(DateTime));
            }
            
            public ErrorsRow NewErrorsRow() {
                // The cast succeeds only because NewRowFromBuilder below builds an ErrorsRow.
                // Without that override, NewRow would return a plain DataRow and this line would
                // throw InvalidCastException.
                return ((ErrorsRow)(this.NewRow()));
            }
            
            /// <summary>
            /// The row must come from this table's NewErrorsRow. DataTable.Rows.Add throws for a
            /// row that already belongs to a table.
            /// </summary>
            public void AddErrorsRow(ErrorsRow row) {
                this.Rows.Add(row);
            }
            
            protected override Type GetRowType() {
                return typeof(ErrorsRow);
            }
            
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new ErrorsRow(builder);
            }
        }
        
        /// <summary>
        /// Only setters are offered; values are read back through the DataRow indexer. Any column
        /// left unset stays DBNull.
        /// </summary>
        public class ErrorsRow : DataRow {
            
            internal ErrorsRow(DataRowBuilder rb) : base(rb) {
            }
            
            public int ApplicationID {
                set { this["ApplicationID"] = value; }
            }
            
            public string ApplicationName {
                set { this["ApplicationName"] = value; }
            }
            
            public string FileVersion {
                set { this["FileVersion"] = value; }
            }
            
            public string OperatingSystem {
                set { this["OperatingSystem"] = value; }
            }
            
            public string CrashSummary {
                set { this["CrashSummary"] = value; }
            }
            
            public string UserName {
                set { this["UserName"] = value; }
            }
            
            public string UserContact {
                set { this["UserContact"] = value; }
            }
            
            public string StepsToReproduce {
                set { this["StepsToReproduce"] = value; }
            }
            
            public string CrashDumpText {
                set { this["CrashDumpText"] = value; }
            }
            
            public string XMLString {
                set { this["XMLString"] = value; }
            }
            
            public byte[] BinaryDump {
                set { this["BinaryDump"] = value; }
            }
            
            public DateTime TimeSubmitted {
                set { this["TimeSubmitted"] = value; }
            }
        }
    }
}
