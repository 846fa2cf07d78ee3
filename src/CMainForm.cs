/*
 * Shows a resource set in a property grid and carries out the menu and tool bar commands on it. At
 * start the set comes from the first program argument or is left empty; later the Open dialog
 * replaces it. Each command calls into CResHolder and then calls ShowResHolder again so the grid
 * and status bar match the set. The tool bar buttons reuse the menu handlers, and each handler
 * reports any exception in a message box instead of letting it escape. Dialogs that may refuse
 * their OK go through ShowDialogUntilClosed, which shares OpenDialog and OpenDialogStaysOpen with
 * two event handlers.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace Zenvifen.Res.Gui
{
	/// <summary>
	/// The main window: the open resource set in a property grid, one item per resource under its
	/// type's category, with the commands of the main menu and the tool bar.
	/// </summary>
	public partial class CMainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// The program's arguments; the first names the resource file opened at start.
		/// </summary>
		public static string[] CommandLineArgs;

		/// <summary>
		/// The open resource set.
		/// </summary>
		protected CResHolder ResHolder;

		/// <summary>
		/// The search window, created on first use and only hidden when closed.
		/// </summary>
		protected CSearchForm SearchForm;

		/// <summary>
		/// Whether the saved or newly entered licence key was accepted.
		/// </summary>
		protected bool IsRegistered;

		/// <summary>
		/// The dialog that ShowDialogUntilClosed shows, and whether its OK handler asked it to
		/// stay open.
		/// </summary>
		private Form OpenDialog;
		private bool OpenDialogStaysOpen;

		/// <summary>
		/// Set by InitCultureRes; MenuItemHelpAbout_Click reads it again later, so it has to stay
		/// set after construction.
		/// </summary>
		private ResourceManager LocRM;

		protected System.ComponentModel.Container components = null;
		public System.Windows.Forms.PropertyGrid PropGrid;
		public System.Windows.Forms.ToolBar MainToolBar;
		public System.Windows.Forms.StatusBar MainStatusBar;
		private System.Windows.Forms.MainMenu MainMenu;
		private System.Windows.Forms.MenuItem MenuItemFile;
		private System.Windows.Forms.MenuItem MenuItemFileOpen;
		private System.Windows.Forms.MenuItem MenuItemFileSave;
		private System.Windows.Forms.MenuItem MenuItemFileSaveIn;
		private System.Windows.Forms.MenuItem MenuItemFileSeparator;
		private System.Windows.Forms.MenuItem MenuItemFileExit;
		private System.Windows.Forms.MenuItem MenuItemEdit;
		private System.Windows.Forms.MenuItem MenuItemEditAddResource;
		private System.Windows.Forms.MenuItem MenuItemEditRenameResource;
		private System.Windows.Forms.MenuItem MenuItemEditDeleteCulture;
		private System.Windows.Forms.MenuItem MenuItemEditSeparator;
		private System.Windows.Forms.MenuItem MenuItemEditSearch;
		private System.Windows.Forms.MenuItem MenuItemTools;
		private System.Windows.Forms.MenuItem MenuItemToolsRegister;
		private System.Windows.Forms.MenuItem MenuItemHelp;
		private System.Windows.Forms.MenuItem MenuItemHelpAbout;
		private System.Windows.Forms.ToolBarButton ToolBarButtonOpen;
		private System.Windows.Forms.ToolBarButton ToolBarButtonSave;
		private System.Windows.Forms.ToolBarButton ToolBarButtonAddResource;
		private System.Windows.Forms.ToolBarButton ToolBarButtonSearch;
		private System.Windows.Forms.OpenFileDialog OpenFileDialog;

		public CMainForm()
		{
			// If any step fails, the error is only shown and the form still opens; a failure
			// before ShowResHolder leaves ResHolder null.
			try
			{
				InitializeComponent();

				// Has to follow InitializeComponent, because it overwrites the texts of controls
				// that InitializeComponent creates.
				InitCultureRes();

				// In this file IsRegistered only chooses the last line of the About text.
				IsRegistered = VerifyLicKey(CSettings.CreateInstance().LicenceKey);

				// Without a file the window starts on an empty set of the invariant culture.
				ShowResHolder(new CResHolder());
			}
			catch (Exception Exc1)
			{
				MessageBox.Show(this, Exc1.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.PropGrid = new System.Windows.Forms.PropertyGrid();
			this.MainToolBar = new System.Windows.Forms.ToolBar();
			this.ToolBarButtonOpen = new System.Windows.Forms.ToolBarButton();
			this.ToolBarButtonSave = new System.Windows.Forms.ToolBarButton();
			this.ToolBarButtonAddResource = new System.Windows.Forms.ToolBarButton();
			this.ToolBarButtonSearch = new System.Windows.Forms.ToolBarButton();
			this.MainStatusBar = new System.Windows.Forms.StatusBar();
			this.MainMenu = new System.Windows.Forms.MainMenu(this.components);
			this.MenuItemFile = new System.Windows.Forms.MenuItem();
			this.MenuItemFileOpen = new System.Windows.Forms.MenuItem();
			this.MenuItemFileSave = new System.Windows.Forms.MenuItem();
			this.MenuItemFileSaveIn = new System.Windows.Forms.MenuItem();
			this.MenuItemFileSeparator = new System.Windows.Forms.MenuItem();
			this.MenuItemFileExit = new System.Windows.Forms.MenuItem();
			this.MenuItemEdit = new System.Windows.Forms.MenuItem();
			this.MenuItemEditAddResource = new System.Windows.Forms.MenuItem();
			this.MenuItemEditRenameResource = new System.Windows.Forms.MenuItem();
			this.MenuItemEditDeleteCulture = new System.Windows.Forms.MenuItem();
			this.MenuItemEditSeparator = new System.Windows.Forms.MenuItem();
			this.MenuItemEditSearch = new System.Windows.Forms.MenuItem();
			this.MenuItemTools = new System.Windows.Forms.MenuItem();
			this.MenuItemToolsRegister = new System.Windows.Forms.MenuItem();
			this.MenuItemHelp = new System.Windows.Forms.MenuItem();
			this.MenuItemHelpAbout = new System.Windows.Forms.MenuItem();
			this.OpenFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.SuspendLayout();
			// 
			// PropGrid
			// 
			this.PropGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PropGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.PropGrid.Location = new System.Drawing.Point(0, 26);
			this.PropGrid.Name = "PropGrid";
			this.PropGrid.Size = new System.Drawing.Size(368, 222);
			this.PropGrid.TabIndex = 0;
			this.PropGrid.ToolbarVisible = false;
			// 
			// MainToolBar
			// 
			this.MainToolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.MainToolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
				this.ToolBarButtonOpen,
				this.ToolBarButtonSave,
				this.ToolBarButtonAddResource,
				this.ToolBarButtonSearch});
			this.MainToolBar.DropDownArrows = true;
			this.MainToolBar.Location = new System.Drawing.Point(0, 0);
			this.MainToolBar.Name = "MainToolBar";
			this.MainToolBar.ShowToolTips = true;
			this.MainToolBar.Size = new System.Drawing.Size(368, 26);
			this.MainToolBar.TabIndex = 1;
			this.MainToolBar.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.MainToolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.MainToolBar_ButtonClick);
			// 
			// ToolBarButtonOpen
			// 
			this.ToolBarButtonOpen.Text = "Open";
			// 
			// ToolBarButtonSave
			// 
			this.ToolBarButtonSave.Text = "Save";
			// 
			// ToolBarButtonAddResource
			// 
			this.ToolBarButtonAddResource.Text = "Add";
			// 
			// ToolBarButtonSearch
			// 
			this.ToolBarButtonSearch.Text = "Search";
			// 
			// MainStatusBar
			// 
			this.MainStatusBar.Location = new System.Drawing.Point(0, 248);
			this.MainStatusBar.Name = "MainStatusBar";
			this.MainStatusBar.Size = new System.Drawing.Size(368, 22);
			this.MainStatusBar.TabIndex = 2;
			// 
			// MainMenu
			// 
			this.MainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.MenuItemFile,
				this.MenuItemEdit,
				this.MenuItemTools,
				this.MenuItemHelp});
			// 
			// MenuItemFile
			// 
			this.MenuItemFile.Index = 0;
			this.MenuItemFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.MenuItemFileOpen,
				this.MenuItemFileSave,
				this.MenuItemFileSaveIn,
				this.MenuItemFileSeparator,
				this.MenuItemFileExit});
			this.MenuItemFile.Text = "&File";
			// 
			// MenuItemFileOpen
			// 
			this.MenuItemFileOpen.Index = 0;
			this.MenuItemFileOpen.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
			this.MenuItemFileOpen.Text = "&Open...";
			this.MenuItemFileOpen.Click += new System.EventHandler(this.MenuItemFileOpen_Click);
			// 
			// MenuItemFileSave
			// 
			this.MenuItemFileSave.Index = 1;
			this.MenuItemFileSave.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
			this.MenuItemFileSave.Text = "&Save";
			this.MenuItemFileSave.Click += new System.EventHandler(this.MenuItemFileSave_Click);
			// 
			// MenuItemFileSaveIn
			// 
			this.MenuItemFileSaveIn.Index = 2;
			this.MenuItemFileSaveIn.Text = "Save &In...";
			this.MenuItemFileSaveIn.Click += new System.EventHandler(this.MenuItemFileSaveIn_Click);
			// 
			// MenuItemFileSeparator
			// 
			this.MenuItemFileSeparator.Index = 3;
			this.MenuItemFileSeparator.Text = "-";
			// 
			// MenuItemFileExit
			// 
			this.MenuItemFileExit.Index = 4;
			this.MenuItemFileExit.Text = "E&xit";
			this.MenuItemFileExit.Click += new System.EventHandler(this.MenuItemFileExit_Click);
			// 
			// MenuItemEdit
			// 
			this.MenuItemEdit.Index = 1;
			this.MenuItemEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.MenuItemEditAddResource,
				this.MenuItemEditRenameResource,
				this.MenuItemEditDeleteCulture,
				this.MenuItemEditSeparator,
				this.MenuItemEditSearch});
			this.MenuItemEdit.Text = "&Edit";
			// 
			// MenuItemEditAddResource
			// 
			this.MenuItemEditAddResource.Index = 0;
			this.MenuItemEditAddResource.Text = "&Add resource...";
			this.MenuItemEditAddResource.Click += new System.EventHandler(this.MenuItemEditAddResource_Click);
			// 
			// MenuItemEditRenameResource
			// 
			this.MenuItemEditRenameResource.Index = 1;
			this.MenuItemEditRenameResource.Text = "&Rename resource...";
			this.MenuItemEditRenameResource.Click += new System.EventHandler(this.MenuItemEditRenameResource_Click);
			// 
			// MenuItemEditDeleteCulture
			// 
			this.MenuItemEditDeleteCulture.Index = 2;
			this.MenuItemEditDeleteCulture.Text = "&Delete culture...";
			this.MenuItemEditDeleteCulture.Click += new System.EventHandler(this.MenuItemEditDeleteCulture_Click);
			// 
			// MenuItemEditSeparator
			// 
			this.MenuItemEditSeparator.Index = 3;
			this.MenuItemEditSeparator.Text = "-";
			// 
			// MenuItemEditSearch
			// 
			this.MenuItemEditSearch.Index = 4;
			this.MenuItemEditSearch.Shortcut = System.Windows.Forms.Shortcut.CtrlF;
			this.MenuItemEditSearch.Text = "&Search...";
			this.MenuItemEditSearch.Click += new System.EventHandler(this.MenuItemEditSearch_Click);
			// 
			// MenuItemTools
			// 
			this.MenuItemTools.Index = 2;
			this.MenuItemTools.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.MenuItemToolsRegister});
			this.MenuItemTools.Text = "&Tools";
			// 
			// MenuItemToolsRegister
			// 
			this.MenuItemToolsRegister.Index = 0;
			this.MenuItemToolsRegister.Text = "&Register...";
			this.MenuItemToolsRegister.Click += new System.EventHandler(this.MenuItemToolsRegister_Click);
			// 
			// MenuItemHelp
			// 
			this.MenuItemHelp.Index = 3;
			this.MenuItemHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.MenuItemHelpAbout});
			this.MenuItemHelp.Text = "&Help";
			// 
			// MenuItemHelpAbout
			// 
			this.MenuItemHelpAbout.Index = 0;
			this.MenuItemHelpAbout.Text = "&About...";
			this.MenuItemHelpAbout.Click += new System.EventHandler(this.MenuItemHelpAbout_Click);
			// 
			// OpenFileDialog
			// 
			this.OpenFileDialog.Filter = "Resource files (*.resx)|*.resx";
			// 
			// CMainForm
			// 
			this.ClientSize = new System.Drawing.Size(368, 270);
			this.Controls.Add(this.PropGrid);
			this.Controls.Add(this.MainToolBar);
			this.Controls.Add(this.MainStatusBar);
			this.Menu = this.MainMenu;
			this.Name = "CMainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ZenvifenResGui";
			this.Load += new System.EventHandler(this.CMainForm_Load);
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
				// The resources are looked up by this base name in the running assembly; a key it
				// lacks makes GetString return null rather than throw.
				LocRM = new ResourceManager("Resources.ResItLib", Assembly.GetExecutingAssembly());

				this.Text = LocRM.GetString("ProgName");
				// The cast throws if the resource exists but is not an Icon.
				this.Icon = (Icon) LocRM.GetObject("ProgIcon");

				MenuItemFile.Text = LocRM.GetString("CMainForm_MenuItemFile");
				MenuItemFileOpen.Text = LocRM.GetString("CMainForm_MenuItemFileOpen");
				MenuItemFileSave.Text = LocRM.GetString("CMainForm_MenuItemFileSave");
				MenuItemFileSaveIn.Text = LocRM.GetString("CMainForm_MenuItemFileSaveIn");
				MenuItemFileExit.Text = LocRM.GetString("CMainForm_MenuItemFileExit");
				MenuItemEdit.Text = LocRM.GetString("CMainForm_MenuItemEdit");
				MenuItemEditAddResource.Text = LocRM.GetString("CMainForm_MenuItemEditAddResource");
				MenuItemEditRenameResource.Text = LocRM.GetString("CMainForm_MenuItemEditRenameResource");
				MenuItemEditDeleteCulture.Text = LocRM.GetString("CMainForm_MenuItemEditDeleteCulture");
				MenuItemEditSearch.Text = LocRM.GetString("CMainForm_MenuItemEditSearch");
				MenuItemTools.Text = LocRM.GetString("CMainForm_MenuItemTools");
				MenuItemToolsRegister.Text = LocRM.GetString("CMainForm_MenuItemToolsRegister");
				MenuItemHelp.Text = LocRM.GetString("CMainForm_MenuItemHelp");
				MenuItemHelpAbout.Text = LocRM.GetString("CMainForm_MenuItemHelpAbout");

				ToolBarButtonOpen.Text = LocRM.GetString("CMainForm_ToolBarButtonOpen");
				ToolBarButtonSave.Text = LocRM.GetString("CMainForm_ToolBarButtonSave");
				ToolBarButtonAddResource.Text = LocRM.GetString("CMainForm_ToolBarButtonAddResource");
				ToolBarButtonSearch.Text = LocRM.GetString("CMainForm_ToolBarButtonSearch");

				OpenFileDialog.Filter = LocRM.GetString("CMainForm_OpenFileDialogFilter");
			}
			catch
			{
				// Only rethrows, so the error reaches the constructor's message box.
				throw;
			}
		}

		#region Methods

		/// <summary>
		/// Shows a resource set in the grid and its path in the status bar.
		/// </summary>
		protected void ShowResHolder(CResHolder ResHolder)
		{
			this.ResHolder = ResHolder;

			// Clearing the selection first makes the grid rebuild its items even when the same
			// CResHolder is passed again, as after adding or renaming, so new or renamed
			// descriptors appear.
			PropGrid.SelectedObject = null;
			PropGrid.SelectedObject = ResHolder;

			// Shows the main culture's file, e.g. folder dir, base Strings and the invariant
			// culture give dir\Strings.resx; a set not yet saved shows an empty text.
			MainStatusBar.Text = (ResHolder.BaseFileName == null) ? "" : ResHolder.GetFileName(ResHolder.MainCultureInfoName);
		}

		/// <summary>
		/// Opens the set that FileName belongs to in place of the open one.
		/// </summary>
		/// <exception cref="Exception" />
		public void OpenResHolder(string FileName)
		{
			// Loading into a new set means a failing Load leaves the open set and the grid
			// untouched; the exception goes to the caller.
			CResHolder NewResHolder = new CResHolder();
			NewResHolder.Load(FileName);
			ShowResHolder(NewResHolder);
		}

		/// <summary>
		/// Searches the open set (CSearchForm calls it on its owner).
		/// </summary>
		public ArrayList Search(CResHolder.SELECT_TYPE SearchRange, string Catchword, CResHolder.ORDER_BY OrderBy, bool IgnoreCase)
		{
			// The returned list holds CResHolderSelectItem entries.
			return ResHolder.Search(SearchRange, Catchword, OrderBy, IgnoreCase);
		}

		/// <summary>
		/// Selects a resource's item under its category in the grid.
		/// </summary>
		public void PropGridSelectGridItem(string ResourceName, string Category)
		{
			// The grid's root item can only be reached from an item, so this starts at the
			// selection; with nothing selected there is nothing to search.
			GridItem Root = PropGrid.SelectedGridItem;
			if (Root == null)
			{
				return;
			}
			while (Root.Parent != null)
			{
				Root = Root.Parent;
			}

			// Looks only two levels down, categories and then their resources, matching labels
			// exactly; the first match wins and no match leaves the selection as it was.
			foreach (GridItem CategoryItem in Root.GridItems)
			{
				if (CategoryItem.Label == Category)
				{
					foreach (GridItem Item in CategoryItem.GridItems)
					{
						if (Item.Label == ResourceName)
						{
							PropGrid.SelectedGridItem = Item;
							return;
						}
					}
				}
			}
		}

		/// <summary>
		/// Shows a dialog whose OK handler sets DialogResult back to None to keep it open. Under
		/// Mono the OK button's DialogResult has closed the dialog before that handler runs, so a
		/// dialog that asked to stay open is shown again.
		/// </summary>
		protected DialogResult ShowDialogUntilClosed(Form Dlg)
		{
			DialogResult Result;

			// Only one dialog at a time can use this state, which the two handlers below read and
			// write.
			OpenDialog = Dlg;
			((Button) Dlg.AcceptButton).Click += new EventHandler(OpenDialogAcceptButton_Click);
			Dlg.Closing += new CancelEventHandler(OpenDialog_Closing);
			do
			{
				// Reset before every showing, so a value left from an earlier showing cannot cause
				// another loop.
				OpenDialogStaysOpen = false;
				// If the dialog's OK handler refused the input by setting DialogResult to None and
				// the dialog has closed anyway, the flag is still true here and the dialog is
				// shown again; if Closing runs after the accept handler, the flag is false and the
				// loop ends.
				Result = Dlg.ShowDialog(this);
			}
			while (OpenDialogStaysOpen);

			return Result;
		}

		#endregion

		#region Event Handler

		private void CMainForm_Load(object Sender, EventArgs Args)
		{
			try
			{
				// Only the first argument is used; any further ones are ignored.
				if (CommandLineArgs != null && CommandLineArgs.Length > 0)
				{
					// If loading fails, the window keeps the empty set from the constructor.
					OpenResHolder(CommandLineArgs[0]);
				}
			}
			catch (Exception Exc1)
			{
				MessageBox.Show(this, Exc1.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void MainToolBar_ButtonClick(object Sender, ToolBarButtonClickEventArgs Args)
		{
			// Passes the tool bar's sender and args on to the menu handlers, which use neither; an
			// unknown button does nothing.
			if (Args.Button == ToolBarButtonOpen)
			{
				MenuItemFileOpen_Click(Sender, Args);
			}
			else if (Args.Button == ToolBarButtonSave)
			{
				MenuItemFileSave_Click(Sender, Args);
			}
			else if (Args.Button == ToolBarButtonAddResource)
			{
				MenuItemEditAddResource_Click(Sender, Args);
			}
			else if (Args.Button == ToolBarButtonSearch)
			{
				MenuItemEditSearch_Click(Sender, Args);
			}
		}

		/// <summary>
		/// Runs after the dialog's own OK handler.
		/// </summary>
		private void OpenDialogAcceptButton_Click(object Sender, EventArgs Args)
		{
			// A DialogResult of None after the dialog's own handler means that handler refused the
			// input.
			OpenDialogStaysOpen = (OpenDialog.DialogResult == DialogResult.None);
		}

		/// <summary>
		/// A dialog that closes after its OK handler has run (.NET) is not shown again.
		/// </summary>
		private void OpenDialog_Closing(object Sender, CancelEventArgs Args)
		{
			OpenDialogStaysOpen = false;
		}

		private void MenuItemFileOpen_Click(object Sender, EventArgs Args)
		{
			try
			{
				// Cancel leaves the open set unchanged.
				if (OpenFileDialog.ShowDialog(this) == DialogResult.OK)
				{
					OpenResHolder(OpenFileDialog.FileName);
				}
			}
			catch (Exception Exc1)
			{
				MessageBox.Show(this, Exc1.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void MenuItemFileSave_Click(object Sender, EventArgs Args)
		{
			try
			{
				// A set that has no files yet is saved where the user says.
				if (ResHolder.BaseFileName == null)
				{
					// The set only gets a folder and base name if that dialog ends with OK; after
					// Cancel it stays unsaved.
					MenuItemFileSaveIn_Click(Sender, Args);
				}
				else
				{
					ResHolder.Save();
				}
			}
			catch (Exception Exc1)
			{
				MessageBox.Show(this, Exc1.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void MenuItemFileSaveIn_Click(object Sender, EventArgs Args)
		{
			try
			{
				// For a set not yet saved, the base file name passed here is null.
				CSaveInForm Dlg = new CSaveInForm(ResHolder.CultureInfoNames);
				Dlg.Directory = ResHolder.DirectoryName;
				Dlg.BaseFileName = ResHolder.BaseFileName;
				Dlg.FileExtension = CResHolder.FILE_EXTENSION;

				if (ShowDialogUntilClosed(Dlg) == DialogResult.OK)
				{
					// SaveIn moves the set to the new folder and base name before writing, so
					// later Saves go there; ShowResHolder then updates the status bar path.
					ResHolder.SaveIn(Dlg.Directory, Dlg.BaseFileName);
					ShowResHolder(ResHolder);
				}
			}
			catch (Exception Exc1)
			{
				MessageBox.Show(this, Exc1.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void MenuItemFileExit_Click(object Sender, EventArgs Args)
		{
			Close();
		}

		private void MenuItemEditAddResource_Click(object Sender, EventArgs Args)
		{
			try
			{
				CResourceCreateForm Dlg = new CResourceCreateForm();

				if (ShowDialogUntilClosed(Dlg) == DialogResult.OK)
				{
					// A name the set already holds is refused with an ArgumentException and shown
					// as a message; the new value goes only into the main culture.
					ResHolder.AddResource(Dlg.ResourceName, Dlg.ResourceType);
					ShowResHolder(ResHolder);
				}
			}
			catch (Exception Exc1)
			{
				MessageBox.Show(this, Exc1.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void MenuItemEditRenameResource_Click(object Sender, EventArgs Args)
		{
			try
			{
				// Only a resource's item can be renamed, not a category's.
				if (PropGrid.SelectedGridItem == null || !(PropGrid.SelectedGridItem.PropertyDescriptor is CResHolderDescriptor))
				{
					return;
				}
				string ResourceNameOld = ((CResHolderDescriptor) PropGrid.SelectedGridItem.PropertyDescriptor).ResourceName;

				CResourceRenameForm Dlg = new CResourceRenameForm();
				Dlg.ResourceNameOld = ResourceNameOld;

				if (ShowDialogUntilClosed(Dlg) == DialogResult.OK)
				{
					// Renaming to the same name does nothing, and a name already in use throws an
					// ArgumentException.
					ResHolder.RenameResource(ResourceNameOld, Dlg.ResourceNameNew);
					ShowResHolder(ResHolder);
				}
			}
			catch (Exception Exc1)
			{
				MessageBox.Show(this, Exc1.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void MenuItemEditDeleteCulture_Click(object Sender, EventArgs Args)
		{
			try
			{
				CCultureDeleteForm Dlg = new CCultureDeleteForm(ResHolder.CultureInfoNames);

				// Shown once with plain ShowDialog, not through ShowDialogUntilClosed.
				if (Dlg.ShowDialog(this) == DialogResult.OK)
				{
					// DeleteCulture deletes the file before it changes the set, so a failed
					// deletion leaves the set as it was.
					ResHolder.DeleteCulture(Dlg.CultureInfoName, Dlg.PhysicalFiles);
					ShowResHolder(ResHolder);
				}
			}
			catch (Exception Exc1)
			{
				MessageBox.Show(this, Exc1.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void MenuItemEditSearch_Click(object Sender, EventArgs Args)
		{
			try
			{
				// Created once and kept in the field, so later searches reuse the same window and
				// its state.
				if (SearchForm == null)
				{
					SearchForm = new CSearchForm();
					SearchForm.Owner = this;
				}
				SearchForm.Show();
				// Brings a window that is already showing to the front.
				SearchForm.Activate();
			}
			catch (Exception Exc1)
			{
				MessageBox.Show(this, Exc1.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void MenuItemToolsRegister_Click(object Sender, EventArgs Args)
		{
			try
			{
				CToolsRegisterForm Dlg = new CToolsRegisterForm();
				// The dialog result is ignored and only the dialog's IsRegistered counts; a failed
				// attempt never clears an earlier successful registration.
				ShowDialogUntilClosed(Dlg);

				if (Dlg.IsRegistered)
				{
					IsRegistered = true;
				}
			}
			catch (Exception Exc1)
			{
				MessageBox.Show(this, Exc1.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void MenuItemHelpAbout_Click(object Sender, EventArgs Args)
		{
			try
			{
				// Three lines: the program name, the running assembly's version, and the
				// registered or trial text.
				string MessageText = LocRM.GetString("ProgName") + CMessageForm.NEW_LINE
					+ LocRM.GetString("CMainForm_About_Version") + " " + Assembly.GetExecutingAssembly().GetName().Version.ToString() + CMessageForm.NEW_LINE
					+ LocRM.GetString(IsRegistered ? "CMainForm_About_Registered" : "CMainForm_About_Trial");

				CMessageForm Dlg = new CMessageForm(LocRM.GetString("CMainForm_About_Caption"), MessageText);
				Dlg.ShowDialog(this);
			}
			catch (Exception Exc1)
			{
				MessageBox.Show(this, Exc1.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		#endregion
	}
}
