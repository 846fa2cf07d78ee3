using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using System.CodeDom;
using System.Globalization;

namespace Zenvifen.Res.Gui
{
	/// <summary>
	/// Edit form used for adding new resource into the resource holder.
	/// </summary>
	public class CResourceCreateForm : Form
	{
		/// <summary>
		/// CResourceCreateForm class constructor. Call InitializeComponent().
		/// </summary>
		/// <exception cref="Exception" />
		public CResourceCreateForm()
		{
			try
			{
				InitializeComponent();

				ComboBoxResourceType.Items.Add(typeof(System.Drawing.Bitmap));
				ComboBoxResourceType.Items.Add(typeof(System.Drawing.Icon));
				ComboBoxResourceType.Items.Add(typeof(System.Drawing.Size));
				ComboBoxResourceType.Items.Add(typeof(System.Drawing.Point));
				ComboBoxResourceType.Items.Add(typeof(System.String));
				ComboBoxResourceType.Items.Add(typeof(System.Boolean));
				ComboBoxResourceType.Items.Add(typeof(System.Int32));
				ComboBoxResourceType.Items.Add(typeof(System.CodeDom.MemberAttributes));  
				ComboBoxResourceType.Items.Add(typeof(System.Globalization.CultureInfo));
				// Setting Sorted after the adds reorders the list alphabetically by each type's
				// ToString text, so the lookup below has to search by name instead of relying on
				// the order of the adds.
				ComboBoxResourceType.Sorted = true;

				// FindString matches by prefix on the displayed text; "System.String" is the
				// default choice when the list contains it.
				int Index = ComboBoxResourceType.FindString(typeof(System.String).ToString());

				if (Index > -1)
				{
					ComboBoxResourceType.SelectedIndex = Index;
				}

				// Showing every type in the drop-down at once avoids a scroll bar; this overrides
				// the designer value of 10.
				ComboBoxResourceType.MaxDropDownItems = ComboBoxResourceType.Items.Count;
				ComboBoxResourceType.DropDownStyle = ComboBoxStyle.DropDownList;

				// The name box starts empty, so OK begins disabled until the user types a name.
				ButtonOK.Enabled = ValidateForm();

				// Localized texts are loaded last; if loading fails, the controls keep the
				// designer's English captions and the error is shown in a message box instead of
				// being thrown from the constructor.
				InitCultureRes();
			}
			catch (Exception E)
			{
				MessageBox.Show(this, E.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);  
			}
		}

		/// <summary>
		/// Release unmanaged resources.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Get the name of the resource.
		/// </summary>
		public string ResourceName
		{
			get
			{
				return _ResourceName;
			}
		}

