/*
 * Runs a resource search dialog: the user picks a range (resource key, value or empty), types a
 * catchword and chooses sort and case options, and the search button hands these to the owning
 * CMainForm's Search and writes the returned items into a read-only text box. BlockForm and
 * EnableForm bracket each search and set the Processing flag that the close, range and text
 * handlers check. Recent catchwords live in a static list shared by every instance. Closing is
 * cancelled and the form hidden instead, and Search lets other code fill in the options and run a
 * search as if the user had.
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
	/// Form used to search resources.
	/// </summary>
	public class CSearchForm : Form
	{
		/// <summary>
		/// Localized text is loaded before the range items are built, because their labels come
		/// from strings InitCultureRes reads; any failure is shown in a message box rather than
		/// thrown, so the form can end up only partly set up.
		/// </summary>
		public CSearchForm()
		{
			try
			{
				InitializeComponent();
				InitCultureRes();

				// Sorting is off so the items stay in key, value, empty order and index 0 stays
				// the resource key item.
				ComboBoxRange.Sorted = false;
				ComboBoxRange.BeginUpdate();
				{
					ComboBoxRange.Items.Clear();
					ComboBoxRange.Items.Add(new CSearchRangeItem(ComboBoxRangeItemResourceKey, CResHolder.SELECT_TYPE.RESOURCE_KEY));
					ComboBoxRange.Items.Add(new CSearchRangeItem(ComboBoxRangeItemResourceValue, CResHolder.SELECT_TYPE.RESOURCE_VALUE));
					ComboBoxRange.Items.Add(new CSearchRangeItem(ComboBoxRangeItemResourceEmpty, CResHolder.SELECT_TYPE.RESOURCE_EMPTY));
					// Setting the index raises SelectedIndexChanged, which already runs EnableForm
					// while Processing is false; the explicit call below repeats it once the
					// remaining defaults are in place.
					ComboBoxRange.SelectedIndex = 0; // Select the "resource key" combo item.
				}
				ComboBoxRange.EndUpdate();
				// A drop-down list accepts no typed text, so the selection can only be one of the
				// CSearchRangeItem objects that later casts expect.
				ComboBoxRange.DropDownStyle = ComboBoxStyle.DropDownList;

				// The catchword box stays editable so new words can be typed as well as picked
				// from history.
				ComboBoxCatchword.DropDownStyle = ComboBoxStyle.DropDown;

				RadioButtonSortByResourceName.Checked = true;  // Select the "Sort by resource name" option.
				CheckBoxMatchCase.Checked = true;  // Select the "Match case" option.

				EnableForm();  // First form enabling.
			}
			catch (Exception e)
			{
				MessageBox.Show(this, e.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		#region Static

		/// <summary>
		/// Static, so the history is shared by all instances and outlives any single form; it holds
		/// trimmed catchwords, oldest first.
		/// </summary>
		protected static ArrayList CatchwordList = new ArrayList();

		#endregion  // Static

		#region Constant

		protected const string BLANK = " ";
		protected const string NEW_LINE = "\r\n";

		/// <summary>
		/// An instance field read by AddCatchword: once the history holds this many entries, the
		/// next new word clears it before being added.
		/// </summary>
		protected int DEFAULT_MAX_CATCHWORD_COUNT = 10;

		#endregion  // Constant

		#region Clean Up

		/// <summary>
		/// The component container is disposed only when called through Dispose, not from a
		/// finalizer; the base form then releases its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose (disposing);
		}

		#endregion  // Clean Up

		#region Clear Form

		/// <summary>
		/// Errors are reported in a message box instead of being thrown to the caller.
		/// </summary>
		public void ClearResult ()
		{
			try
			{
				RichTextBoxResult.Clear();

			}
			catch (Exception e)
			{
				MessageBox.Show(this, e.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		#endregion

		#region Form Designer Generated Code

		/// <summary>
		/// Initializes the form.
		/// </summary>
		private void InitializeComponent()
		{
			this.PanelForm = new System.Windows.Forms.Panel();
			this.CheckBoxMatchCase = new System.Windows.Forms.CheckBox();
			this.GroupBoxSortBy = new System.Windows.Forms.GroupBox();
			this.RadioButtonSortByCultureInfoName = new System.Windows.Forms.RadioButton();
			this.RadioButtonSortByResourceName = new System.Windows.Forms.RadioButton();
			this.ComboBoxCatchword = new System.Windows.Forms.ComboBox();
			this.ButtonClose = new System.Windows.Forms.Button();
			this.LabelRange = new System.Windows.Forms.Label();
			this.ButtonSearch = new System.Windows.Forms.Button();
			this.ComboBoxRange = new System.Windows.Forms.ComboBox();
			this.LabelSearchFor = new System.Windows.Forms.Label();
			this.PanelResult = new System.Windows.Forms.Panel();
			this.RichTextBoxResult = new System.Windows.Forms.RichTextBox();
			this.PanelForm.SuspendLayout();
			this.GroupBoxSortBy.SuspendLayout();
			this.PanelResult.SuspendLayout();
			this.SuspendLayout();
			// 
			// PanelForm
			// 
			this.PanelForm.Controls.Add(this.CheckBoxMatchCase);
			this.PanelForm.Controls.Add(this.GroupBoxSortBy);
			this.PanelForm.Controls.Add(this.ComboBoxCatchword);
			this.PanelForm.Controls.Add(this.ButtonClose);
			this.PanelForm.Controls.Add(this.LabelRange);
			this.PanelForm.Controls.Add(this.ButtonSearch);
			this.PanelForm.Controls.Add(this.ComboBoxRange);
			this.PanelForm.Controls.Add(this.LabelSearchFor);
			this.PanelForm.Dock = System.Windows.Forms.DockStyle.Top;
			this.PanelForm.Location = new System.Drawing.Point(0, 0);
			this.PanelForm.Name = "PanelForm";
			this.PanelForm.Size = new System.Drawing.Size(352, 176);
			this.PanelForm.TabIndex = 1;
			// 
			// CheckBoxMatchCase
			// 
			this.CheckBoxMatchCase.Location = new System.Drawing.Point(16, 72);
			this.CheckBoxMatchCase.Name = "CheckBoxMatchCase";
			this.CheckBoxMatchCase.Size = new System.Drawing.Size(232, 16);
			this.CheckBoxMatchCase.TabIndex = 3;
			this.CheckBoxMatchCase.Text = "Match case";
			// 
			// GroupBoxSortBy
			// 
			this.GroupBoxSortBy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.GroupBoxSortBy.Controls.Add(this.RadioButtonSortByCultureInfoName);
			this.GroupBoxSortBy.Controls.Add(this.RadioButtonSortByResourceName);
			this.GroupBoxSortBy.Location = new System.Drawing.Point(16, 96);
			this.GroupBoxSortBy.Name = "GroupBoxSortBy";
			this.GroupBoxSortBy.Size = new System.Drawing.Size(216, 68);
			this.GroupBoxSortBy.TabIndex = 7;
			this.GroupBoxSortBy.TabStop = false;
			this.GroupBoxSortBy.Text = "Sort by";
			// 
			// RadioButtonSortByCultureInfoName
			// 
			this.RadioButtonSortByCultureInfoName.Location = new System.Drawing.Point(16, 42);
			this.RadioButtonSortByCultureInfoName.Name = "RadioButtonSortByCultureInfoName";
			this.RadioButtonSortByCultureInfoName.Size = new System.Drawing.Size(192, 16);
			this.RadioButtonSortByCultureInfoName.TabIndex = 5;
			this.RadioButtonSortByCultureInfoName.TabStop = true;
			this.RadioButtonSortByCultureInfoName.Text = "Culture name";
			// 
			// RadioButtonSortByResourceName
			// 
			this.RadioButtonSortByResourceName.Checked = true;
			this.RadioButtonSortByResourceName.Location = new System.Drawing.Point(16, 18);
			this.RadioButtonSortByResourceName.Name = "RadioButtonSortByResourceName";
			this.RadioButtonSortByResourceName.Size = new System.Drawing.Size(192, 16);
			this.RadioButtonSortByResourceName.TabIndex = 4;
			this.RadioButtonSortByResourceName.TabStop = true;
			this.RadioButtonSortByResourceName.Text = "Resource name";
			// 
			// ComboBoxCatchword
			// 
			this.ComboBoxCatchword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ComboBoxCatchword.Location = new System.Drawing.Point(104, 40);
			this.ComboBoxCatchword.Name = "ComboBoxCatchword";
			this.ComboBoxCatchword.Size = new System.Drawing.Size(232, 21);
			this.ComboBoxCatchword.TabIndex = 2;
			this.ComboBoxCatchword.TextChanged += new System.EventHandler(this.ComboBoxCatchword_TextChanged);
			// 
			// ButtonClose
			// 
			this.ButtonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ButtonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ButtonClose.Location = new System.Drawing.Point(264, 136);
			this.ButtonClose.Name = "ButtonClose";
			this.ButtonClose.TabIndex = 7;
			this.ButtonClose.Text = "Close";
			this.ButtonClose.Click += new System.EventHandler(this.ButtonClose_Click);
			// 
			// LabelRange
			// 
			this.LabelRange.Location = new System.Drawing.Point(8, 12);
			this.LabelRange.Name = "LabelRange";
			this.LabelRange.Size = new System.Drawing.Size(88, 16);
			this.LabelRange.TabIndex = 4;
			this.LabelRange.Text = "Range:";
			// 
			// ButtonSearch
			// 
			this.ButtonSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ButtonSearch.Location = new System.Drawing.Point(264, 104);
			this.ButtonSearch.Name = "ButtonSearch";
			this.ButtonSearch.TabIndex = 6;
			this.ButtonSearch.Text = "Search";
			this.ButtonSearch.Click += new System.EventHandler(this.ButtonSearch_Click);
			// 
			// ComboBoxRange
			// 
			this.ComboBoxRange.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ComboBoxRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxRange.Location = new System.Drawing.Point(104, 8);
			this.ComboBoxRange.Name = "ComboBoxRange";
			this.ComboBoxRange.Size = new System.Drawing.Size(232, 21);
			this.ComboBoxRange.TabIndex = 1;
			this.ComboBoxRange.SelectedIndexChanged += new System.EventHandler(this.ComboBoxRange_SelectedIndexChanged);
			// 
			// LabelSearchFor
			// 
			this.LabelSearchFor.Location = new System.Drawing.Point(8, 44);
			this.LabelSearchFor.Name = "LabelSearchFor";
			this.LabelSearchFor.Size = new System.Drawing.Size(88, 16);
			this.LabelSearchFor.TabIndex = 0;
			this.LabelSearchFor.Text = "Search for:";
			// 
			// PanelResult
			// 
			this.PanelResult.Controls.Add(this.RichTextBoxResult);
			this.PanelResult.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PanelResult.Location = new System.Drawing.Point(0, 176);
			this.PanelResult.Name = "PanelResult";
			this.PanelResult.Size = new System.Drawing.Size(352, 120);
			this.PanelResult.TabIndex = 2;
			// 
			// RichTextBoxResult
			// 
			this.RichTextBoxResult.BackColor = System.Drawing.SystemColors.Info;
			this.RichTextBoxResult.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.RichTextBoxResult.DetectUrls = false;
			this.RichTextBoxResult.Dock = System.Windows.Forms.DockStyle.Fill;
			this.RichTextBoxResult.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.RichTextBoxResult.Location = new System.Drawing.Point(0, 0);
			this.RichTextBoxResult.Name = "RichTextBoxResult";
			this.RichTextBoxResult.ReadOnly = true;
			this.RichTextBoxResult.ShowSelectionMargin = true;
			this.RichTextBoxResult.Size = new System.Drawing.Size(352, 120);
			this.RichTextBoxResult.TabIndex = 0;
			this.RichTextBoxResult.TabStop = false;
			this.RichTextBoxResult.Text = "";
			this.RichTextBoxResult.WordWrap = false;
			// 
			// CSearchForm
			// 
			this.AcceptButton = this.ButtonSearch;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.ButtonClose;
			this.ClientSize = new System.Drawing.Size(352, 296);
			this.Controls.Add(this.PanelResult);
			this.Controls.Add(this.PanelForm);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(360, 216);
			this.Name = "CSearchForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.CSearchForm_Closing);
			this.Activated += new System.EventHandler(this.CSearchForm_Activated);
			this.PanelForm.ResumeLayout(false);
			this.GroupBoxSortBy.ResumeLayout(false);
			this.PanelResult.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		private System.Windows.Forms.Panel PanelForm;
		private System.Windows.Forms.Panel PanelResult;
		protected System.Windows.Forms.Label LabelRange;
		protected System.Windows.Forms.Label LabelSearchFor;
		protected System.Windows.Forms.RichTextBox RichTextBoxResult;
		protected System.Windows.Forms.ComboBox ComboBoxRange;
		protected System.Windows.Forms.ComboBox ComboBoxCatchword;
		protected System.Windows.Forms.Button ButtonSearch;
		protected System.Windows.Forms.Button ButtonClose;
		protected System.Windows.Forms.GroupBox GroupBoxSortBy;
		protected System.Windows.Forms.RadioButton RadioButtonSortByCultureInfoName;
		protected System.Windows.Forms.RadioButton RadioButtonSortByResourceName;
		protected System.Windows.Forms.CheckBox CheckBoxMatchCase;

		#endregion // Form Designer Generated Code

		#region Private

		/// <summary>
		/// Set in InitCultureRes to the trimmed localized separator plus one blank, and written
		/// between name and culture in each header and result row.
		/// </summary>
		private string ResourceCultureInfoSeparator = "";

		private string MsgBoxCaption_FormValidation = "";
		private string MsgBoxTxt_InvalidCatchword = "";

		private string ResultText_ResourceName = "";
		private string ResultText_CultureInfoName = "";
		private string ResultText_ResultListCount = "";
		protected string ResultText_ProgProcessing = "";

		/// <summary>
		/// True between BlockForm and EnableForm; it keeps the form from closing and stops the
		/// range and text handlers from re-enabling controls in the middle of a search.
		/// </summary>
		protected bool Processing = false;

		/// <summary>
		/// Labels of the three range items; they are empty until InitCultureRes fills them, so they
		/// must be loaded before the constructor builds the items.
		/// </summary>
		protected string ComboBoxRangeItemResourceKey = "";
		protected string ComboBoxRangeItemResourceValue = "";
		protected string ComboBoxRangeItemResourceEmpty = "";

		protected ResourceManager LocRM;
		private Container components;

		#endregion  // Private

		#region Methods

		/// <summary>
		/// Initializes culture resources.
		/// </summary>
		private void InitCultureRes ()
		{
			try
			{
				// Each GetString call looks up the string for the current UI culture; a name
				// absent from the resources returns null, and a null Text shows as an empty label.
				LocRM = new ResourceManager (
					"Resources.ResItLib",
					Assembly.GetExecutingAssembly());

				Text = LocRM.GetString("CSearchForm_Caption");
				ButtonClose.Text = LocRM.GetString("CSearchForm_ButtonClose");
				ButtonSearch.Text = LocRM.GetString("CSearchForm_ButtonSearch");
				LabelRange.Text = LocRM.GetString("CSearchForm_LabelRange");
				LabelSearchFor.Text = LocRM.GetString("CSearchForm_LabelSearchFor");
				CheckBoxMatchCase.Text = LocRM.GetString("CSearchForm_CheckBoxMatchCase");
				GroupBoxSortBy.Text = LocRM.GetString("CSearchForm_GroupBoxSortBy");
				RadioButtonSortByResourceName.Text = LocRM.GetString("CSearchForm_RadioButtonSortByResourceName");
				RadioButtonSortByCultureInfoName.Text = LocRM.GetString("CSearchForm_RadioButtonSortByCultureInfoName");

				ComboBoxRangeItemResourceKey = LocRM.GetString("CSearchForm_ComboBoxRangeItemResourceKey");
				ComboBoxRangeItemResourceValue = LocRM.GetString("CSearchForm_ComboBoxRangeItemResourceValue");
				ComboBoxRangeItemResourceEmpty = LocRM.GetString("CSearchForm_ComboBoxRangeItemResourceEmpty");

				MsgBoxCaption_FormValidation = LocRM.GetString("CSearchForm_MsgBoxCaption_FormValidation");
				MsgBoxTxt_InvalidCatchword = LocRM.GetString("CSearchForm_MsgBoxTxt_InvalidCatchword");

				ResultText_ResourceName = LocRM.GetString("CSearchForm_ResultText_ResourceName");
				ResultText_CultureInfoName = LocRM.GetString("CSearchForm_ResultText_CultureInfoName");
				ResultText_ResultListCount = LocRM.GetString("CSearchForm_ResultText_ResultListCount");
				ResultText_ProgProcessing = LocRM.GetString("CSearchForm_ResultText_ProgProcessing");
  
				// The separator string must exist, since Trim is called on the returned value; for
				// example " -" becomes "- " with exactly one trailing blank.
				ResourceCultureInfoSeparator = LocRM.GetString ("CSearchForm_ResourceCultureInfoSeparator").Trim() + BLANK;				
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Blocks form controls.
		/// </summary>
		private void BlockForm ()
		{
			try
			{
				// Shows the wait cursor and disables both buttons, then repaints at once so the
				// change is visible before the search holds the UI thread.
				this.Cursor = Cursors.WaitCursor;
				RichTextBoxResult.Cursor = Cursors.WaitCursor;

				ButtonClose.Enabled = false;
				ButtonSearch.Enabled = false;

				this.Refresh();

				// Set last, after the controls are blocked; if an earlier step throws, the message
				// box appears and the flag stays as it was.
				Processing = true;

			}
			catch (Exception e)
			{
				MessageBox.Show(this, e.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// Enables form controls.
		/// </summary>
		private void EnableForm ()
		{
			try
			{
				this.Cursor = Cursors.Default;
				RichTextBoxResult.Cursor = Cursors.Default;

				// The guard covers calls made before any item is selected; with no selection only
				// Search is disabled and the other controls keep their state.
				if (ComboBoxRange.Items.Count > 0 && ComboBoxRange.SelectedIndex >= 0)
				{
					// Key search needs a catchword and ignores sorting, value search uses every
					// option, and empty search needs neither catchword nor case setting, so Search
					// is enabled outright there.
					switch (((CSearchRangeItem)ComboBoxRange.SelectedItem).SearchRange)
					{
						case CResHolder.SELECT_TYPE.RESOURCE_KEY:  // Search Range = ResourceKey (Item 0).
						{
							LabelSearchFor.Enabled = true;
							ComboBoxCatchword.Enabled = true;
							// Search is enabled only when ValidateForm finds a catchword that is
							// not blank.
							ButtonSearch.Enabled = ValidateForm ();
							GroupBoxSortBy.Enabled = false;
							RadioButtonSortByResourceName.Enabled = false;
							RadioButtonSortByCultureInfoName.Enabled = false;
							CheckBoxMatchCase.Enabled = true;

							break;
						}

						case CResHolder.SELECT_TYPE.RESOURCE_VALUE:  // Search Range = ResourceValue (Item 1).
						{
							LabelSearchFor.Enabled = true;
							ComboBoxCatchword.Enabled = true;
							ButtonSearch.Enabled = ValidateForm ();
							GroupBoxSortBy.Enabled = true;
							RadioButtonSortByResourceName.Enabled = true;
							RadioButtonSortByCultureInfoName.Enabled = true;
							CheckBoxMatchCase.Enabled = true;

							break;
						}

						case CResHolder.SELECT_TYPE.RESOURCE_EMPTY:  // Search Range = ResourceEmpty (Item 2).
						{
							LabelSearchFor.Enabled = false;
							ComboBoxCatchword.Enabled = false;
							ButtonSearch.Enabled = true;
							GroupBoxSortBy.Enabled = true;
							RadioButtonSortByResourceName.Enabled = true;
							RadioButtonSortByCultureInfoName.Enabled = true;
							CheckBoxMatchCase.Enabled = false;

							break;
						}
					} // End - Switch.
				} // End - If.
				else
				{
					ButtonSearch.Enabled = false;
				}


				ButtonClose.Enabled = true;

				this.Refresh();

				// Cleared last, so the close, range and text handlers are unblocked only once the
				// controls are back in their idle state.
				Processing = false;

			}
			catch (Exception e)
			{
				MessageBox.Show(this, e.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// Adds catch words in catch words list.
		/// Does not add catch words more than once.
		/// Removes all catch words in catch words list if the catch words list is
		/// full.
		/// </summary>
		protected void AddCatchword ()
		{
			try
			{
				// Adds the trimmed word only when the box is enabled, the word is not blank and it
				// is not already stored; the comparison is case-sensitive, so "Key" and "key" are
				// both kept.
				string catchword = ComboBoxCatchword.Text.Trim();

				if ((CatchwordList != null) && (ComboBoxCatchword.Enabled) && (catchword.Length > 0) &&
					(!CatchwordList.Contains(catchword)))
				{
					// With a limit of 10, the eleventh distinct word finds Count 10 > 9, so the
					// list is cleared and starts over holding only that word.
					if (CatchwordList.Count > (DEFAULT_MAX_CATCHWORD_COUNT - 1))
					{
						CatchwordList.Clear();
					}

					CatchwordList.Add(catchword);

					// A reversed copy puts the newest word first in the drop-down without changing
					// the oldest-first order of the shared list.
					ArrayList sortedCatchwordList = (ArrayList)CatchwordList.Clone();
					sortedCatchwordList.Reverse();

					ComboBoxCatchword.Sorted = false;
					ComboBoxCatchword.BeginUpdate();
					ComboBoxCatchword.Items.Clear();
					int i = 0;
					foreach (string cw in sortedCatchwordList)
					{
						ComboBoxCatchword.Items.Insert(i, cw);
						i++;
					}
					// Index 0 is the word just added; selecting it can raise TextChanged, whose
					// handler does nothing while Processing is set during a search.
					ComboBoxCatchword.SelectedIndex = 0; // Activate the newly added.
					ComboBoxCatchword.EndUpdate();
				}
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Sets form's selections and performs search.
		/// </summary>
		public void Search (
			CResHolder.SELECT_TYPE SearchRange,
			string Catchword,
			CResHolder.ORDER_BY OrderBy,
			bool IgnoreCase)
		{
			try
			{
				// Fills the controls the way a user would and then runs the same click handler, so
				// validation, history and result display match a manual search; a null catchword
				// clears the box.
				if (Catchword != null)
				{
					ComboBoxCatchword.Text = Catchword;
				}
				else
				{
					ComboBoxCatchword.Text = "";
				}

				// Selects the item with the requested range by its label, which raises
				// SelectedIndexChanged; a range with no matching item leaves the selection
				// unchanged.
				foreach (CSearchRangeItem SRI in ComboBoxRange.Items)
				{
					if (SRI.SearchRange == SearchRange)
					{
						ComboBoxRange.SelectedIndex = ComboBoxRange.FindStringExact (SRI.DropDownText);
						break;
					}
				}

				// Any other OrderBy value leaves the radio buttons as they are.
				switch (OrderBy)
				{
					case CResHolder.ORDER_BY.RESOURCE_NAME:
						RadioButtonSortByResourceName.Checked = true;
						break;

					case CResHolder.ORDER_BY.CULTURE_INFO_NAME:
						RadioButtonSortByCultureInfoName.Checked = true;
						break;
				}

				// Stored inverted, and ButtonSearch_Click negates it again when calling the owner.
				CheckBoxMatchCase.Checked = !IgnoreCase;

				// Enabled states must match the new range first, because the click handler reads
				// the sort buttons only when they are enabled.
				EnableForm();
				ButtonSearch_Click(null, EventArgs.Empty);
			}
			catch (Exception e)
			{
				MessageBox.Show(this, e.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// Validates form's inputs.
		/// </summary>
		/// <returns>true or false.</returns>
		protected bool ValidateForm ()
		{
			try
			{
				bool Result = false;

				// With no item selected, SelectedItem is null and reading SearchRange throws; the
				// text-change handler swallows that case.
				switch (((CSearchRangeItem)ComboBoxRange.SelectedItem).SearchRange)
				{
					// Key and value searches need a catchword that is not blank after trimming, so
					// "  " fails; an empty-value search needs none.
					case CResHolder.SELECT_TYPE.RESOURCE_KEY: // Search Range - ResourceKey (Index 0).
					case CResHolder.SELECT_TYPE.RESOURCE_VALUE: // Search Range - ResourceValue (Index 1).
					{
						if (ComboBoxCatchword.Text.Trim().Length > 0)
						{
							Result = true;
						}
						break;
					}

					case CResHolder.SELECT_TYPE.RESOURCE_EMPTY: // Search Range - ResourceEmpty (Index 2).
					{
						Result = true;
						break;
					}
				}
				return Result;
			}
			catch
			{
				throw;
			}
		}

		#endregion // Methods

		#region Event Handler

		/// <summary>
		/// Focuses the catchword box when typing is possible, otherwise the range list, each time
		/// the form is activated.
		/// </summary>
		private void CSearchForm_Activated(object Sender, EventArgs Args)
		{
			if (ComboBoxCatchword.Enabled)
			{
				ComboBoxCatchword.Focus();
			}
			else
			{
				ComboBoxRange.Focus();
			}
		}
	
		/// <summary>
		/// Closing is cancelled in both branches: during a search the form stays open, otherwise it
		/// is hidden so the same instance and its settings can be shown again.
		/// </summary>
		private void CSearchForm_Closing(object Sender, CancelEventArgs CancelArgs)
		{
			try
			{
				if (Processing)
				{
					CancelArgs.Cancel = true;
				}
				else
				{
					Hide();
					CancelArgs.Cancel = true;
				}
			}
			catch
			{
			}
		}

		private void ComboBoxRange_SelectedIndexChanged(object Sender, EventArgs Args)
		{
			try
			{
				// During a search the form stays blocked; the search's own EnableForm follows the
				// new range when it ends.
				if (!Processing)
				{
					EnableForm();
				}
			}
			catch (Exception e)
			{
				MessageBox.Show(this, e.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}
	
		private void ComboBoxCatchword_TextChanged(object Sender, EventArgs Args)
		{
			try
			{
				// The handler swallows exceptions because text can change before any range is
				// selected. During a search Search stays disabled.
				if (!Processing)
				{
					ButtonSearch.Enabled = ValidateForm();
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Goes through Close so the Closing handler decides between hiding the form and refusing
		/// during a search.
		/// </summary>
		private void ButtonClose_Click(object Sender, EventArgs Args)
		{
			try
			{
				Close ();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Initiates search and then displays search result.
		/// </summary>
		protected void ButtonSearch_Click(object Sender, EventArgs Args)
		{
			// Blocking happens before the try so the finally's EnableForm restores the form
			// whether the search succeeds, fails validation or throws.
			BlockForm();

			try
			{
				int i = 0;

				// Validation is repeated because Search calls this handler directly, whatever the
				// button's enabled state.
				if (ValidateForm())
				{
					CResHolder.SELECT_TYPE SearchRange = ((CSearchRangeItem)ComboBoxRange.SelectedItem).SearchRange;
					// Resource name order is the default; the radio buttons count only when
					// enabled, which EnableForm allows for value and empty searches, so key
					// results keep this order.
					CResHolder.ORDER_BY OrderBy = CResHolder.ORDER_BY.RESOURCE_NAME;
					if (RadioButtonSortByResourceName.Enabled)
					{
						if (RadioButtonSortByResourceName.Checked)
						{
							OrderBy = CResHolder.ORDER_BY.RESOURCE_NAME;
						}
						else if (RadioButtonSortByCultureInfoName.Checked)
						{
							OrderBy = CResHolder.ORDER_BY.CULTURE_INFO_NAME;
						}
					}

					// Owner must be a CMainForm, or the cast throws and the error goes to the
					// message box below; the negated check box becomes the ignore-case flag.
					ArrayList SearchResult =
						((CMainForm)Owner).Search(
							SearchRange,
							ComboBoxCatchword.Text.Trim(),
							OrderBy,
							!CheckBoxMatchCase.Checked);

					RichTextBoxResult.Clear();
					RichTextBoxResult.WordWrap = false;
					// A null result shows the processing message with word wrap on; no header,
					// count or history entry is written.
					if (SearchResult != null)
					{
						// Header.
						if (SearchResult.Count > 0)
						{
							// The header matches the row layout below: key search lists names
							// only, while value and empty searches list name and culture in the
							// chosen order.
							if (SearchRange == CResHolder.SELECT_TYPE.RESOURCE_KEY)
							{
								RichTextBoxResult.AppendText(ResultText_ResourceName);
								RichTextBoxResult.AppendText(NEW_LINE);
								RichTextBoxResult.AppendText(NEW_LINE);
							}
							else if ((SearchRange == CResHolder.SELECT_TYPE.RESOURCE_EMPTY) ||
								(SearchRange == CResHolder.SELECT_TYPE.RESOURCE_VALUE))
							{
								switch (OrderBy)
								{
									case CResHolder.ORDER_BY.RESOURCE_NAME:
										RichTextBoxResult.AppendText(ResultText_ResourceName);
										RichTextBoxResult.AppendText(ResourceCultureInfoSeparator);
										RichTextBoxResult.AppendText(ResultText_CultureInfoName);
										RichTextBoxResult.AppendText(NEW_LINE);
										RichTextBoxResult.AppendText(NEW_LINE);
										break;

									case CResHolder.ORDER_BY.CULTURE_INFO_NAME:
										RichTextBoxResult.AppendText(ResultText_CultureInfoName);
										RichTextBoxResult.AppendText(ResourceCultureInfoSeparator);
										RichTextBoxResult.AppendText(ResultText_ResourceName);
										RichTextBoxResult.AppendText(NEW_LINE);
										RichTextBoxResult.AppendText(NEW_LINE);
										break;
								}
							}

							// Search Result
							if (SearchRange == CResHolder.SELECT_TYPE.RESOURCE_KEY)
							{
								i = 0;

								// Every 100 rows DoEvents lets the window repaint during long
								// outputs, while Search stays disabled and Processing is set.
								foreach (CResHolderSelectItem SRSI in SearchResult)
								{
									RichTextBoxResult.AppendText(SRSI.ResourceName);
									RichTextBoxResult.AppendText(NEW_LINE);
                
									i++;
									if (i >= 100)
									{
										i = 0;
										Application.DoEvents();
									}
								}
							}
							else if ((SearchRange == CResHolder.SELECT_TYPE.RESOURCE_EMPTY) ||
								(SearchRange == CResHolder.SELECT_TYPE.RESOURCE_VALUE))
							{
								i = 0;

								// Each row repeats the header's column order, joined by the same
								// separator.
								foreach (CResHolderSelectItem SRSI in SearchResult)
								{
									switch (OrderBy)
									{
										case CResHolder.ORDER_BY.RESOURCE_NAME:
											RichTextBoxResult.AppendText(SRSI.ResourceName);
											RichTextBoxResult.AppendText(ResourceCultureInfoSeparator);
											RichTextBoxResult.AppendText(SRSI.CultureInfoName);
											RichTextBoxResult.AppendText(NEW_LINE);
											break;

										case CResHolder.ORDER_BY.CULTURE_INFO_NAME:
											RichTextBoxResult.AppendText(SRSI.CultureInfoName);
											RichTextBoxResult.AppendText(ResourceCultureInfoSeparator);
											RichTextBoxResult.AppendText(SRSI.ResourceName);
											RichTextBoxResult.AppendText(NEW_LINE);
											break;
									}
                
									i++;
									if (i >= 100)
									{
										i = 0;
										Application.DoEvents();
									}
								}
							}

							// Stat.
							RichTextBoxResult.AppendText(NEW_LINE);
						}

						// The count line is written even for zero matches; three matches end with
						// the count label, a blank and 3.
						RichTextBoxResult.AppendText (ResultText_ResultListCount);
						RichTextBoxResult.AppendText (BLANK);
						RichTextBoxResult.AppendText (SearchResult.Count.ToString());
						RichTextBoxResult.AppendText (NEW_LINE);

						// History is updated after any search that returned a list, including an
						// empty one.
						AddCatchword();

						// With exactly one match, the owner's property grid jumps to that resource
						// by name and category; a null or empty name is skipped.
						if (SearchResult.Count == 1)
						{
							CResHolderSelectItem MatchSRSI = (CResHolderSelectItem)SearchResult[0];
							if (MatchSRSI.ResourceName != null && MatchSRSI.ResourceName != "")
							{
								((CMainForm)(this.Owner)).PropGridSelectGridItem (MatchSRSI.ResourceName, MatchSRSI.Category);
							}
						}
					}
					else
					{
						RichTextBoxResult.WordWrap = true;
						RichTextBoxResult.AppendText(ResultText_ProgProcessing);
						RichTextBoxResult.AppendText(NEW_LINE);
					}
				}
				else
				{
					// After the message, focus moves to the owner and back so this form ends up
					// focused again.
					MessageBox.Show(this, MsgBoxTxt_InvalidCatchword, MsgBoxCaption_FormValidation, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					Owner.Focus();
					this.Focus();
				}
			}
			catch (Exception e)
			{
				MessageBox.Show(this, e.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				// The same refocusing follows an error message, so the form stays in front while
				// the finally unblocks it.
				Owner.Focus();
				this.Focus();
			}
			finally
			{
				EnableForm ();
			}
		}

		#endregion // Event Handler

	}
}
