/*
 * Shows modal message boxes owned by the given form, with the application's product name as
 * caption. One method covers each severity, plus a prompt that asks whether to retry.
 */
using System.Windows.Forms;

namespace ObriRa
{
    class StatusView : IStatusView
    {
        private Form m_owner;

        #region ctor

        internal StatusView(Form owner)
        {
            m_owner = owner;
        }

        #endregion

        #region Implementation of IStatusView

        void IStatusView.ShowInfo(string text)
        {
            MessageBox.Show(m_owner, text, Application.ProductName,
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        void IStatusView.ShowWarning(string text)
        {
            MessageBox.Show(m_owner, text, Application.ProductName,
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        void IStatusView.ShowError(string text)
        {
            MessageBox.Show(m_owner, text, Application.ProductName,
                MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        bool IStatusView.AskIfRetry(string text)
        {
            DialogResult r = MessageBox.Show( m_owner, text, Application.ProductName,
                MessageBoxButtons.RetryCancel, MessageBoxIcon.Exclamation);
            // Only Retry gives true; Cancel, or closing the box, gives false.
            return r == DialogResult.Retry;
        }

        #endregion

    }
}
