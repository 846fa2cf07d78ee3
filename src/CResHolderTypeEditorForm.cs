/*
 * Edits the culture-specific values of a CResHolderItem: a PropertyGrid lists its properties,
 * labelled by culture name, and a multi-line text box below it edits the selected value when that
 * value is a string or string array. Selecting a grid item or leaving the grid records its label
 * in PropKey, shows the culture's display name and copies the value into the text box, joining
 * array elements with line breaks. Entering the text box sets a flag that stops grid selection
 * from overwriting the text. Leaving the text box, or closing the form while it has focus, writes
 * the text back through the descriptor found by PropKey and clears the flag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using Zenvifen.Utility;
using System.Resources;
using System.Reflection;
using Zenvifen.Utility.DllImport;

namespace Zenvifen.Res.Gui
{
	/// <summary>
	/// Editor window with a property grid above a multi-line text box; string and string array
	/// values can be edited in the text box.
	/// </summary>
	public class CResHolderTypeEditorForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Label of the grid item last shown in the text box; the write-back looks up its
		/// descriptor by this key and does nothing when it is null or empty.
		/// </summary>
		public string PropKey;
		/// <summary>
		/// While true, grid selection changes do not overwrite the text box, so text being typed is
		/// not lost before it is written back.
		/// </summary>
		protected bool TextBoxPropValueHasFocus = false;
		/// <summary>
		/// Loaded once in InitCultureRes and used only to fetch the window icon.
		/// </summary>
		private ResourceManager LocRM;

		private System.ComponentModel.Container components;
	    public TextBox TextBoxPropValue;
	    public Splitter Splitter;
	    private Panel PanelPropItem;
	    private Panel PanelPropKey;
		public Label LabelCultureInfoDisplayName;
	    private Panel PanelPropValue;
		public Panel PanelPropGrid;
		public PropertyGrid PropGrid;

		public CResHolderTypeEditorForm()
		{
			try
			{
				// The controls exist only after this call, so it must come before PropGrid.Select;
				// any failure here or in resource loading is shown as a warning and the form is
				// still created.
				InitializeComponent();
				PropGrid.Select();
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


        private void InitializeComponent()
        {
			this.PanelPropItem = new Panel();
            this.PanelPropValue = new Panel();
            this.TextBoxPropValue = new TextBox();
            this.PanelPropKey = new Panel();
            this.LabelCultureInfoDisplayName = new Label();
            this.Splitter = new Splitter();
            this.PanelPropGrid = new Panel();
            this.PropGrid = new System.Windows.Forms.PropertyGrid();
            this.PanelPropItem.SuspendLayout();
            this.PanelPropValue.SuspendLayout();
            this.PanelPropKey.SuspendLayout();
            this.PanelPropGrid.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelPropItem
            // 
            this.PanelPropItem.Controls.Add(this.PanelPropValue);
            this.PanelPropItem.Controls.Add(this.PanelPropKey);
            this.PanelPropItem.Dock = DockStyle.Bottom;
            this.PanelPropItem.Location = new Point(0, 149);
            this.PanelPropItem.Name = "PanelPropItem";
            this.PanelPropItem.Size = new Size(328, 88);
            this.PanelPropItem.TabIndex = 3;
            // 
            // PanelPropValue
            // 
            this.PanelPropValue.Controls.Add(this.TextBoxPropValue);
            this.PanelPropValue.Dock = DockStyle.Fill;
            this.PanelPropValue.Location = new Point(0, 32);
            this.PanelPropValue.Name = "PanelPropValue";
            this.PanelPropValue.Size = new Size(328, 56);
            this.PanelPropValue.TabIndex = 9;
            // 
            // TextBoxPropValue
            // 
            this.TextBoxPropValue.BorderStyle = BorderStyle.FixedSingle;
            this.TextBoxPropValue.Dock = DockStyle.Fill;
            this.TextBoxPropValue.Location = new Point(0, 0);
            this.TextBoxPropValue.Multiline = true;
            this.TextBoxPropValue.Name = "TextBoxPropValue";
            this.TextBoxPropValue.Size = new Size(328, 56);
            this.TextBoxPropValue.TabIndex = 3;
            this.TextBoxPropValue.Text = "";
            this.TextBoxPropValue.Leave += new System.EventHandler(this.TextBoxPropValue_Leave);
            this.TextBoxPropValue.Enter += new System.EventHandler(this.TextBoxPropValue_Enter);
            // 
            // PanelPropKey
            // 
            this.PanelPropKey.Controls.Add(this.LabelCultureInfoDisplayName);
            this.PanelPropKey.Dock = DockStyle.Top;
            this.PanelPropKey.Location = new Point(0, 0);
            this.PanelPropKey.Name = "PanelPropKey";
            this.PanelPropKey.Size = new Size(328, 32);
            this.PanelPropKey.TabIndex = 8;
            // 
            // LabelCultureInfoDisplayName
            // 
            this.LabelCultureInfoDisplayName.Dock = DockStyle.Fill;
            this.LabelCultureInfoDisplayName.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
            this.LabelCultureInfoDisplayName.Location = new Point(0, 0);
            this.LabelCultureInfoDisplayName.Name = "LabelCultureInfoDisplayName";
            this.LabelCultureInfoDisplayName.Size = new Size(328, 32);
            this.LabelCultureInfoDisplayName.TabIndex = 9;
            this.LabelCultureInfoDisplayName.Text = "LabelCultureInfoDisplayName";
            this.LabelCultureInfoDisplayName.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // Splitter
            // 
            this.Splitter.Dock = DockStyle.Bottom;
            this.Splitter.Location = new Point(0, 146);
            this.Splitter.Name = "Splitter";
            this.Splitter.Size = new Size(328, 3);
            this.Splitter.TabIndex = 4;
            this.Splitter.TabStop = false;
            // 
            // PanelPropGrid
            // 
            this.PanelPropGrid.Controls.Add(this.PropGrid);
            this.PanelPropGrid.Dock = DockStyle.Fill;
            this.PanelPropGrid.Location = new Point(0, 0);
            this.PanelPropGrid.Name = "PanelPropGrid";
            this.PanelPropGrid.Size = new Size(328, 146);
            this.PanelPropGrid.TabIndex = 5;
            // 
            // PropGrid
            // 
            this.PropGrid.CommandsVisibleIfAvailable = true;
            this.PropGrid.Dock = DockStyle.Fill;
            this.PropGrid.HelpVisible = false;
            this.PropGrid.LargeButtons = false;
            this.PropGrid.LineColor = SystemColors.ScrollBar;
            this.PropGrid.Location = new Point(0, 0);
            this.PropGrid.Name = "PropGrid";
            this.PropGrid.Size = new Size(328, 146);
            this.PropGrid.TabIndex = 1;
            this.PropGrid.Text = "PropertyGrid";
            this.PropGrid.ViewBackColor = SystemColors.Window;
            this.PropGrid.ViewForeColor = SystemColors.WindowText;
            this.PropGrid.SelectedGridItemChanged += new System.Windows.Forms.SelectedGridItemChangedEventHandler(this.PropGrid_SelectedGridItemChanged);
            this.PropGrid.Leave += new System.EventHandler(this.PropGrid_Leave);
            // 
            // CResHolderTypeEditorForm
            // 
            this.AutoScaleBaseSize = new Size(5, 13);
            this.ClientSize = new Size(328, 237);
            this.Controls.Add(this.PanelPropGrid);
            this.Controls.Add(this.Splitter);
            this.Controls.Add(this.PanelPropItem);
            this.MinimumSize = new Size(336, 264);
            this.Name = "CResHolderTypeEditorForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.CResHolderTypeEditorForm_Closing);
            this.PanelPropItem.ResumeLayout(false);
            this.PanelPropValue.ResumeLayout(false);
            this.PanelPropKey.ResumeLayout(false);
            this.PanelPropGrid.ResumeLayout(false);
            this.ResumeLayout(false);
        }



		private void InitCultureRes()
		{
			try
			{
				// Looks up the base name Resources.ResItLib in the executing assembly; a missing
				// resource throws here and reaches the constructor's handler.
				LocRM = new ResourceManager("Resources.ResItLib",Assembly.GetExecutingAssembly());

				this.Icon = (Icon) LocRM.GetObject("ProgIcon");

			}
			catch
			{
				throw;
			}
		}



		/// <summary>
		/// Enables the text box only for string or string array properties, then shows the selected
		/// culture name and the current value.
		/// </summary>
		public void PropGrid_SelectedGridItemChanged(object Sender, SelectedGridItemChangedEventArgs Args)
		{
			try
			{
				if(TextBoxPropValueHasFocus == false)
				{
					// A category row has no PropertyDescriptor, so it keeps the text box disabled,
					// as does an item with no descriptors.
					if(PropGrid.SelectedObject != null && ((CResHolderItem) PropGrid.SelectedObject).PropDescCol.Count > 0 &&  PropGrid.SelectedGridItem.PropertyDescriptor != null)
					{
						if(PropGrid.SelectedGridItem.PropertyDescriptor.PropertyType == typeof(string) || PropGrid.SelectedGridItem.PropertyDescriptor.PropertyType == typeof(string[]))
						{
							TextBoxPropValue.Enabled = true;
						}
						else
						{
							TextBoxPropValue.Enabled = false;
						}
					}
					else
					{
						TextBoxPropValue.Enabled = false;
					}
						 
					// PropKey is updated even when the text box is disabled; the write-back checks
					// the resource type again before storing anything.
					PropKey = PropGrid.SelectedGridItem.Label.ToString();

					// Property labels are culture names; a label that CultureInfo rejects leaves
					// the display name empty instead of raising an error.
					try
					{
						if(PropKey == CResHolder.INVARIANT_CULTURE_NAME)
						{
							LabelCultureInfoDisplayName.Text = CResHolder.INVARIANT_CULTURE_NAME;
						}
						else
						{
							LabelCultureInfoDisplayName.Text = new CultureInfo(PropKey).DisplayName;
						}
					}
					catch
					{
						LabelCultureInfoDisplayName.Text = "";
					}

					// GetValue ignores its component argument, so passing null is enough to test
					// for a null value.
					if(PropGrid.SelectedGridItem.PropertyDescriptor != null &&  PropGrid.SelectedGridItem.PropertyDescriptor.GetValue(null) != null)
					{
						// A string array such as {"de", "fr"} is shown with each element on its
						// own line; any other value uses its ToString text.
						TextBoxPropValue.Text = (PropGrid.SelectedGridItem.Value is string[]) ? String.Join(Environment.NewLine, (string[]) PropGrid.SelectedGridItem.Value) : PropGrid.SelectedGridItem.Value.ToString();
					}
					else
					{
						TextBoxPropValue.Text = "";
					}	
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}


		/// <summary>
		/// Repeats the label and value refresh on leaving the grid, so the text box reflects the
		/// latest grid edit before the user types.
		/// </summary>
		private void PropGrid_Leave(object Sender, EventArgs Args)
		{
			try
			{
				PropKey = PropGrid.SelectedGridItem.Label.ToString();

				try
				{
					if(PropKey == CResHolder.INVARIANT_CULTURE_NAME)
					{
						LabelCultureInfoDisplayName.Text = CResHolder.INVARIANT_CULTURE_NAME;
					}
					else
					{
						LabelCultureInfoDisplayName.Text = new CultureInfo(PropKey).DisplayName;
					}
				}
				catch
				{
					LabelCultureInfoDisplayName.Text = "";
				}

				if(PropGrid.SelectedGridItem.PropertyDescriptor != null &&  PropGrid.SelectedGridItem.PropertyDescriptor.GetValue(null) != null)
				{
					// Same refresh as on selection change, but run regardless of the focus flag
					// and without changing whether the text box is enabled.
					TextBoxPropValue.Text = (PropGrid.SelectedGridItem.Value is string[]) ? String.Join(Environment.NewLine, (string[]) PropGrid.SelectedGridItem.Value) : PropGrid.SelectedGridItem.Value.ToString();
				}
				else
				{
					TextBoxPropValue.Text = "";
				}	
			}
			catch(Exception ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}


		private void TextBoxPropValue_Enter(object Sender, EventArgs Args)
		{
			try
			{
				// From here until the text box is left, grid selection changes leave the typed
				// text alone.
				TextBoxPropValueHasFocus = true;
			}
			catch(Exception ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}				



		/// <summary>
		/// Writes the text back only for string or string array descriptors, found by the key of
		/// the item selected when the grid last updated. Setting the value marks the descriptor
		/// dirty.
		/// </summary>
		private void TextBoxPropValue_Leave(object Sender, EventArgs Args)
		{
			CResHolderItemDescriptor ResItemDescriptor;
	
			try
			{
				if(PropKey != null && PropKey != "")
				{
					// Find is called with ignoreCase false, so the label must match the descriptor
					// name exactly, including case.
					ResItemDescriptor = (CResHolderItemDescriptor) ((CResHolderItem) PropGrid.SelectedObject).PropDescCol.Find(PropKey, false);

					if(ResItemDescriptor != null)
					{
						if(ResItemDescriptor.ResourceType == typeof(string) || ResItemDescriptor.ResourceType == typeof(string[]))
						{
							if(TextBoxPropValue.Text == null)
							{
								TextBoxPropValue.Text = "";
							}
							// For a string array the text box Lines become the elements, so text
							// "a", newline, "b" is stored as {"a", "b"}; the grid is passed as the
							// component.
							ResItemDescriptor.SetValue(PropGrid, (ResItemDescriptor.ResourceType == typeof(string[])) ? (object) TextBoxPropValue.Lines : TextBoxPropValue.Text);
						}
					}
				}

				// Cleared even when nothing was written, so later grid selections refresh the text
				// box again.
				TextBoxPropValueHasFocus = false;
			}
			catch(Exception ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
   

		/// <summary>
		/// Closing while the text box still has focus does not raise Leave first, so the write-back
		/// is called here to keep the last edit.
		/// </summary>
		private void CResHolderTypeEditorForm_Closing(object Sender, CancelEventArgs Args)
		{
			try
			{
				if(TextBoxPropValueHasFocus)
				{
					// The handler reads neither argument, so passing null event data is enough to
					// reuse it here.
					this.TextBoxPropValue_Leave(Sender, null);
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
	}
}
