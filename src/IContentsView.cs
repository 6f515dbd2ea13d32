/*
 * Contract for a view that shows report contents and raises link-click events.
 */
using System;
using System.Windows.Forms;

namespace ObriRa {
    internal interface IContentsView {
        void ShowErrorReportContents(Form owner, string contents);
        event EventHandler<LinkClickedEventArgs> HandleUrlClicked;
    }
}
