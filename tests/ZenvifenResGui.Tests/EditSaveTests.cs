/*
 * Drives a shown main window on a fresh test set, edits culture values through the resource editor
 * and saves, then reads the written .resx files back to check them. Edit selects a resource in the
 * main grid and arms UiHelper.OnDialog to answer and close the editor dialog. It then calls the
 * editor's EditValue directly, passing the grid item as both the type-descriptor context and the
 * service provider. After each edit, menu 0, item 1 (File > Save) writes the holder to disk.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;
using Xunit;
using Zenvifen.Res.Gui;

namespace ZenvifenResGui.Tests
{
	public class EditSaveTests
	{
		/// <summary>
		/// Opens a resource's editor from the main grid and lets Answer change the culture values.
		/// </summary>
		static void Edit(CMainForm MainForm, string ResourceName, string Category, System.Action<CResHolderItem> Answer)
		{
			// Hands Answer the CResHolderItem the editor put into its grid, whose properties are
			// the resource's culture values, instead of the form.
			Edit(MainForm, ResourceName, Category, (CResHolderTypeEditorForm Form) => Answer((CResHolderItem) Form.PropGrid.SelectedObject));
		}

		static void Edit(CMainForm MainForm, string ResourceName, string Category, System.Action<CResHolderTypeEditorForm> Answer)
		{
			MainForm.PropGridSelectGridItem(ResourceName, Category);
			GridItem Item = MainForm.PropGrid.SelectedGridItem;
			// The selected item's descriptor supplies the UITypeEditor whose EditValue opens the
			// editor dialog for that resource.
			UITypeEditor Editor = (UITypeEditor) Item.PropertyDescriptor.GetEditor(typeof(UITypeEditor));

			// The timer must be armed before EditValue, because EditValue blocks in ShowDialog
			// until the answer closes the form.
			UiHelper.OnDialog<CResHolderTypeEditorForm>(Form =>
			{
				Answer(Form);
				Form.Close();
			});
			// Once the dialog closes, EditValue writes the changed culture values into the holder;
			// ThrowDialogError then fails the test if the answer threw.
			Editor.EditValue((ITypeDescriptorContext) Item, (ITypeDescriptorContext) Item, Item.Value);
			UiHelper.ThrowDialogError();
		}

		[Fact]
		public void EditedCultureValuesAreSavedToTheirFiles()
		{
			string Dir = UiHelper.CreateSet();
			UiHelper.Write(Path.Combine(Dir, "Strings.fr.resx"), "Lines", new string[] { "un", "deux" });
			CMainFormImpl MainForm = UiHelper.StartMainForm(Path.Combine(Dir, "Strings.resx"));
			try
			{
				// A string array is edited in the text box one element a line.
				Edit(MainForm, "Lines", "String[]", (CResHolderTypeEditorForm Form) =>
				{
					GridItem Root = Form.PropGrid.SelectedGridItem;
					while (Root.Parent != null)
					{
						Root = Root.Parent;
					}
					// Selects the fr row under String[] in the editor's grid, so the text box
					// shows that culture's array one element per line.
					Form.PropGrid.SelectedGridItem = Root.GridItems["String[]"].GridItems["fr"];
					Assert.Equal(new string[] { "un", "deux" }, Form.TextBoxPropValue.Lines);
					Form.TextBoxPropValue.Focus();
					// The third line is appended while the text box has focus, and focus goes back
					// to the grid before the dialog closes; the saved file then holds three
					// elements.
					Form.TextBoxPropValue.AppendText("\ntrois");
					Form.PropGrid.Focus();
				});
				UiHelper.Click(MainForm, 0, 1);
				Assert.Equal(new string[] { "un", "deux", "trois" }, UiHelper.Read(Path.Combine(Dir, "Strings.fr.resx"), "Lines"));

				// Only the de-DE value is changed, so EditValue writes only that culture; the
				// assertions below show that the invariant Hello and the untouched OnlyGerman also
				// come through the save.
				Edit(MainForm, "Hello", "String", Item => Item.PropDescCol.Find("de-DE", false).SetValue(null, "Servus"));
				UiHelper.Click(MainForm, 0, 1);

				Assert.Equal("Servus", UiHelper.Read(Path.Combine(Dir, "Strings.de-DE.resx"), "Hello"));
				Assert.Equal("Nur deutsch", UiHelper.Read(Path.Combine(Dir, "Strings.de-DE.resx"), "OnlyGerman"));
				Assert.Equal("Hello", UiHelper.Read(Path.Combine(Dir, "Strings.resx"), "Hello"));

				// The invariant culture is the main one here, so EditValue also gives the new Size
				// to the main grid's descriptor, as the last assertion checks.
				Edit(MainForm, "WindowSize", "Size", Item => Item.PropDescCol.Find(CResHolder.INVARIANT_CULTURE_NAME, false).SetValue(null, new Size(3, 4)));
				UiHelper.Click(MainForm, 0, 1);

				Assert.Equal(new Size(3, 4), UiHelper.Read(Path.Combine(Dir, "Strings.resx"), "WindowSize"));
				MainForm.PropGridSelectGridItem("WindowSize", "Size");
				Assert.Equal(new Size(3, 4), MainForm.PropGrid.SelectedGridItem.PropertyDescriptor.GetValue(null));
			}
			finally
			{
				MainForm.Close();
			}
		}

		[Fact]
		public void SaveInWritesOneFileEachCultureAndTheSetKeepsThem()
		{
			string Dir = UiHelper.CreateSet();
			string OtherDir = Path.Combine(Dir, "other");
			Directory.CreateDirectory(OtherDir);
			CMainFormImpl MainForm = UiHelper.StartMainForm(Path.Combine(Dir, "Strings.resx"));
			try
			{
				// Menu 0, item 2 shows CSaveInForm filled in with the set's folder and base name;
				// the answer points it at another folder and name.
				UiHelper.OnDialog<CSaveInForm>(Form =>
				{
					Assert.Equal(Dir, Form.Directory);
					Assert.Equal("Strings", Form.BaseFileName);
					Form.Directory = OtherDir;
					Form.BaseFileName = "Other";
					Form.AcceptButton.PerformClick();
				});
				UiHelper.Click(MainForm, 0, 2);

				// The whole set is written under the new base name, one file per culture.
				Assert.Equal("Hello", UiHelper.Read(Path.Combine(OtherDir, "Other.resx"), "Hello"));
				Assert.Equal("Hallo", UiHelper.Read(Path.Combine(OtherDir, "Other.de-DE.resx"), "Hello"));
				// The status bar names the new invariant file, so the window now works on the set
				// at its new place.
				Assert.Equal(Path.Combine(OtherDir, "Other.resx"), MainForm.MainStatusBar.Text);
			}
			finally
			{
				MainForm.Close();
			}
		}
	}
}
