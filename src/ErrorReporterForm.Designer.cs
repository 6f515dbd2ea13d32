using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ObriRa
{
	partial class ErrorReporterForm
	{ 		
		private IContainer components;

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Event Handler Delegates

		public event EventHandler SendReportClicked;
    
		public event EventHandler DontSendReportClicked; 
    
		public event EventHandler ShowReportContentsClicked;
   
		#endregion
    
		#region Windows Form Designer generated code

		/// <summary>
		/// This method is required for Windows Form Designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
		    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErrorReporterForm));
            this.m_bodyTitleLabel = new System.Windows.Forms.Label();
            this.m_logoPictureBox = new System.Windows.Forms.PictureBox();
            this.m_sendButton = new System.Windows.Forms.Button();
            this.m_groupBox = new System.Windows.Forms.GroupBox();
            this.m_sepGroupBox2 = new System.Windows.Forms.GroupBox();
            this.m_reportDetailsLinkLabel = new System.Windows.Forms.LinkLabel();
            this.m_bodyLabel = new System.Windows.Forms.Label();
            this.m_dontSendButton = new System.Windows.Forms.Button();
            this.m_headerLabel = new System.Windows.Forms.Label();
            this.m_headerPanel = new System.Windows.Forms.Panel();
            this.m_contactLabel = new System.Windows.Forms.Label();
            this.m_nameLabel = new System.Windows.Forms.Label();
            this.m_emailLabel = new System.Windows.Forms.Label();
            this.m_nameTextBox = new System.Windows.Forms.TextBox();
            this.m_emailTextBox = new System.Windows.Forms.TextBox();
            this.m_contactDetailsLabel = new System.Windows.Forms.Label();
            this.m_stepsToReproduceTextBox = new System.Windows.Forms.TextBox();
            this.m_stepsToReproduceLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_logoPictureBox)).BeginInit();
            this.m_headerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_bodyTitleLabel
            // 
            resources.ApplyResources(this.m_bodyTitleLabel, "m_bodyTitleLabel");
            this.m_bodyTitleLabel.Name = "m_bodyTitleLabel";
            // 
            // m_logoPictureBox
            // 
            resources.ApplyResources(this.m_logoPictureBox, "m_logoPictureBox");
            this.m_logoPictureBox.Name = "m_logoPictureBox";
            this.m_logoPictureBox.TabStop = false;
            // 
            // m_sendButton
            // 
            resources.ApplyResources(this.m_sendButton, "m_sendButton");
            this.m_sendButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_sendButton.Name = "m_sendButton";
            this.m_sendButton.Click += new System.EventHandler(this.SendButtonClickHandler);
            // 
            // m_groupBox
            // 
            resources.ApplyResources(this.m_groupBox, "m_groupBox");
            this.m_groupBox.BackColor = System.Drawing.SystemColors.Control;
            this.m_groupBox.Name = "m_groupBox";
            this.m_groupBox.TabStop = false;
            // 
            // m_sepGroupBox2
            // 
            resources.ApplyResources(this.m_sepGroupBox2, "m_sepGroupBox2");
            this.m_sepGroupBox2.BackColor = System.Drawing.SystemColors.Control;
            this.m_sepGroupBox2.Name = "m_sepGroupBox2";
            this.m_sepGroupBox2.TabStop = false;
            // 
            // m_reportDetailsLinkLabel
            // 
            resources.ApplyResources(this.m_reportDetailsLinkLabel, "m_reportDetailsLinkLabel");
            this.m_reportDetailsLinkLabel.Name = "m_reportDetailsLinkLabel";
            this.m_reportDetailsLinkLabel.TabStop = true;
            this.m_reportDetailsLinkLabel.UseCompatibleTextRendering = true;
            this.m_reportDetailsLinkLabel.Click += new System.EventHandler(this.ReportDetailsButtonClickHandler);
            // 
            // m_bodyLabel
            // 
            resources.ApplyResources(this.m_bodyLabel, "m_bodyLabel");
            this.m_bodyLabel.Name = "m_bodyLabel";
            // 
            // m_dontSendButton
            // 
            resources.ApplyResources(this.m_dontSendButton, "m_dontSendButton");
            this.m_dontSendButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_dontSendButton.Name = "m_dontSendButton";
            this.m_dontSendButton.Click += new System.EventHandler(this.DontSendButton_Click);
            // 
            // m_headerLabel
            // 
            resources.ApplyResources(this.m_headerLabel, "m_headerLabel");
            this.m_headerLabel.Name = "m_headerLabel";
            // 
            // m_headerPanel
            // 
            this.m_headerPanel.BackColor = System.Drawing.Color.White;
            this.m_headerPanel.Controls.Add(this.m_headerLabel);
            this.m_headerPanel.Controls.Add(this.m_logoPictureBox);
            resources.ApplyResources(this.m_headerPanel, "m_headerPanel");
            this.m_headerPanel.Name = "m_headerPanel";
            // 
            // m_contactLabel
            // 
            resources.ApplyResources(this.m_contactLabel, "m_contactLabel");
            this.m_contactLabel.Name = "m_contactLabel";
            // 
            // m_nameLabel
            // 
            resources.ApplyResources(this.m_nameLabel, "m_nameLabel");
            this.m_nameLabel.Name = "m_nameLabel";
            // 
            // m_emailLabel
            // 
            resources.ApplyResources(this.m_emailLabel, "m_emailLabel");
            this.m_emailLabel.Name = "m_emailLabel";
            // 
            // m_nameTextBox
            // 
            resources.ApplyResources(this.m_nameTextBox, "m_nameTextBox");
            this.m_nameTextBox.Name = "m_nameTextBox";
            // 
            // m_emailTextBox
            // 
            resources.ApplyResources(this.m_emailTextBox, "m_emailTextBox");
            this.m_emailTextBox.Name = "m_emailTextBox";
            // 
            // m_contactDetailsLabel
            // 
            resources.ApplyResources(this.m_contactDetailsLabel, "m_contactDetailsLabel");
            this.m_contactDetailsLabel.Name = "m_contactDetailsLabel";
            // 
            // m_stepsToReproduceTextBox
            // 
            this.m_stepsToReproduceTextBox.AcceptsReturn = true;
            this.m_stepsToReproduceTextBox.AllowDrop = true;
            resources.ApplyResources(this.m_stepsToReproduceTextBox, "m_stepsToReproduceTextBox");
            this.m_stepsToReproduceTextBox.ForeColor = System.Drawing.SystemColors.GrayText;
            this.m_stepsToReproduceTextBox.Name = "m_stepsToReproduceTextBox";
            this.m_stepsToReproduceTextBox.Leave += new System.EventHandler(this.m_stepsToReproduceTextBox_Leave);
            this.m_stepsToReproduceTextBox.Enter += new System.EventHandler(this.m_stepsToReproduceTextBox_Enter);
            // 
            // m_stepsToReproduceLabel
            // 
            resources.ApplyResources(this.m_stepsToReproduceLabel, "m_stepsToReproduceLabel");
            this.m_stepsToReproduceLabel.Name = "m_stepsToReproduceLabel";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.m_stepsToReproduceTextBox);
            this.Controls.Add(this.m_stepsToReproduceLabel);
            this.Controls.Add(this.m_sendButton);
            this.Controls.Add(this.m_contactDetailsLabel);
            this.Controls.Add(this.m_emailTextBox);
            this.Controls.Add(this.m_nameTextBox);
            this.Controls.Add(this.m_emailLabel);
            this.Controls.Add(this.m_nameLabel);
            this.Controls.Add(this.m_headerPanel);
            this.Controls.Add(this.m_groupBox);
            this.Controls.Add(this.m_dontSendButton);
            this.Controls.Add(this.m_reportDetailsLinkLabel);
            this.Controls.Add(this.m_bodyLabel);
            this.Controls.Add(this.m_bodyTitleLabel);
            this.Controls.Add(this.m_sepGroupBox2);
            this.Controls.Add(this.m_contactLabel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ErrorReporterForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.m_logoPictureBox)).EndInit();
            this.m_headerPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
		}
    
		#endregion

        private Label m_headerLabel;
        private Label m_bodyTitleLabel;
        private Label m_bodyLabel;
        private Button m_sendButton;
        private LinkLabel m_reportDetailsLinkLabel;
        private Button m_dontSendButton;
        private GroupBox m_groupBox;
        private PictureBox m_logoPictureBox;
        private Panel m_headerPanel;
        private Label m_contactLabel;
        private Label m_nameLabel;
        private Label m_emailLabel;
        private TextBox m_nameTextBox;
        private TextBox m_emailTextBox;
        private GroupBox m_sepGroupBox2;
        private Label m_contactDetailsLabel;
        private TextBox m_stepsToReproduceTextBox;
        private Label m_stepsToReproduceLabel;
    }
}
