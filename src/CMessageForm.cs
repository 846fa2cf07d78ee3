/*
 * Shows a caption and a block of text in a read-only, fixed-width, non-wrapping rich text box,
 * with one OK button that closes the dialog with DialogResult.OK. After layout, the OK label is
 * replaced with a localized string.
 */
using System;
using System.Text;
using System.Resources;
using System.Reflection;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Zenvifen;
using Zenvifen.Res;
using Zenvifen.Utility;


namespace Zenvifen.Res.Gui
{
	public class CMessageForm : System.Windows.Forms.Form
	{
		public const string	NEW_LINE = "\r\n";


		ResourceManager	LocRM;

		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Panel PanelButtons;
		private System.Windows.Forms.Panel PanelInfo;
		private System.Windows.Forms.RichTextBox RichTextBox;
		private System.Windows.Forms.Button ButtonOK;


		public CMessageForm(string FormCaption, string MessageText)
		{
			try
			{
				Zenvifen.Utility.DllImport.CControlFP.MaskFpuEmInvalid();


				InitializeComponent();


				// A null caption becomes an empty title and a null message leaves the box empty,
				// so callers may pass either as null.
				Text								= (FormCaption	== null) ?	string.Empty		: FormCaption;
				RichTextBox.Clear();
				if (MessageText != null)
					RichTextBox.AppendText(MessageText);


				// Runs after InitializeComponent because it overwrites the designer's OK text with
				// the localized one.
				InitCultureRes();
			}
			catch (Exception Exc1)
			{
				// Setup failures are shown in a message box rather than thrown, so the caller
				// still gets a form to show.
				MessageBox.Show(this, Exc1.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}


		protected override void Dispose( bool disposing )
		{
			if( disposing )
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
			this.PanelButtons = new System.Windows.Forms.Panel();
			this.ButtonOK = new System.Windows.Forms.Button();
			this.PanelInfo = new System.Windows.Forms.Panel();
			this.RichTextBox = new System.Windows.Forms.RichTextBox();
			this.PanelButtons.SuspendLayout();
			this.PanelInfo.SuspendLayout();
			this.SuspendLayout();
			// 
			// PanelButtons
			// 
			this.PanelButtons.Controls.Add(this.ButtonOK);
			this.PanelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.PanelButtons.Location = new System.Drawing.Point(0, 240);
			this.PanelButtons.Name = "PanelButtons";
			this.PanelButtons.Size = new System.Drawing.Size(352, 56);
			this.PanelButtons.TabIndex = 3;
			// 
			// ButtonOK
			// 
			this.ButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ButtonOK.Location = new System.Drawing.Point(264, 16);
			this.ButtonOK.Name = "ButtonOK";
			this.ButtonOK.TabIndex = 0;
			this.ButtonOK.Text = "OK";
			// 
			// PanelInfo
			// 
			this.PanelInfo.Controls.Add(this.RichTextBox);
			this.PanelInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PanelInfo.Location = new System.Drawing.Point(0, 0);
			this.PanelInfo.Name = "PanelInfo";
			this.PanelInfo.Size = new System.Drawing.Size(352, 240);
			this.PanelInfo.TabIndex = 4;
			// 
			// RichTextBox
			// 
			this.RichTextBox.BackColor = System.Drawing.SystemColors.Info;
			this.RichTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.RichTextBox.DetectUrls = false;
			this.RichTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.RichTextBox.Font = new System.Drawing.Font("Courier New", 8.25F);
			this.RichTextBox.Location = new System.Drawing.Point(0, 0);
			this.RichTextBox.Name = "RichTextBox";
			this.RichTextBox.ReadOnly = true;
			this.RichTextBox.ShowSelectionMargin = true;
			this.RichTextBox.Size = new System.Drawing.Size(352, 240);
			this.RichTextBox.TabIndex = 6;
			this.RichTextBox.TabStop = false;
			this.RichTextBox.Text = "";
			this.RichTextBox.WordWrap = false;
			// 
			// CMessageForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(352, 296);
			this.Controls.Add(this.PanelInfo);
			this.Controls.Add(this.PanelButtons);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(360, 216);
			this.Name = "CMessageForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.PanelButtons.ResumeLayout(false);
			this.PanelInfo.ResumeLayout(false);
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

				ButtonOK.Text = LocRM.GetString("ButtonOK");
			}
			catch
			{
				throw;
			}
		}
	}
}
