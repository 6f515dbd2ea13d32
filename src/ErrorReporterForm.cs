/*
 * Implements the main error-report window behind the IMainView interface. A caller sets the
 * product name, image and status message, which this class writes into the title bar and the
 * header and body labels, and it reads back the name, contact and steps typed by the user. Button
 * and link clicks are passed on as the SendReportClicked, DontSendReportClicked and
 * ShowReportContentsClicked events. The steps box starts with gray text from the form's resources,
 * and a flag tracks whether its contents are the user's own so that this initial text is never
 * returned as steps.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ObriRa
{
	public partial class ErrorReporterForm : Form, IMainView
	{
        private string m_faultingApp;
        private string m_statusMessage;
		/// <summary>
		/// True once the user has entered the steps box and cleared its initial text; false while
		/// the resource text is showing.
		/// </summary>
		private bool m_stepsToReproduceChanged = false;

        #region ctor / Dispose
		
		public ErrorReporterForm()
		{
			InitializeComponent();
            // The size set by InitializeComponent becomes the smallest size the user can drag the
            // window down to.
            MinimumSize = Size;
		}
        #endregion

        #region Private Methods

        /// <summary>
        /// The title is the product name, with " - " and the status appended when a status is set,
        /// e.g. "App" plus "Sending" gives "App - Sending". Update() paints the change at once
        /// instead of waiting for the message loop.
        /// </summary>
        private void UpdateTitle()
        {
            if (string.IsNullOrEmpty(m_statusMessage))
            {
                Text = m_faultingApp;
            }
            else
            {
                Text = m_faultingApp + " - " + m_statusMessage;
            }
            this.Update();
        }

        #endregion

        #region Implementation of IMainView

        /// <summary>
        /// Only the e-mail box is returned here; the name box is read through UserName.
        /// </summary>
        string IMainView.ContactInfo
        {
            get { return m_emailTextBox.Text; }
        }

        /// <summary>
        /// The getter reports only the send button's state. The setter switches the three text
        /// boxes and both buttons together but leaves the report-details link usable.
        /// </summary>
        bool IMainView.Enabled
        {
            get { return m_sendButton.Enabled; }
            set
            {
                m_nameTextBox.Enabled = value;
                m_emailTextBox.Enabled = value;
                m_stepsToReproduceTextBox.Enabled = value;
                m_sendButton.Enabled = value;
                m_dontSendButton.Enabled = value;
            }
        }

        string IMainView.FaultingProduct
        {
            set
            {
                // Null becomes an empty string so the title and both format calls below never see
                // null. This field must be set before UpdateTitle, which reads it.
                m_faultingApp = value ?? "";
                UpdateTitle();

                // A non-empty format in the settings overrides the resource format; {0} in either
                // is replaced by the product name.
                string format = (string.IsNullOrEmpty(Properties.Settings.Default.UIMainFormHeaderF1)) ? 
                    Properties.Resources.HeaderTextF1 : Properties.Settings.Default.UIMainFormHeaderF1;
                m_headerLabel.Text = string.Format(format, m_faultingApp);

                format = (string.IsNullOrEmpty(Properties.Settings.Default.UIMainFormBodyF1)) ?
                    Properties.Resources.FormBodyF1 : Properties.Settings.Default.UIMainFormBodyF1;
                m_bodyLabel.Text = string.Format(format, m_faultingApp);
            }
        }

        Image IMainView.FaultingAppImage
        {            
            set { m_logoPictureBox.Image = value; }
        }

        string IMainView.StatusMessage
        {
            get { return m_statusMessage; }
            set
            {
                // A null or empty status removes the " - status" suffix from the title.
                m_statusMessage = value;
                UpdateTitle();
            }
        }

		string IMainView.StepsToReproduce
		{
			get
			{
				// While the initial resource text is showing, an empty string is returned so that
				// text is never sent as the user's steps.
				return (m_stepsToReproduceChanged) ? m_stepsToReproduceTextBox.Text : string.Empty;
			}
		}

        string IMainView.UserName
        {
            get { return m_nameTextBox.Text; }
            set { m_nameTextBox.Text = value ?? ""; }
        }

        #endregion
		/// <summary>
		/// On first focus, clears the initial text and switches to normal text color. Later entries
		/// leave the user's text alone because the flag is already set.
		/// </summary>
		private void m_stepsToReproduceTextBox_Enter(object sender, EventArgs e)
		{
			if( !m_stepsToReproduceChanged )
			{
				m_stepsToReproduceChanged = true;				
				m_stepsToReproduceTextBox.ForeColor = SystemColors.WindowText;
				m_stepsToReproduceTextBox.Text = string.Empty;
			}
		}

		/// <summary>
		/// If the box is left empty, the flag is cleared, the color goes back to gray and the
		/// control's resources are applied again to restore the initial text.
		/// </summary>
		private void m_stepsToReproduceTextBox_Leave(object sender, EventArgs e)
		{
			if( m_stepsToReproduceTextBox.Text == string.Empty )
			{
				m_stepsToReproduceChanged = false;
				m_stepsToReproduceTextBox.ForeColor = SystemColors.GrayText;
				ApplyResources( m_stepsToReproduceTextBox, m_stepsToReproduceTextBox.Name );
			}
		}

        #region Event Delegates

        /// <summary>
        /// Each event is raised only when it has subscribers, with the clicked control as sender.
        /// The designer also gives the two buttons OK and Cancel dialog results.
        /// </summary>
        private void SendButtonClickHandler(object sender, EventArgs e)
        {
            if (SendReportClicked != null)
                this.SendReportClicked(sender, e);
        }
        
        private void DontSendButton_Click(object sender, EventArgs e)
        {
            if (DontSendReportClicked != null)
                this.DontSendReportClicked(sender, e);
        }

        private void ReportDetailsButtonClickHandler(object sender, EventArgs e)
        {
            if (ShowReportContentsClicked != null)
                this.ShowReportContentsClicked(sender, e);
        }

        #endregion
        /// <summary>
        /// Builds a resource manager for the form's runtime type, so that type's resource names
        /// must match the control name passed in.
        /// </summary>
        private void ApplyResources(object value, string name)
        {
            ComponentResourceManager rm = new ComponentResourceManager( GetType() );
            rm.ApplyResources( value, name );
        }        
	}
}
