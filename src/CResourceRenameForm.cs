/*
 * A modal dialog takes a current resource name, lets the user edit a copy of it, and hands back
 * the edited text only when OK is accepted with a non-blank value. The caller sets
 * ResourceNameOld, which fills both text boxes. Each edit of the new-name box re-runs ValidateForm
 * to enable or disable OK, and the OK handler checks again before storing the text for
 * ResourceNameNew. Localized texts are loaded after the controls exist, replacing the designer's
 * English defaults. Errors during construction or on OK appear in a message box instead of
 * propagating.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;


namespace Zenvifen.Res.Gui
{
	/// <summary>
	/// Dialog for renaming a resource.
	/// </summary>
	public class CResourceRenameForm : System.Windows.Forms.Form
	{
		/// <summary>
		///  Culture resources
		/// </summary>
		private ResourceManager LocRM;
		/// <summary>
		/// These stay empty until InitCultureRes fills them, so if resource lookup fails first, the
		/// blank-name warning shows no caption or text.
		/// </summary>
		private string MsgBoxCaption_FormValidation = "";
		private string MsgBoxTxt_InvalidResourceName = "";


		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private System.Windows.Forms.Label LabelResourceNameNew;
		protected System.Windows.Forms.Button ButtonOK;
		private System.Windows.Forms.Button ButtonCancel;
		protected System.Windows.Forms.TextBox TextBoxResourceNameNew;
		private System.Windows.Forms.Label LabelResourceNameOld;
		protected System.Windows.Forms.TextBox TextBoxResourceNameOld;

		protected string _ResourceNameOld = "";
		/// <summary>
		/// This stays "" unless OK is accepted with a valid name, so a caller reading
		/// ResourceNameNew after Cancel gets the empty string.
		/// </summary>
		protected string _ResourceNameNew = "";
	
		public CResourceRenameForm()
		{
			try{
				InitializeComponent();

				TextBoxResourceNameOld.Enabled = false;
				// No name is set yet at this point, so the box is empty and OK starts disabled. OK
				// is enabled later through TextChanged, once ResourceNameOld copies in a non-blank
				// name.
				ButtonOK.Enabled = ValidateForm();

				// This must follow InitializeComponent because it writes into the controls. If it
				// throws, the catch below shows the error and the form keeps its designer texts.
				InitCultureRes();
			}catch(Exception exc){
				MessageBox.Show(this, exc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Designer generated code

		#region Custom accessories
		/// <summary>
		/// Setting this property copies the value into the new-name box, which fires TextChanged
		/// and updates OK. For example, "Icon1" enables OK, while "  " leaves it disabled.
		/// </summary>
		public string ResourceNameOld
		{
			set{
				_ResourceNameOld = value;
				TextBoxResourceNameOld.Text = _ResourceNameOld;	
				TextBoxResourceNameNew.Text = _ResourceNameOld;	
			}
		}
		public string ResourceNameNew
		{
			get{
				return _ResourceNameNew;
			}
		}
		#endregion Custom acccessories


		#region Form Initializing

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.LabelResourceNameOld = new System.Windows.Forms.Label();
			this.LabelResourceNameNew = new System.Windows.Forms.Label();
			this.ButtonOK = new System.Windows.Forms.Button();
			this.ButtonCancel = new System.Windows.Forms.Button();
			this.TextBoxResourceNameOld = new System.Windows.Forms.TextBox();
			this.TextBoxResourceNameNew = new System.Windows.Forms.TextBox();
			
			this.SuspendLayout();

			// 
			// LabelResourceNameOld
			// 
			this.LabelResourceNameOld.Location = new System.Drawing.Point(8, 8);
			this.LabelResourceNameOld.Name = "LabelResourceNameOld";
			this.LabelResourceNameOld.Size = new System.Drawing.Size(336, 23);
			this.LabelResourceNameOld.TabIndex = 0;
			this.LabelResourceNameOld.Text = "Current name";
			// 
			// LabelResourceNameNew
			// 
			this.LabelResourceNameNew.Location = new System.Drawing.Point(8, 64);
			this.LabelResourceNameNew.Name = "LabelResourceNameNew";
			this.LabelResourceNameNew.Size = new System.Drawing.Size(336, 23);
			this.LabelResourceNameNew.TabIndex = 1;
			this.LabelResourceNameNew.Text = "Rename in";
			// 
			// ButtonOK
			// 
			this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ButtonOK.Location = new System.Drawing.Point(272, 128);
			this.ButtonOK.Name = "ButtonOK";
			this.ButtonOK.TabIndex = 3;
			this.ButtonOK.Text = "OK";
			this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
			// 
			// ButtonCancel
			// 
			this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ButtonCancel.Location = new System.Drawing.Point(184, 128);
			this.ButtonCancel.Name = "ButtonCancel";
			this.ButtonCancel.TabIndex = 2;
			this.ButtonCancel.Text = "Cancel";
			// 
			// TextBoxResourceNameOld
			// 
			this.TextBoxResourceNameOld.Enabled = false;
			this.TextBoxResourceNameOld.Location = new System.Drawing.Point(8, 32);
			this.TextBoxResourceNameOld.Name = "TextBoxResourceNameOld";
			this.TextBoxResourceNameOld.Size = new System.Drawing.Size(336, 20);
			this.TextBoxResourceNameOld.TabIndex = 0;
			this.TextBoxResourceNameOld.Text = "";
			// 
			// TextBoxResourceNameNew
			// 
			this.TextBoxResourceNameNew.Location = new System.Drawing.Point(8, 88);
			this.TextBoxResourceNameNew.Name = "TextBoxResourceNameNew";
			this.TextBoxResourceNameNew.Size = new System.Drawing.Size(336, 20);
			this.TextBoxResourceNameNew.TabIndex = 1;
			this.TextBoxResourceNameNew.Text = "";
			this.TextBoxResourceNameNew.TextChanged += new System.EventHandler(this.TextBoxResourceNameNew_TextChanged);
			// 
			// CResourceRenameForm
			// 
			this.AcceptButton = this.ButtonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.ButtonCancel;
			this.ClientSize = new System.Drawing.Size(354, 167);
			this.Controls.Add(this.TextBoxResourceNameNew);
			this.Controls.Add(this.TextBoxResourceNameOld);
			this.Controls.Add(this.ButtonCancel);
			this.Controls.Add(this.ButtonOK);
			this.Controls.Add(this.LabelResourceNameNew);
			this.Controls.Add(this.LabelResourceNameOld);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CResourceRenameForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Activated += new System.EventHandler(this.CResourceRenameForm_Activated);
			this.ResumeLayout(false);
		}


		#endregion form initializing

		#endregion Windows Designer generated code


		#region Form Initializing

		/****************************************************************
		 * Method:	InitCultureRes
		 * Type:	void
		 * Access:	private
		 * Args:	none
		 * Descr:	Init culture resources (used with satelites)
		 ****************************************************************/ 
		private void InitCultureRes()
		{
			try{
				// A missing resource set makes GetString throw, which is reported by the
				// constructor's catch. A missing key returns null, leaving that control's text
				// blank.
				LocRM = new ResourceManager("Resources.ResItLib", Assembly.GetExecutingAssembly());
				
				this.Text = LocRM.GetString("CResourceRenameForm_Caption");
				
				ButtonCancel.Text = LocRM.GetString("ButtonCancel");
				ButtonOK.Text = LocRM.GetString("ButtonOK");
				
				LabelResourceNameOld.Text = LocRM.GetString("CResourceRenameForm_LabelResourceNameOld");
				LabelResourceNameNew.Text = LocRM.GetString("CResourceRenameForm_LabelResourceNameNew");
				
				MsgBoxCaption_FormValidation = LocRM.GetString("CResourceRenameForm_MsgBoxCaption_FormValidation");
				MsgBoxTxt_InvalidResourceName = LocRM.GetString("CResourceRenameForm_MsgBoxTxt_InvalidResourceName");
			
			}catch{
				throw;
			}
		}
		/*******************************************************************/

		/****************************************************************
		 * Method:	ValidateForm
		 * Type:	bool
		 * Access:	public
		 * Args:	none
		 * Descr:	Check that the new resource name is not blank
		 ****************************************************************/ 
		public bool ValidateForm()
		{
			try{
				// A name of only whitespace counts as blank: "  " trims to "" and fails, while " a
				// " passes.
				if( TextBoxResourceNameNew.Text == null ||
					TextBoxResourceNameNew.Text.Trim() == "" ){
					return false;	
				}
				return true;	
				
			}catch{
				throw;
			}
		}
		#endregion Form Initializing
	

		#region Events Handling

		/****************************************************************
		 * Method:	ButtonOK_Click
		 * Type:	void
		 * Access:	protected
		 * Args:	Sender, Args
		 * Descr:	Click OK
		 ****************************************************************/ 
		protected void ButtonOK_Click(object Sender, System.EventArgs Args)
		{
			try{
				if( ValidateForm() != true ){
					MessageBox.Show(this, MsgBoxTxt_InvalidResourceName, MsgBoxCaption_FormValidation, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					// This cancels the close that ButtonOK's DialogResult.OK would trigger, so the
					// dialog stays open for another attempt.
					this.DialogResult = DialogResult.None;
				}else{
					// The name is stored exactly as typed, untrimmed, so " a " comes back with its
					// spaces.
					_ResourceNameNew = TextBoxResourceNameNew.Text;

				}

			}catch(Exception exc){
				MessageBox.Show(this, exc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}
		/*******************************************************************/

				

		/****************************************************************
		 * Method:	CResourceRenameForm_Activated
		 * Type:	void
		 * Access:	private
		 * Args:	Sender, Args
		 * Descr:	Form is being activated
		 ****************************************************************/ 
		private void CResourceRenameForm_Activated(object Sender, System.EventArgs Args)
		{
			try{
				// This puts the caret in the editable box on every activation. Any failure is
				// ignored.
				this.TextBoxResourceNameNew.Focus();
			}catch{}
		}
		/*******************************************************************/
		
		/****************************************************************
		 * Method:	TextBoxResourceNameNew_TextChanged
		 * Type:	void
		 * Access:	private
		 * Args:	Sender, Args
		 * Descr:	TextBoxResourceNameNew.Text has been changed
		 ****************************************************************/ 
		private void TextBoxResourceNameNew_TextChanged(object Sender, System.EventArgs Args)
		{
			try{
				// This keeps OK's enabled state in step with the current text on every keystroke.
				ButtonOK.Enabled = ValidateForm();

			}catch{}
		}
		/*******************************************************************/

		#endregion event handling
	}
}