		/// <summary>
		/// Get the type of the resource.
		/// </summary>
		public Type ResourceType
		{
			get
			{
				return _ResourceType;
			}
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ComboBoxResourceType = new System.Windows.Forms.ComboBox();
			this.TextBoxResourceName = new System.Windows.Forms.TextBox();
			this.LabelResourceType = new System.Windows.Forms.Label();
			this.LabelResourceName = new System.Windows.Forms.Label();
			this.ButtonCancel = new System.Windows.Forms.Button();
			this.ButtonOK = new System.Windows.Forms.Button();
			this.SuspendLayout();

			//	
			// ComboBoxResourceType
			//	
			this.ComboBoxResourceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxResourceType.Location = new System.Drawing.Point(8, 32);
			this.ComboBoxResourceType.MaxDropDownItems = 10;
			this.ComboBoxResourceType.Name = "ComboBoxResourceType";
			this.ComboBoxResourceType.Size = new System.Drawing.Size(336, 21);
			this.ComboBoxResourceType.TabIndex = 0;
			
			//	
			// TextBoxResourceName
			//	
			this.TextBoxResourceName.Location = new System.Drawing.Point(8, 88);
			this.TextBoxResourceName.Name = "TextBoxResourceName";
			this.TextBoxResourceName.Size = new System.Drawing.Size(336, 20);
			this.TextBoxResourceName.TabIndex = 1;
			this.TextBoxResourceName.Text = "";
			this.TextBoxResourceName.TextChanged += new System.EventHandler(this.TextBoxResourceName_TextChanged);

			// 
			// LabelResourceType
			// 
			this.LabelResourceType.Location = new System.Drawing.Point(8, 8);
			this.LabelResourceType.Name = "LabelResourceType";
			this.LabelResourceType.Size = new System.Drawing.Size(184, 16);
			this.LabelResourceType.TabIndex = 2;
			this.LabelResourceType.Text = "Resource type";
			
			// 
			// LabelResourceName
			// 
			this.LabelResourceName.Location = new System.Drawing.Point(8, 64);
			this.LabelResourceName.Name = "LabelResourceName";
			this.LabelResourceName.Size = new System.Drawing.Size(144, 16);
			this.LabelResourceName.TabIndex = 3;
			this.LabelResourceName.Text = "Resource name";
			
			// 
			// ButtonCancel
			// 
			this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ButtonCancel.Location = new System.Drawing.Point(184, 128);
			this.ButtonCancel.Name = "ButtonCancel";
			this.ButtonCancel.TabIndex = 2;
			this.ButtonCancel.Text = "Cancel";
			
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
			// CResourceCreateForm
			//	
			this.AcceptButton = this.ButtonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.ButtonCancel;
			this.ClientSize = new System.Drawing.Size(354, 167);
			this.Controls.Add(this.ButtonOK);
			this.Controls.Add(this.ButtonCancel);
			this.Controls.Add(this.LabelResourceName);
			this.Controls.Add(this.LabelResourceType);
			this.Controls.Add(this.TextBoxResourceName);
			this.Controls.Add(this.ComboBoxResourceType);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CResourceCreateForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Activated += new System.EventHandler(this.CResourceCreateForm_Activated);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Load the localized strings and apply them to the form.
		/// </summary>
		/// <exception cref="Exception" />
		private void InitCultureRes()
		{
			try
			{
				LocRM = new ResourceManager("Resources.ResItLib", Assembly.GetExecutingAssembly());

				this.Text = LocRM.GetString("CResourceCreateForm_Caption");

				ButtonCancel.Text = LocRM.GetString("ButtonCancel");
				ButtonOK.Text = LocRM.GetString("ButtonOK");

				LabelResourceType.Text = LocRM.GetString("CResourceCreateForm_LabelResourceType");
				LabelResourceName.Text = LocRM.GetString("CResourceCreateForm_LabelResourceName");

				MsgBoxCaption_FormValidation = LocRM.GetString("CResourceCreateForm_MsgBoxCaption_FormValidation");
				MsgBoxTxt_InvalidResourceName = LocRM.GetString("CResourceCreateForm_MsgBoxTxt_InvalidResourceName");
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Type of the resource.
		/// </summary>
		protected Type _ResourceType;

		/// <summary>
		/// The resource manager. Lets to access the Resources.ResItLib.resources file. Used to get localized strings.
		/// </summary>
		private ResourceManager LocRM;

		/// <summary>
		/// Caption of the message box.
		/// </summary>
		private string MsgBoxCaption_FormValidation = "";
		/// <summary>
		/// Text of the message box.
		/// </summary>
		private string MsgBoxTxt_InvalidResourceName = "";

		private System.ComponentModel.Container components;
		private Button ButtonCancel;
		/// <summary>
		/// Accepts the form (OK button).
		/// </summary>
		protected Button ButtonOK;
		/// <summary>
		/// Lists all known types.
		/// </summary>
		public ComboBox ComboBoxResourceType;
		/// <summary>
		/// Name of the selected resource.
		/// </summary>
		protected string _ResourceName = "";
		/// <summary>
		/// Name of the resource.
		/// </summary>
		public TextBox TextBoxResourceName;
		private Label LabelResourceType;
		private Label LabelResourceName;

		/// <summary>
		/// Check whether a resource name is entered.
		/// </summary>
		public bool ValidateForm()
		{
			try
			{
				// A name made only of whitespace counts as missing.
				if (TextBoxResourceName.Text == null || TextBoxResourceName.Text.Trim() == "")
				{
					return false;
				}
						
				return true;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Handle clicking on the OK button.
		/// </summary>
		/// <param name="Sender">The object which triggers this event.</param>
		/// <param name="Args">A EventArgs that contains the event data.</param>
		/// <exception cref="Exception" />
		protected void ButtonOK_Click(Object Sender, EventArgs Args) 
		{
			try
			{
				if (!ValidateForm())
				{
					MessageBox.Show(this, MsgBoxTxt_InvalidResourceName, MsgBoxCaption_FormValidation, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					
					// Resetting DialogResult keeps the dialog open even though the OK button's
					// DialogResult is set to OK.
					DialogResult = DialogResult.None;
				}
				else
				{
					// The name is stored as typed, without trimming, so leading and trailing
					// spaces stay part of the name.
					_ResourceName = TextBoxResourceName.Text;
					// The cast works because every item in the combo box is a Type object.
					_ResourceType = (Type)ComboBoxResourceType.SelectedItem;	
				}
			}
			catch (Exception E)
			{
				MessageBox.Show(this, E.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);			
			}
		}

		private void CResourceCreateForm_Activated(object Sender, EventArgs Args) 
		{
			try
			{
				TextBoxResourceName.Focus();
			}
			catch
			{
			}
		}

		private void TextBoxResourceName_TextChanged(object Sender, EventArgs Args) 
		{
			try
			{
				ButtonOK.Enabled = ValidateForm();
			}
			catch
			{
			}
		}
	}
}
