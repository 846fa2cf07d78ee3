/*
 * Lets the user enter a licence key and checks a changed key with CMainForm.VerifyLicKey. When the
 * key passes, it is stored in the global settings, the settings are saved and IsRegistered is set.
 * The constructor loads the settings, builds the controls, applies localized text and fills the
 * box with the saved key, which is also kept in PreviousLicKey. ButtonOK_Click uses PreviousLicKey
 * to skip verification when the entry is unchanged. Because ButtonOK carries DialogResult.OK, the
 * form closes after the click unless Retry in the failure prompt resets DialogResult to None.
 */
using System;
using System.Text;
using System.Runtime;
using System.Security;
using System.Resources;
using System.Reflection;
using System.Diagnostics;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Windows.Forms;

using Zenvifen;
using Zenvifen.Res;
using Zenvifen.Utility;


namespace Zenvifen.Res.Gui
{
	public class CToolsRegisterForm : System.Windows.Forms.Form
	{
		protected CSettings GlobalSettings;

		private string MsgBoxTxt_RegistrationSuccess = "";
		private string MsgBoxTxt_RegistrationFailure = "";

		ResourceManager LocRM;

		/// <summary>
		/// Holds the key that was saved when the form loaded; an entry equal to it after trimming
		/// is not verified again.
		/// </summary>
		private string PreviousLicKey = "";
		/// <summary>
		/// Becomes true only after a changed key passes verification in ButtonOK_Click, and nothing
		/// in this form sets it back to false.
		/// </summary>
		public bool IsRegistered;

		private System.ComponentModel.Container components = null;
		private Label LabelLicKey;
		private TextBox TextBoxLicKey;
		private Label LabelUsageAgreement;
		private Panel PanelSeparator1;
		private LinkLabel LinkLabelProgHomepage;
		private Label LabelBuyOnline;
		private Button ButtonOK;


