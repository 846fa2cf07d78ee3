/*
 * Shows a modal dialog that asks for a target directory and a base file name, then checks them
 * before resource files are written: one file per culture name passed in. The OK handler checks
 * the directory and the name, then builds each culture's file name and asks before overwriting any
 * file that already exists. On a failed check or a refused overwrite it sets DialogResult back to
 * None so the dialog stays open. The file also holds a PropertyDescriptor that presents one named
 * resource value as an editable component property, and a small wrapper around a CultureInfo for
 * lists.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Resources;
using Zenvifen.Utility;
using Zenvifen.Utility.DllImport;
using System.Collections;
using System.Globalization;
using System.Reflection;

namespace Zenvifen.Res.Gui
{
	public class CSaveInForm : Form 
	{
		/// <summary>
		/// Culture names that get one file each; an empty name produces the unsuffixed file for the
		/// invariant culture.
		/// </summary>
		private ArrayList _CultureInfoNames;
		private ResourceManager LocRM;

		private System.ComponentModel.Container components;
	    private Button ButtonOK;
	    private Button ButtonCancel;
	    private Label LabelDirectory;
	    protected TextBox TextBoxDirectory;
		/// <summary>
		/// Put on both sides of the file path in the overwrite prompt.
		/// </summary>
		private string BLANK = " ";		
	    private Label LabelBaseFileName;
	    private TextBox TextBoxBaseFileName;
	    private Label LabelFileExtension;
	    private string MsgBoxCaption_FormValidation = "";
	    private string MsgBoxTxt_DirectoryNotExists = "";
	    private string MsgBoxTxt_InvalidFileName = "";
	    private string MsgBoxTxt_ConfirmFileOverride = "";
	    private string MsgBoxTxt_ConfirmFileOverrideCancelHint = "";
	    private Button ButtonDirectory;
	    private FolderBrowserDialog FolderBrowserDialog;

		/// <summary>
		/// InitializeComponent must run before InitCultureRes because InitCultureRes writes text
		/// into the controls it creates. Any exception is shown as a warning instead of
		/// propagating, so the form can still open with its default English text.
		/// </summary>
		public CSaveInForm(ArrayList CurrentCultureInfoNames)
		{
			try
			{
				CControlFP.MaskFpuEmInvalid();
				InitializeComponent();
				_CultureInfoNames = CurrentCultureInfoNames;
				InitCultureRes();
			}
			catch(Exception ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}   


		public string Directory
		{
			get
			{
				return TextBoxDirectory.Text;
			}
			set
			{
				TextBoxDirectory.Text = value;
			}
		}

		public string BaseFileName
		{
			get
			{
				return TextBoxBaseFileName.Text;
			}
			set
			{
				TextBoxBaseFileName.Text = value;
			}
		}
	
		/// <summary>
		/// The label text is appended as is to every built file name, so it must include the
		/// leading dot, as in the default ".resx".
		/// </summary>
		public string FileExtension
		{
			set
			{
				LabelFileExtension.Text = value;
			}
		}

        private void InitializeComponent()
        {   
            this.ButtonOK = new Button();
            this.ButtonCancel = new Button();
            this.LabelDirectory = new Label();
            this.TextBoxDirectory = new TextBox();
            this.LabelBaseFileName = new Label();
            this.TextBoxBaseFileName = new TextBox();
            this.LabelFileExtension = new Label();
            this.ButtonDirectory = new Button();
            this.FolderBrowserDialog = new FolderBrowserDialog();
            this.SuspendLayout();
            //    
            // ButtonOK    
            //    
            this.ButtonOK.DialogResult = DialogResult.OK;
            this.ButtonOK.Location = new Point(272, 128);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.TabIndex = 4;
            this.ButtonOK.Text = "OK";
            this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            //    
            // ButtonCancel    
            //    
            this.ButtonCancel.DialogResult = DialogResult.Cancel;
            this.ButtonCancel.Location = new Point(184, 128);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.TabIndex = 3;
            this.ButtonCancel.Text = "Cancel";
            // 
            // LabelDirectory
            // 
            this.LabelDirectory.Location = new Point(8, 8);
            this.LabelDirectory.Name = "LabelDirectory";
            this.LabelDirectory.Size = new Size(336, 16);
            this.LabelDirectory.TabIndex = 2;
            this.LabelDirectory.Text = "Save resource files in directory";
            // 
            // TextBoxDirectory
            // 
            this.TextBoxDirectory.Location = new Point(8, 32);
            this.TextBoxDirectory.Name = "TextBoxDirectory";
            this.TextBoxDirectory.Size = new Size(304, 20);
            this.TextBoxDirectory.TabIndex = 0;
            this.TextBoxDirectory.Text = "";   
            // 
            // LabelBaseFileName
            // 
            this.LabelBaseFileName.Location = new Point(8, 64);
            this.LabelBaseFileName.Name = "LabelBaseFileName";
            this.LabelBaseFileName.Size = new Size(336, 16);
            this.LabelBaseFileName.TabIndex = 4;
            this.LabelBaseFileName.Text = "File name for invariant culture is";
            // 
            // TextBoxBaseFileName
            // 
            this.TextBoxBaseFileName.Location = new Point(8, 88);
            this.TextBoxBaseFileName.Name = "TextBoxBaseFileName";
            this.TextBoxBaseFileName.Size = new Size(264, 20);
            this.TextBoxBaseFileName.TabIndex = 2;
            this.TextBoxBaseFileName.Text = "";
            //  
            // LabelFileExtension
            // 
            this.LabelFileExtension.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
            this.LabelFileExtension.Location = new Point(272, 92);
            this.LabelFileExtension.Name = "LabelFileExtension";
            this.LabelFileExtension.Size = new Size(80, 14);
            this.LabelFileExtension.TabIndex = 6;
            this.LabelFileExtension.Text = ".resx";
            // 
            // ButtonDirectory
            // 
            this.ButtonDirectory.Location = new Point(320, 30);
            this.ButtonDirectory.Name = "ButtonDirectory";
            this.ButtonDirectory.Size = new Size(24, 23);
            this.ButtonDirectory.TabIndex = 1;
            this.ButtonDirectory.Text = "...";
            this.ButtonDirectory.Click += new System.EventHandler(this.ButtonDirectory_Click);
            // 
            // CSaveInForm
            // 
            this.AcceptButton = this.ButtonOK;
            this.AutoScaleBaseSize = new Size(5, 13);
            this.CancelButton = this.ButtonCancel;
            this.ClientSize = new Size(354, 167);
            this.Controls.Add(this.ButtonDirectory);
            this.Controls.Add(this.LabelFileExtension);
            this.Controls.Add(this.TextBoxBaseFileName);
            this.Controls.Add(this.LabelBaseFileName);
            this.Controls.Add(this.TextBoxDirectory);
            this.Controls.Add(this.LabelDirectory);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CSaveInForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Activated += new System.EventHandler(this.CSaveInForm_Activated);
            this.ResumeLayout(false);
    
        }

        private void InitCultureRes()
        {
			try
			{
				// Every caption and message-box string below comes from this resource set; the
				// validation messages stay empty until this succeeds.
				LocRM = new ResourceManager("Resources.ResItLib",Assembly.GetExecutingAssembly());

				this.Text = LocRM.GetString("CSaveInForm_Caption");

				ButtonCancel.Text = LocRM.GetString("ButtonCancel");
				ButtonOK.Text = LocRM.GetString("ButtonOK");

				FolderBrowserDialog.Description = LocRM.GetString("CSaveInForm_OpenDialogDescription");

				LabelDirectory.Text = LocRM.GetString("CSaveInForm_LabelDirectory");
				LabelBaseFileName.Text = LocRM.GetString("CSaveInForm_LabelBaseFileName");

				MsgBoxCaption_FormValidation = LocRM.GetString("CSaveInForm_MsgBoxCaption_FormValidation");
				MsgBoxTxt_DirectoryNotExists = LocRM.GetString("CSaveInForm_MsgBoxTxt_DirectoryNotExists");
				MsgBoxTxt_InvalidFileName = LocRM.GetString("CSaveInForm_MsgBoxTxt_InvalidFileName");
				MsgBoxTxt_ConfirmFileOverride = LocRM.GetString("CSaveInForm_MsgBoxTxt_ConfirmFileOverride");
				MsgBoxTxt_ConfirmFileOverrideCancelHint = LocRM.GetString("CSaveInForm_MsgBoxTxt_ConfirmFileOverrideCancelHint");
			}
			catch
			{
				throw;
			}
		}


        protected void ButtonDirectory_Click(object Sender, EventArgs Args)
        {
			try
			{
				if(FolderBrowserDialog.ShowDialog() == DialogResult.OK)
				{
					// Runs the selected path through AddSucceeding in the same way ButtonOK_Click
					// builds file names, so the text box and the built paths agree.
					TextBoxDirectory.Text = CUtilityString.AddSucceeding(FolderBrowserDialog.SelectedPath, Path.DirectorySeparatorChar.ToString());
				}  
			}
			catch(Exception ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

        /// <summary>
        /// ButtonOK has DialogResult.OK, so the form closes after this handler unless a branch
        /// resets DialogResult to None.
        /// </summary>
        private void ButtonOK_Click(object Sender, EventArgs Args)
        {
			try
			{
				if(CUtilityFile.IsDirectory(TextBoxDirectory.Text) == false)
				{
					MessageBox.Show(this, MsgBoxTxt_DirectoryNotExists, MsgBoxCaption_FormValidation, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					this.DialogResult = DialogResult.None;
					return;
				}

				// The directory is checked first, so an invalid base name is reported only once
				// the directory exists.
				if(CUtilityFile.IsFileName(TextBoxBaseFileName.Text) == false)
				{
					MessageBox.Show(this, MsgBoxTxt_InvalidFileName, MsgBoxCaption_FormValidation, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					this.DialogResult = DialogResult.None;
					return;
				}

				string strFileName;

				// For base Strings, extension .resx and names "" and "de-DE", the files checked
				// are Strings.resx and Strings.de-DE.resx in the directory.
				foreach(string strCultureInfoName in _CultureInfoNames)
				{					
					strFileName = CUtilityString.AddSucceeding(TextBoxDirectory.Text, Path.DirectorySeparatorChar.ToString()) + TextBoxBaseFileName.Text;
					if(strCultureInfoName != "")
					{
						strFileName = strFileName + "." + strCultureInfoName;
					}
					strFileName = strFileName + LabelFileExtension.Text;

					if(File.Exists(strFileName))
					{
						if(MessageBox.Show(this, MsgBoxTxt_ConfirmFileOverride + BLANK + strFileName + BLANK + MsgBoxTxt_ConfirmFileOverrideCancelHint , 
							this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
						{
							this.DialogResult = DialogResult.None;
							// Stops at the first refused overwrite without checking later files.
							// Answering Yes to every prompt lets the dialog close with OK.
							break;
						}
					}
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

        private void CSaveInForm_Activated(object Sender, EventArgs Args)
        {
            // Puts focus on the directory box each time the form is activated, not only when it
            // first opens.
            TextBoxDirectory.Focus();
        }
    }

	public class CResHolderItemDescriptor : PropertyDescriptor
	{
		protected CResHolderItem ResHolderItem;		// the resource holder item object that this descriptor describes
		protected bool _DirtyFlag;					// true if resource value have been changed after creating the resource holder item descriptor
		protected string _ResourceName;				// the resource name
		protected object _ResourceValue;			// the resource value
		protected Type _ResourceType;				// the resource value type

		/// <summary>
		/// Passes no attributes to the base class, and takes the property type from the runtime
		/// value; a null value is typed as Object.
		/// </summary>
		public CResHolderItemDescriptor(CResHolderItem ResHolderItem, string ResName, object ResValue) : base(ResName, null)
		{
			try
			{
				this.ResHolderItem = ResHolderItem;
				_ResourceName = ResName;

				if(ResValue != null)
				{
					_ResourceType = ResValue.GetType();
				}
				else
				{
					_ResourceType = typeof(Object);
				}

				_ResourceValue = ResValue;
			}
			catch
			{
				throw;
			}
		}

		public CResHolderItemDescriptor(CResHolderItem ResHolderItem, string ResName, Type ResType) : base(ResName, null)
		{
			try
			{
				this.ResHolderItem = ResHolderItem;
				_ResourceName = ResName;
				_ResourceType = ResType;
				// The initial value is whatever GetPrototypeValue returns for the requested type.
				_ResourceValue = CPropertyDescriptorUtility.GetPrototypeValue(ResType);
			}
			catch
			{
				throw;
			}
		}

		public bool DirtyFlag
		{
			get
			{
				return _DirtyFlag;
			}
			set
			{
				_DirtyFlag = value;
			}
		}

		public string ResourceName
		{
			get
			{
				return _ResourceName;
			}
			set
			{
				_ResourceName = value;
			}
		}

		public object ResourceValue
		{
			get
			{
				return _ResourceValue;
			} 
			set
			{
				_ResourceValue = value;
				// Any assignment marks the descriptor dirty, even one that stores an equal value.
				// The type is then recomputed from the new value.
				_DirtyFlag = true;

				if(_ResourceValue != null)
				{
					_ResourceType = _ResourceValue.GetType();
				}
				else
				{
					_ResourceType = typeof(Object);
				}
			}
		}

		public Type ResourceType
		{
			get
			{
				return _ResourceType;
			}
			set
			{
				// The type can be set only while the value is null; otherwise the assignment is
				// silently ignored, because the type always follows the stored value.
				if(_ResourceValue == null)
				{
					_ResourceType = value;
				}
			}
		}

		public override string DisplayName
		{
			get
			{
				return ResourceName;
			}
		}


		public override Type ComponentType
		{
			get
			{
				return ResHolderItem.GetType();
			}
		}

     
		public override string Category
		{
			get
			{
				// Groups properties by the short type name, for example String or Int32.
				return _ResourceType.Name;
			}
		}


		public override bool IsReadOnly
		{
			get
			{
				return false;
			}
		}


		public override Type PropertyType
		{
			get
			{
				return _ResourceType;
			}
		}

    
	    public override bool CanResetValue(object Component)
        {
            return false;
        }
    
	    /// <summary>
	    /// The component argument is ignored: the value lives in the descriptor, so each descriptor
	    /// serves only its own item.
	    /// </summary>
	    public override object GetValue(object Component)
        {
			return ResourceValue;
        }

	    /// <summary>
	    /// Does nothing, which matches CanResetValue returning false.
	    /// </summary>
	    public override void ResetValue(object Component)
        {
        }
  
	    public override void SetValue(object Component, object ResValue)
        {
			ResourceValue = ResValue;
       	}


	    public override bool ShouldSerializeValue(object Component)
        {
            // Returning false means the value is never reported as changed from its default,
            // whatever DirtyFlag says.
            return false;
        }
	}

	public class CCultureInfoItem
	{
		public string DisplayName = "";
		public string CultureInfoName = "";

		/// <summary>
		/// A null culture throws here and the exception is rethrown. For the invariant culture,
		/// Name is the empty string.
		/// </summary>
		public CCultureInfoItem(CultureInfo CI)
		{
			try
			{
				this.DisplayName = CI.DisplayName;
				this.CultureInfoName = CI.Name;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// List controls call ToString, so they show the display name while CultureInfoName holds
		/// the value.
		/// </summary>
		public override string ToString()
		{
			return DisplayName;
		}
	}
}
