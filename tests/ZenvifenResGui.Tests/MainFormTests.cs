/*
 * Checks what the main window shows after loading a set, and how CResHolder.Load finds a set's
 * cultures from any of its files. The first test walks up from the selected grid item to the root,
 * whose children are the categories, one per resource type.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;
using Zenvifen.Res.Gui;

namespace ZenvifenResGui.Tests
{
	public class MainFormTests
	{
		[Fact]
		public void StartShowsEachResourceUnderItsTypeWithItsInvariantValue()
		{
			string Dir = UiHelper.CreateSet();
			CMainFormImpl MainForm = UiHelper.StartMainForm(Path.Combine(Dir, "Strings.resx"));
			try
			{
				GridItem Root = MainForm.PropGrid.SelectedGridItem;
				while (Root.Parent != null)
				{
					Root = Root.Parent;
				}
				// Two categories, Size and String, one for each value type the set holds.
				Assert.Equal(2, Root.GridItems.Count);

				GridItem Size = Root.GridItems["Size"];
				Assert.Equal(new Size(200, 100), Size.GridItems["WindowSize"].PropertyDescriptor.GetValue(null));

				GridItem String = Root.GridItems["String"];
				Assert.Equal(4, String.GridItems.Count);
				Assert.Equal("Hello", String.GridItems["Hello"].PropertyDescriptor.GetValue(null));
				// A resource that only de-DE holds is shown with its type's prototype value.
				Assert.Equal("", String.GridItems["OnlyGerman"].PropertyDescriptor.GetValue(null));

				Assert.Equal(Path.Combine(Dir, "Strings.resx"), MainForm.MainStatusBar.Text);
			}
			finally
			{
				MainForm.Close();
			}
		}

		[Fact]
		public void LoadingFindsTheSetFromACulturesFileAndRefusesAMissingFile()
		{
			string Dir = UiHelper.CreateSet();
			// An empty file whose suffix is missing from the culture list expected below.
			File.WriteAllText(Path.Combine(Dir, "Strings.Other.resx"), "");

			CResHolder ResHolder = new CResHolder();
			// Loading through a culture's file still yields the base name Strings and both
			// cultures, with the invariant one, named by the empty string, first.
			ResHolder.Load(Path.Combine(Dir, "Strings.de-DE.resx"));
			Assert.Equal("Strings", ResHolder.BaseFileName);
			Assert.Equal(new string[] { "", "de-DE" }, ResHolder.CultureInfoNames.ToArray(typeof(string)));
			Assert.Equal("Hallo", ResHolder.GetResources("de-DE")["Hello"]);

			Assert.Throws<FileNotFoundException>(() => new CResHolder().Load(Path.Combine(Dir, "Missing.resx")));
		}
	}
}
