using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using System.Globalization;

namespace Zenvifen.Res.Gui
{
	/// <summary>
	/// Dialog used for deleting the localized version of the resource holder.
	/// </summary>
	public class CCultureDeleteForm: Form
	{
		/// <summary>
		/// CCultureDeleteForm constructor. Call InitializeComponent().
		/// </summary>
		/// <param name="CurrentCultureInfoNames">ArrayList with the names of the cultures handled by the given resource holder. Only these cultures are offered for deletion.</param>
		/// <exception cref="Exception" />
		public CCultureDeleteForm(ArrayList CurrentCultureInfoNames)
		{
			try
			{
				InitializeComponent();
				
				if (CurrentCultureInfoNames != null && CurrentCultureInfoNames.Count > 0)
				{
					// OK is enabled only when at least one culture name was passed in.
					ButtonOK.Enabled = true;
				}
				else
				{
					ButtonOK.Enabled = false;
				}

				// Sorting is switched off while adding, so each Add does not re-sort; turning it
				// on again afterwards sorts the list once.
				ComboBoxCultureInfo.Sorted = false;
				ComboBoxCultureInfo.BeginUpdate();
				ComboBoxCultureInfo.Items.Clear();

				// Only cultures that both appear in the framework's culture list and in the given
				// names are offered, so a name in the list that matches no known culture is
				// silently skipped.
				foreach (CultureInfo Culture in CultureInfo.GetCultures(CultureTypes.AllCultures))
				{
					if (CurrentCultureInfoNames != null && CurrentCultureInfoNames.IndexOf(Culture.Name) > -1)
					{
						ComboBoxCultureInfo.Items.Add(new CCultureInfoItem(Culture));
					}
				}

				ComboBoxCultureInfo.Sorted = true;

				if (ComboBoxCultureInfo.Items.Count > 0)
				{
                    // The first culture in sorted order is preselected, so OK always has something
                    // selected to work with.
                    ComboBoxCultureInfo.SelectedIndex = 0;
				}
				else
				{
					// None of the names is a known culture, so there is nothing to delete.
					ButtonOK.Enabled = false;
				}

				ComboBoxCultureInfo.EndUpdate();

				ComboBoxCultureInfo.DropDownStyle = ComboBoxStyle.DropDownList;
			
				// Deleting the files from disk must be chosen explicitly; by default it is off.
				CheckBoxPhysicalFiles.Checked = false;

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
		/// Name of the selected culture.
		/// </summary>
		protected string _CultureInfoName;
		/// <summary>
		/// Get the name of the selected culture.
		/// </summary>
		public string CultureInfoName
		{
			get
			{
				return _CultureInfoName;
			}
		}

		/// <summary>
		/// Get choose of the user - all culture resources files should be physically deleted from the disk?
		/// </summary>
		public bool PhysicalFiles
		{
			get
			{
				return CheckBoxPhysicalFiles.Checked;
			}
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ComboBoxCultureInfo = new System.Windows.Forms.ComboBox();
			this.ButtonCancel = new System.Windows.Forms.Button();
			this.ButtonOK = new System.Windows.Forms.Button();
			this.LabelCultureInfo = new System.Windows.Forms.Label();
			this.CheckBoxPhysicalFiles = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();

			//	
			// ComboBoxCultureInfo
			//	
			this.ComboBoxCultureInfo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxCultureInfo.Location = new System.Drawing.Point(8, 32);
			this.ComboBoxCultureInfo.Name = "ComboBoxCultureInfo";
			this.ComboBoxCultureInfo.Size = new System.Drawing.Size(336, 21);
			this.ComboBoxCultureInfo.TabIndex = 0;

			// 
			// ButtonCancel
			// 
			this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ButtonCancel.Location = new System.Drawing.Point(184, 72);
			this.ButtonCancel.Name = "ButtonCancel";
			this.ButtonCancel.TabIndex = 2;
			this.ButtonCancel.Text = "Cancel";
			
			// 
			// ButtonOK
			// 
			this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ButtonOK.Location = new System.Drawing.Point(272, 72);
			this.ButtonOK.Name = "ButtonOK";
			this.ButtonOK.TabIndex = 3;
			this.ButtonOK.Text = "OK";
			this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);

			// 
			// LabelCultureInfo
			// 
			this.LabelCultureInfo.Location = new System.Drawing.Point(8, 8);
			this.LabelCultureInfo.Name = "LabelCultureInfo";
			this.LabelCultureInfo.Size = new System.Drawing.Size(336, 16);
			this.LabelCultureInfo.TabIndex = 3;
			this.LabelCultureInfo.Text = "Culture";

			// 
			// CheckBoxPhysicalFiles
			// 
			this.CheckBoxPhysicalFiles.Location = new System.Drawing.Point(8, 64);
			this.CheckBoxPhysicalFiles.Name = "CheckBoxPhysicalFiles";
			this.CheckBoxPhysicalFiles.Size = new System.Drawing.Size(168, 24);
			this.CheckBoxPhysicalFiles.TabIndex = 1;
			this.CheckBoxPhysicalFiles.Text = "Delete files";

			//	
			// CCultureDeleteForm
			//	
			this.AcceptButton = this.ButtonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.ButtonCancel;
			this.ClientSize = new System.Drawing.Size(354, 111);
			this.Controls.Add(this.CheckBoxPhysicalFiles);
			this.Controls.Add(this.LabelCultureInfo);
			this.Controls.Add(this.ButtonOK);
			this.Controls.Add(this.ButtonCancel);
			this.Controls.Add(this.ComboBoxCultureInfo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CCultureDeleteForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Activated += new System.EventHandler(this.CCultureDeleteForm_Activated);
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

				this.Text = LocRM.GetString("CCultureDeleteForm_Caption");

				ButtonCancel.Text = LocRM.GetString("ButtonCancel");
				ButtonOK.Text = LocRM.GetString("ButtonOK");
		
				LabelCultureInfo.Text = LocRM.GetString("CCultureDeleteForm_LabelCultureInfo"); 
				CheckBoxPhysicalFiles.Text = LocRM.GetString("CCultureDeleteForm_CheckBoxPhysicalFiles"); 
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// The resource manager. Lets to access the Resources.ResItLib.resources file. Used to get localized strings.
		/// </summary>
		private ResourceManager LocRM;

		private System.ComponentModel.Container components;
		/// <summary>
		/// The names of the cultures handled by the given resource holder.
		/// </summary>
		protected ComboBox ComboBoxCultureInfo;
		private Button ButtonCancel;
		/// <summary>
		/// Accepts the form (OK button).
		/// </summary>
		protected Button ButtonOK;
		private Label LabelCultureInfo;
		/// <summary>
		/// Indicates whether the user would like to delete all culture resource files.
		/// </summary>
		protected CheckBox CheckBoxPhysicalFiles;
		protected void ButtonOK_Click(object Sender, EventArgs Args) 
		{
			try
			{
				// If nothing is selected, the cast on the null item throws; the exception is
				// caught and only shown in a message box, while _CultureInfoName keeps its old
				// value.
				_CultureInfoName = ((CCultureInfoItem)ComboBoxCultureInfo.SelectedItem).CultureInfoName;
			}
			catch (Exception E)
			{
				MessageBox.Show(this, E.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);			
			}
		}

		private void CCultureDeleteForm_Activated(object Sender, EventArgs Args) 
		{
			ComboBoxCultureInfo.Focus();
		}
	}
}