		public CToolsRegisterForm()
		{
			try
			{
				Zenvifen.Utility.DllImport.CControlFP.MaskFpuEmInvalid();


				// Load global settings.
				GlobalSettings = CSettings.CreateInstance();


				InitializeComponent();


				// Must follow InitializeComponent, since it writes text and the homepage link into
				// the controls that call creates.
				InitCultureRes();


				// Give the user a clue as to which key he/she used last time
				// (the previously saved one).
				if (GlobalSettings.LicenceKey != null)
				{
					TextBoxLicKey.Text = GlobalSettings.LicenceKey;
					PreviousLicKey = GlobalSettings.LicenceKey;
				}
			}
			catch (Exception Exc1)
			{
				MessageBox.Show(this, Exc1.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}


		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null) components.Dispose();
			}
			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ButtonOK = new System.Windows.Forms.Button();
			this.LabelLicKey = new System.Windows.Forms.Label();
			this.TextBoxLicKey = new System.Windows.Forms.TextBox();
			this.LabelUsageAgreement = new System.Windows.Forms.Label();
			this.PanelSeparator1 = new System.Windows.Forms.Panel();
			this.LinkLabelProgHomepage = new System.Windows.Forms.LinkLabel();
			this.LabelBuyOnline = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// ButtonOK
			// 
			this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ButtonOK.Location = new System.Drawing.Point(272, 192);
			this.ButtonOK.Name = "ButtonOK";
			this.ButtonOK.TabIndex = 0;
			this.ButtonOK.Text = "OK";
			this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
			// 
			// LabelLicKey
			// 
			this.LabelLicKey.Location = new System.Drawing.Point(8, 8);
			this.LabelLicKey.Name = "LabelLicKey";
			this.LabelLicKey.Size = new System.Drawing.Size(336, 16);
			this.LabelLicKey.TabIndex = 1;
			this.LabelLicKey.Text = "Enter your licence key here:";
			// 
			// TextBoxLicKey
			// 
			this.TextBoxLicKey.Location = new System.Drawing.Point(8, 32);
			this.TextBoxLicKey.Name = "TextBoxLicKey";
			this.TextBoxLicKey.Size = new System.Drawing.Size(336, 20);
			this.TextBoxLicKey.TabIndex = 2;
			this.TextBoxLicKey.Text = "";
			// 
			// LabelUsageAgreement
			// 
			this.LabelUsageAgreement.Location = new System.Drawing.Point(8, 80);
			this.LabelUsageAgreement.Name = "LabelUsageAgreement";
			this.LabelUsageAgreement.Size = new System.Drawing.Size(328, 72);
			this.LabelUsageAgreement.TabIndex = 3;
			this.LabelUsageAgreement.Text = "USAGE AGREEMENT";
			// 
			// PanelSeparator1
			// 
			this.PanelSeparator1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.PanelSeparator1.Location = new System.Drawing.Point(8, 64);
			this.PanelSeparator1.Name = "PanelSeparator1";
			this.PanelSeparator1.Size = new System.Drawing.Size(336, 4);
			this.PanelSeparator1.TabIndex = 4;
			// 
			// LinkLabelProgHomepage
			// 
			this.LinkLabelProgHomepage.Location = new System.Drawing.Point(16, 192);
			this.LinkLabelProgHomepage.Name = "LinkLabelProgHomepage";
			this.LinkLabelProgHomepage.Size = new System.Drawing.Size(248, 16);
			this.LinkLabelProgHomepage.TabIndex = 5;
			this.LinkLabelProgHomepage.TabStop = true;
			this.LinkLabelProgHomepage.Text = "http://www.vendor.example";
			this.LinkLabelProgHomepage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabelProgHomepage_LinkClicked);
			// 
			// LabelBuyOnline
			// 
			this.LabelBuyOnline.Location = new System.Drawing.Point(16, 168);
			this.LabelBuyOnline.Name = "LabelBuyOnline";
			this.LabelBuyOnline.Size = new System.Drawing.Size(328, 16);
			this.LabelBuyOnline.TabIndex = 6;
			this.LabelBuyOnline.Text = "Buy online:";
			// 
			// CToolsRegisterForm
			// 
			this.AcceptButton = this.ButtonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(354, 231);
			this.Controls.Add(this.LabelBuyOnline);
			this.Controls.Add(this.LinkLabelProgHomepage);
			this.Controls.Add(this.PanelSeparator1);
			this.Controls.Add(this.LabelUsageAgreement);
			this.Controls.Add(this.TextBoxLicKey);
			this.Controls.Add(this.LabelLicKey);
			this.Controls.Add(this.ButtonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CToolsRegisterForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
		#endregion


	
		/// <summary>
		/// Main source of localized user interface text.
		/// Text is separated from the program itself to make localization
		/// easier.
		/// </summary>
		void InitCultureRes()
		{
			try
			{
				LocRM = new ResourceManager("Resources.ResItLib", Assembly.GetExecutingAssembly());
				this.Text							= LocRM.GetString("CToolsRegisterForm_Caption");
				ButtonOK.Text						= LocRM.GetString("ButtonOK");
				LabelLicKey.Text					= LocRM.GetString("CToolsRegisterForm_LabelLicKey");
				LabelUsageAgreement.Text			= LocRM.GetString("LabelUsageAgreement");
				LabelBuyOnline.Text					= LocRM.GetString("CToolsRegisterForm_LabelBuyOnline");
				LinkLabelProgHomepage.Text			= LocRM.GetString("ProgHomepage");
				// The link spans the whole localized label text, so a 20-character text gives
				// Links.Add(0, 20, ...). It carries the hyperlink resource as LinkData, which the
				// click handler reads.
				LinkLabelProgHomepage.Links.Add(0, LinkLabelProgHomepage.Text.Length, LocRM.GetString("ProgHomepageHyperlink"));
				MsgBoxTxt_RegistrationSuccess		= LocRM.GetString("CToolsRegisterForm_MsgBoxTxt_RegistrationSuccess");
				MsgBoxTxt_RegistrationFailure		= LocRM.GetString("CToolsRegisterForm_MsgBoxTxt_RegistrationFailure");
			}
			catch
			{
				throw;
			}
		}


		private void LinkLabelProgHomepage_LinkClicked(object Sender, LinkLabelLinkClickedEventArgs Args)
		{
			try
			{
				// Only link data longer than seven characters is passed to Process.Start; anything
				// shorter is ignored, and any exception is shown in a message box.
				string StrLink = Args.Link.LinkData.ToString();

				// Make sure it's an http link, e.g. http://www.microsoft.com .
				if (StrLink != null && StrLink.Length > 7)
					Process.Start(StrLink);
			}
			catch (Exception Exc1)
			{
				MessageBox.Show(this, Exc1.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}


		private void ButtonOK_Click(object Sender, System.EventArgs Args)
		{
			try
			{
				// Surrounding blanks are trimmed before the key is compared with PreviousLicKey
				// and verified.
				string StrLicKey = TextBoxLicKey.Text.Trim();

				// Check the validity of the licence key.
				if (PreviousLicKey != StrLicKey)
				{
					// On success the key is saved before the confirmation box appears. On failure,
					// Retry keeps the dialog open by setting DialogResult.None, while Cancel lets
					// the button's OK result close it.
					if (CMainForm.VerifyLicKey(StrLicKey) == true)
					{
						// Save the new licence key.
						GlobalSettings.LicenceKey = StrLicKey;
						GlobalSettings.SaveSettings();

						IsRegistered = true;

						// Confirm registration to the user.
						MessageBox.Show(this, MsgBoxTxt_RegistrationSuccess, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					else
					{
						// Prompt the user to continue in trial version mode or to try again.
						if (DialogResult.Retry == MessageBox.Show(this, MsgBoxTxt_RegistrationFailure, this.Text, MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning))
						{
							// Cancel auto-closure of this form.
							DialogResult = DialogResult.None;
						}
					}
				}
			}
			catch (Exception Exc1)
			{
				MessageBox.Show(this, Exc1.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}
	}
}
