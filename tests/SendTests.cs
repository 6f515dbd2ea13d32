/*
 * Exercises sending a report from the dialog against the Python stub service. By default the
 * report goes to the test service, and -prod sends it to production. An unreachable jump-station
 * leads to one retry question and keeps the files. The generated proxy returns the service's
 * answer unchanged. Each test checks what the stub stored, the status messages, and which crash
 * files remain.
 */
using System.IO;
using System.Net;
using System.Windows.Forms;
using Xunit;

namespace ObriRa.Tests
{
    public class SendTests
    {
        /// <summary>
        /// Fills in the name, e-mail and steps in the shown dialog and presses Send. Any extra
        /// switches are added to the command line.
        /// </summary>
        private static int SendFromDialog(CrashFiles files, RecordingStatusView status, params string[] more)
        {
            return App.Run(files.Args(more), status, (form, contentsForm) => {
                ((IMainView)form).UserName = "Ann Tester";
                App.Find<TextBox>(form, "m_emailTextBox").Text = "ann@example.org";
                App.TypeSteps(form, "Pressed Save");
                App.Find<Button>(form, "m_sendButton").PerformClick();
            });
        }

        [Fact]
        public void Send_StoresTheReportAtTheTestService_AndDeletesTheFilesThatWereNotCut()
        {
            using (ReportService service = new ReportService())
            using (CrashFiles files = new CrashFiles()) {
                RecordingStatusView status = new RecordingStatusView();

                // A successful send also ends with exit code 0.
                Assert.Equal(0, SendFromDialog(files, status));

                Assert.Equal(new[] { "info: " + Properties.Resources.ErrorReportUploadSucceeded }, status.Messages);
                Assert.Empty(service.Stored("production"));
                string stored = File.ReadAllText(Assert.Single(service.Stored("test")));
                Assert.Contains("\"ApplicationID\": \"7\"", stored);
                Assert.Contains("\"UserName\": \"Ann Tester\"", stored);
                Assert.Contains("\"UserContact\": \"ann@example.org\"", stored);
                Assert.Contains("\"StepsToReproduce\": \"Pressed Save\"", stored);
                // The command-line summary is followed by the file names without their folders,
                // one per line. The stored JSON shows each line break as \n.
                Assert.Contains("\"CrashSummary\": \"Crashed on save Binary file: dump.bin\\nReport file: crash.txt\\nXML File: state.xml\\n\"", stored);
                Assert.Contains("\"CrashDumpText\": \"NullReferenceException at Widget.Save()\"", stored);
                // The base64 form of the four bytes 1, 2, 3, 4 that CrashFiles writes.
                Assert.Contains("\"BinaryDump\": \"AQIDBA==\"", stored);
                // The XML is cut to 8192 characters: the 7-character opening tag plus 8185 x's.
                // The closing tag is lost.
                Assert.Contains("\"XMLString\": \"<state>" + new string('x', 8192 - 7) + "\"", stored);
                // Files sent whole are deleted; the XML file, which was cut, is kept.
                Assert.False(File.Exists(files.Report) || File.Exists(files.Binary));
                Assert.True(File.Exists(files.Xml));
            }
        }

        [Fact]
        public void Send_WithProd_GoesToTheProductionService()
        {
            using (ReportService service = new ReportService())
            using (CrashFiles files = new CrashFiles()) {
                // The -prod switch alone moves the upload from the test service to production.
                Assert.Equal(0, SendFromDialog(files, new RecordingStatusView(), "-prod"));

                Assert.Single(service.Stored("production"));
                Assert.Empty(service.Stored("test"));
            }
        }

        [Fact]
        public void Send_WhenTheJumpStationIsUnreachable_OffersARetryNamingIt_AndCancelKeepsTheFiles()
        {
            using (CrashFiles files = new CrashFiles()) {
                // No stub is started, and nothing is expected to listen on loopback port 9, so the
                // connection test fails.
                ReportService.PointSettingsAt("http://127.0.0.1:9");
                RecordingStatusView status = new RecordingStatusView();

                Assert.Equal(0, SendFromDialog(files, status));

                // The single retry question names the test jump-station URL that failed, followed
                // by the try-again text.
                Assert.Equal(new[] { "retry? " + string.Format(Properties.Resources.CouldNotEstablishConnectionFormat,
                    "http://127.0.0.1:9/find/ErrorReporterTestService") + Properties.Resources.AskIfTryAgain }, status.Messages);
                Assert.True(File.Exists(files.Report) && File.Exists(files.Binary) && File.Exists(files.Xml));

                IWebServiceModel model = new WebServiceModel();
                // Called directly, the model throws WebException. For the test service its message
                // names the URL that could not be reached.
                Assert.Equal(string.Format(Properties.Resources.CouldNotEstablishConnectionFormat, "http://127.0.0.1:9/find/ErrorReporterTestService"),
                    Assert.Throws<WebException>(() => model.SendReportToTestService(new ErrorReport())).Message);
                // For production, the thrown WebException carries another WebException as its
                // inner exception.
                Assert.IsType<WebException>(Assert.Throws<WebException>(() => model.SendReportToProductionService(new ErrorReport())).InnerException);
            }
        }

        [Fact]
        public void ReportError_ReturnsTheServicesReplyUnchanged()
        {
            using (ReportService service = new ReportService()) {
                com.agilent.cos.gsdcwtest.ReportErr proxy = new com.agilent.cos.gsdcwtest.ReportErr();
                // Points the proxy straight at the stub's endpoint, skipping the jump-station
                // lookup.
                proxy.Url = service.BaseUrl + "/ET-Service/ReportErr.asmx";

                // An empty report has no Errors row, so the stub answers with this text instead of
                // the success value "0", and ReportError passes it through as is.
                Assert.Equal("Expected exactly one Errors row, got 0",
                    proxy.ReportError(new com.agilent.cos.gsdcwtest.ErrorReport()));
            }
        }
    }
}
