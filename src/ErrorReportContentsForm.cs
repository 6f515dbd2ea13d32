/*
 * Read-only viewer for the report text, used through IContentsView. It loads the text, shows
 * itself modally over the given owner, then clears the text even if showing fails. Link clicks in
 * the text box go unchanged to HandleUrlClicked subscribers.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace ObriRa
{
    public partial class ErrorReportContentsForm : Form, IContentsView
    {
        public event EventHandler<LinkClickedEventArgs> HandleUrlClicked;

        public ErrorReportContentsForm() {
            InitializeComponent();
        }

        #region IContentsView Members
        void IContentsView.ShowErrorReportContents(Form owner, string contents) {
            try {
                m_richTextBox.Text = contents;
                this.ShowDialog(owner);
            } catch (Exception e) {
                Trace.WriteLine(e.ToString());
            } finally {
                m_richTextBox.Text = "";
            }
        }
        #endregion

        #region EventHandlers
        private void m_richTextBox_LinkClicked(object sender, LinkClickedEventArgs e) {
            if (HandleUrlClicked != null) {
                HandleUrlClicked(sender, e);
            }
        }
        #endregion
    }
}
