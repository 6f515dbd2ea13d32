/*
 * Drives the reporter dialog with no user present. App.Run starts the program with a test crash's
 * files, and the callback runs once the main form is shown. The callback reads the title and
 * labels, fills in the user fields, opens the report-contents window through the details link, and
 * presses Don't Send. The assertions then check the product name, the steps box's hint, the text
 * listed as report contents, that no status message appeared, and that all three crash files
 * remain.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ObriRa.Tests
{
    public class DialogTests
    {
        [Fact]
        public void Dialog_ShowsProductAndReportContents_AndDontSendKeepsTheFiles()
        {
            using (CrashFiles files = new CrashFiles()) {
                RecordingStatusView status = new RecordingStatusView();
                string title = null, header = null, body = null, hint = null, stepsWithHint = null, contents = null;

                // The lambda receives the main form and the contents form that App.Run built.
                int result = App.Run(files.Args(), status, (form, contentsForm) => {
                    IMainView view = form;
                    title = form.Text;
                    header = App.Find<Label>(form, "m_headerLabel").Text;
                    body = App.Find<Label>(form, "m_bodyLabel").Text;
                    // Focus goes to the first control in tab order, as when the window is activated.
                    form.SelectNextControl(null, true, true, true, false);
                    hint = App.Find<TextBox>(form, "m_stepsToReproduceTextBox").Text;
                    // Read after focus moved, while the box still shows its hint text. The
                    // expected empty value shows that the hint is not reported as user input.
                    stepsWithHint = view.StepsToReproduce;

                    view.UserName = "Ann Tester";
                    App.Find<TextBox>(form, "m_emailTextBox").Text = "ann@example.org";
                    App.TypeSteps(form, "Opened a file\nPressed Save");
                    // Attached before the link is clicked, so the handler captures the contents
                    // text as soon as that window appears. It then closes the window so the
                    // callback can go on to Don't Send.
                    contentsForm.Shown += delegate {
                        contents = App.Find<RichTextBox>(contentsForm, "m_richTextBox").Text;
                        contentsForm.Close();
                    };
                    // LinkLabel has no public PerformClick, so the protected Control.OnClick is
                    // called through reflection to act like a click on the details link.
                    typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(App.Find<LinkLabel>(form, "m_reportDetailsLinkLabel"), new object[] { EventArgs.Empty });
                    App.Find<Button>(form, "m_dontSendButton").PerformClick();
                });

                // Declining to send still ends with exit code 0.
                Assert.Equal(0, result);
                Assert.Equal("Widget", title);
                Assert.Contains("Widget", header);
                Assert.Contains("Widget", body);
                Assert.NotEqual("", hint);
                Assert.Equal("", stepsWithHint);
                Assert.Contains("Product:      Widget\n", contents);
                Assert.Contains("ErrorSummary: Crashed on save\n", contents);
                Assert.Contains("UserName:     Ann Tester\n", contents);
                Assert.Contains("ContactInfo:  ann@example.org\n", contents);
                // The XML file is listed by its name alone, without its folder.
                Assert.Contains("XML File:    state.xml\n", contents);
                // The report file appears as a file URI built from its full path.
                Assert.Contains("Report file to be uploaded: " + new Uri(files.Report).AbsoluteUri, contents);
                // The steps come last, after their own heading, with the typed line breaks kept.
                Assert.EndsWith("\nSteps to reproduce:\nOpened a file\nPressed Save", contents);
                Assert.Empty(status.Messages);
                // Don't Send deletes nothing.
                Assert.True(File.Exists(files.Report) && File.Exists(files.Binary) && File.Exists(files.Xml));
            }
        }
    }
}
