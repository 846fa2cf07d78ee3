using System.Drawing;
using System.Text;
using System.Resources;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;

using Zenvifen;
using Zenvifen.Res;


namespace Zenvifen.Res.Gui
{
	/// <summary>
	/// Provides a description (i.e. a hint) of the settings-tree node passed to SetupView().
	/// </summary>
	public class CSettingsHintControl : System.Windows.Forms.UserControl, ISettingsAccess
	{
		ResourceManager LocRM;

		private System.ComponentModel.Container components = null;
		private Label LabelHint;


		/// <summary>
		/// Unlike the dialogs, the constructor rethrows, so a failure reaches whoever creates the
		/// control.
		/// </summary>
		public CSettingsHintControl()
		{
			try
			{
				InitializeComponent();


				InitCultureRes();

			}
			catch
			{
				throw;
			}
		}


		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.LabelHint = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// LabelHint
			// 
			this.LabelHint.Location = new System.Drawing.Point(8, 32);
			this.LabelHint.Name = "LabelHint";
			this.LabelHint.Size = new System.Drawing.Size(216, 56);
			this.LabelHint.TabIndex = 0;
			this.LabelHint.Text = "Select a subitem!";
			this.LabelHint.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// CSettingsHintControl
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.LabelHint);
			this.Name = "CSettingsHintControl";
			this.Size = new System.Drawing.Size(232, 176);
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
				// Replaces the designer placeholder text with the localized hint.
				LabelHint.Text = LocRM.GetString("CSettingsHintControl_LabelHint");
			}
			catch
			{
				throw;
			}
		}


		#region ISettingsAccess Members

		/// <summary>
		/// The control holds only a hint label, so there is nothing to read or write. Both members
		/// exist to satisfy ISettingsAccess.
		/// </summary>
		public void ReadSettings(CSettings Settings)
		{
		}

		public void WriteSettings(CSettings Settings)
		{
		}

		#endregion


	}
}
