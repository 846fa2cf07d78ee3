/*
 * Adds, renames and deletes resources and cultures, both through the main window's menus and
 * directly on CResHolder, and checks the grid and the saved .resx files. Each menu step arms
 * UiHelper.OnDialog before the click, because the dialog blocks the click until it is answered.
 * The direct holder tests check the rules the menus rely on: names taken in any culture are
 * refused, and a culture deleted without its files is no longer written.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;
using Zenvifen.Res.Gui;

namespace ZenvifenResGui.Tests
{
	public class ResourceTests
	{
		[Fact]
		public void AddedResourcesAreSavedWithTheirPrototypeValues()
		{
			string Dir = UiHelper.CreateSet();
			CMainFormImpl MainForm = UiHelper.StartMainForm(Path.Combine(Dir, "Strings.resx"));
			try
			{
				// Each type gets its own pass: menu 1, item 0 opens CResourceCreateForm, and the
				// answer picks the type and the name.
				foreach (Type ResourceType in new Type[] { typeof(string), typeof(Size) })
				{
					UiHelper.OnDialog<CResourceCreateForm>(Form =>
					{
						Form.ComboBoxResourceType.SelectedItem = ResourceType;
						Form.TextBoxResourceName.Text = (ResourceType == typeof(string)) ? "Greeting" : "Margin";
						Form.AcceptButton.PerformClick();
					});
					UiHelper.Click(MainForm, 1, 0);
				}
				UiHelper.Click(MainForm, 0, 1);

				// A new resource starts with its type's prototype value, an empty string or a zero
				// Size.
				Assert.Equal("", UiHelper.Read(Path.Combine(Dir, "Strings.resx"), "Greeting"));
				Assert.Equal(new Size(0, 0), UiHelper.Read(Path.Combine(Dir, "Strings.resx"), "Margin"));
				MainForm.PropGridSelectGridItem("Margin", "Size");
				// PropGridSelectGridItem leaves the selection elsewhere when nothing matches, so
				// the label shows that Margin exists under Size.
				Assert.Equal("Margin", MainForm.PropGrid.SelectedGridItem.Label);
			}
			finally
			{
				MainForm.Close();
			}
		}

		[Fact]
		public void ANameTheSetHoldsIsNeitherAddedNorTakenByARename()
		{
			CResHolder ResHolder = new CResHolder();
			ResHolder.Load(Path.Combine(UiHelper.CreateSet(), "Strings.resx"));

			// OnlyGerman is held only by de-DE and Goodbye only by the other cultures, yet both
			// calls throw, so a name counts as taken if any culture holds it; the values below
			// show nothing changed.
			Assert.Throws<ArgumentException>(() => ResHolder.AddResource("OnlyGerman", typeof(string)));
			Assert.Throws<ArgumentException>(() => ResHolder.RenameResource("Hello", "Goodbye"));
			Assert.Equal("Hello", ResHolder.GetResources("")["Hello"]);
			Assert.Equal("Nur deutsch", ResHolder.GetResources("de-DE")["OnlyGerman"]);
		}

		[Fact]
		public void RenamedResourceIsSavedUnderTheNewNameInEveryCulture()
		{
			string Dir = UiHelper.CreateSet();
			CMainFormImpl MainForm = UiHelper.StartMainForm(Path.Combine(Dir, "Strings.resx"));
			try
			{
				MainForm.PropGridSelectGridItem("Hello", "String");
				UiHelper.OnDialog<CResourceRenameForm>(Form =>
				{
					Assert.Equal("Hello", UiHelper.Find(Form, "TextBoxResourceNameOld").Text);
					// A blank new name keeps the accept button disabled.
					UiHelper.Find(Form, "TextBoxResourceNameNew").Text = " ";
					Assert.False(((Button) Form.AcceptButton).Enabled);
					UiHelper.Find(Form, "TextBoxResourceNameNew").Text = "Greeting";
					Form.AcceptButton.PerformClick();
				});
				UiHelper.Click(MainForm, 1, 1);
				// Menu 1, item 1 applies the rename; File > Save then writes it.
				UiHelper.Click(MainForm, 0, 1);

				foreach (string FileName in new string[] { "Strings.resx", "Strings.de-DE.resx" })
				{
					Assert.NotNull(UiHelper.Read(Path.Combine(Dir, FileName), "Greeting"));
					Assert.Null(UiHelper.Read(Path.Combine(Dir, FileName), "Hello"));
				}
				// The de-DE value moved with the name.
				Assert.Equal("Hallo", UiHelper.Read(Path.Combine(Dir, "Strings.de-DE.resx"), "Greeting"));
			}
			finally
			{
				MainForm.Close();
			}
		}

		[Fact]
		public void DeletedCultureLeavesTheSetAndWithDeleteFilesTheDisk()
		{
			string Dir = UiHelper.CreateSet();
			string GermanFile = Path.Combine(Dir, "Strings.de-DE.resx");
			CMainFormImpl MainForm = UiHelper.StartMainForm(Path.Combine(Dir, "Strings.resx"));
			try
			{
				UiHelper.OnDialog<CResourceCreateForm>(Form =>
				{
					// This Int32 resource is checked again after the delete, to show that the grid
					// is rebuilt with it under its own category.
					Form.ComboBoxResourceType.SelectedItem = typeof(int);
					Form.TextBoxResourceName.Text = "Count";
					Form.AcceptButton.PerformClick();
				});
				UiHelper.Click(MainForm, 1, 0);
				UiHelper.OnDialog<CCultureDeleteForm>(Form =>
				{
					ComboBox Cultures = (ComboBox) UiHelper.Find(Form, "ComboBoxCultureInfo");
					foreach (CCultureInfoItem Item in Cultures.Items)
					{
						if (Item.CultureInfoName == "de-DE")
						{
							Cultures.SelectedItem = Item;
						}
					}
					((CheckBox) UiHelper.Find(Form, "CheckBoxPhysicalFiles")).Checked = true;
					Form.AcceptButton.PerformClick();
				});
				// Menu 1, item 2 opens CCultureDeleteForm; with CheckBoxPhysicalFiles checked, the
				// de-DE file is removed from disk.
				UiHelper.Click(MainForm, 1, 2);

				Assert.False(File.Exists(GermanFile));
				MainForm.PropGridSelectGridItem("OnlyGerman", "String");
				// OnlyGerman was held only by de-DE, so it no longer appears in the grid.
				Assert.NotEqual("OnlyGerman", MainForm.PropGrid.SelectedGridItem.Label);
				MainForm.PropGridSelectGridItem("Count", "Int32");
				Assert.Equal("Count", MainForm.PropGrid.SelectedGridItem.Label);
				Assert.Equal("Int32", MainForm.PropGrid.SelectedGridItem.Parent.Label);
			}
			finally
			{
				MainForm.Close();
			}
		}

		[Fact]
		public void CultureDeletedWithoutFilesIsNoLongerSavedButItsFileStays()
		{
			string Dir = UiHelper.CreateSet();
			string GermanFile = Path.Combine(Dir, "Strings.de-DE.resx");
			CResHolder ResHolder = new CResHolder();
			ResHolder.Load(Path.Combine(Dir, "Strings.resx"));

			// False keeps the file on disk; the rename and the save afterwards leave it as it was,
			// so the holder no longer writes de-DE.
			ResHolder.DeleteCulture("de-DE", false);
			ResHolder.RenameResource("Hello", "Greeting");
			ResHolder.Save();

			Assert.Equal("Hallo", UiHelper.Read(GermanFile, "Hello"));
			Assert.Null(UiHelper.Read(GermanFile, "Greeting"));
			Assert.Equal(new string[] { "" }, ResHolder.CultureInfoNames.ToArray(typeof(string)));
		}
	}
}
