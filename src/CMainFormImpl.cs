#pragma warning disable 1591
namespace Zenvifen.Res.Gui {
	/// <summary>
	/// Subclass of CMainForm.  The existence of this class eliminates the need
	/// to modify and track changes in the machine-generated class definition
	/// for CMainForm.
	/// </summary>
	public class CMainFormImpl : CMainForm {
		#region construction, destruction
		/// <summary>
		/// C'tor.
		/// </summary>
		public CMainFormImpl() {
			InitializeComponent();
		}

		/// <summary>
		/// Cleans up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// components is only disposed on an explicit Dispose, not from the finalizer path.
			if( disposing && components != null )
				components.Dispose();
			// The base call must run even when components is null, so the form's own handles and
			// controls are still released.
			base.Dispose( disposing );
		}
		#endregion construction, destruction

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		void InitializeComponent() {
			this.SuspendLayout();
 
			this.PropGrid.Size = new System.Drawing.Size(368, 222);
			this.MainToolBar.Size = new System.Drawing.Size(368, 26);
			this.MainStatusBar.Location = new System.Drawing.Point(0, 248);
 
			this.ClientSize = new System.Drawing.Size(368, 270);
			this.Location = new System.Drawing.Point(0, 0);
			this.Name = "CMainFormImpl";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
		#region program entry point
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[System.STAThread]
		static void Main( string[] Args ) {
			// Args are stored before the window is built, so code run while CMainFormImpl is
			// constructed or shown can already read CommandLineArgs.
			CommandLineArgs = Args;
			System.Windows.Forms.Application.Run( new CMainFormImpl() );
		}
		#endregion program entry point
	}
}
#pragma warning restore 1591
