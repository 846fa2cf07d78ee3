/*
 * Tests searching the set, once through the main window's search window and once directly through
 * CResHolder.Search. Matches joins a result list into name/culture/category entries, so one string
 * checks both the matches and their order.
 */
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Xunit;
using Zenvifen.Res.Gui;

namespace ZenvifenResGui.Tests
{
	public class SearchTests
	{
		[Fact]
		public void SearchFormOwnedByTheWindowListsMatchesAndSelectsASingleOne()
		{
			string Dir = UiHelper.CreateSet();
			CMainFormImpl MainForm = UiHelper.StartMainForm(Path.Combine(Dir, "Strings.resx"));
			try
			{
				// Menu 1, item 4 opens the search window as a form owned by the main window rather
				// than as a modal dialog, so no OnDialog answer is needed.
				UiHelper.Click(MainForm, 1, 4);
				CSearchForm SearchForm = (CSearchForm) MainForm.OwnedForms[0];
				Control Result = UiHelper.Find(SearchForm, "RichTextBoxResult");

				// A case-sensitive key search for o matches Goodbye, Hello and WindowSize, but
				// neither OnlyGerman, whose O is upper case, nor Title.
				SearchForm.Search(CResHolder.SELECT_TYPE.RESOURCE_KEY, "o", CResHolder.ORDER_BY.RESOURCE_NAME, false);
				Assert.Contains("Goodbye\nHello\nWindowSize\n", Result.Text.Replace("\r", ""));
				Assert.Contains("Matches: 3", Result.Text);

				// Only Title's value, Main window, holds window when case is ignored; a single
				// match is also selected in the main grid.
				SearchForm.Search(CResHolder.SELECT_TYPE.RESOURCE_VALUE, "window", CResHolder.ORDER_BY.RESOURCE_NAME, true);
				Assert.Contains("Matches: 1", Result.Text);
				Assert.Equal("Title", MainForm.PropGrid.SelectedGridItem.Label);

				// Closing only hides the window; the next Search command shows it again.
				SearchForm.Close();
				Assert.False(SearchForm.Visible);
				UiHelper.Click(MainForm, 1, 4);
				Assert.True(SearchForm.Visible);
				// The same form is shown again, so the main window still owns only one.
				Assert.Single(MainForm.OwnedForms);
			}
			finally
			{
				MainForm.Close();
			}
		}

		static string Matches(CResHolder ResHolder, CResHolder.SELECT_TYPE SearchRange, string Catchword, CResHolder.ORDER_BY OrderBy, bool IgnoreCase)
		{
			string Text = "";
			foreach (CResHolderSelectItem Item in ResHolder.Search(SearchRange, Catchword, OrderBy, IgnoreCase))
			{
				Text += Item.ResourceName + "/" + Item.CultureInfoName + "/" + Item.Category + " ";
			}
			return Text.Trim();
		}

		[Fact]
		public void HolderSearchRules()
		{
			CResHolder ResHolder = new CResHolder();
			ResHolder.Load(Path.Combine(UiHelper.CreateSet(), "Strings.resx"));

			// A key search reports an empty culture name, and without IgnoreCase, size misses
			// WindowSize's upper-case S.
			Assert.Equal("WindowSize//Size", Matches(ResHolder, CResHolder.SELECT_TYPE.RESOURCE_KEY, "size", CResHolder.ORDER_BY.RESOURCE_NAME, true));
			Assert.Equal("", Matches(ResHolder, CResHolder.SELECT_TYPE.RESOURCE_KEY, "size", CResHolder.ORDER_BY.RESOURCE_NAME, false));

			// Values are matched as text, Size values included, in every culture.
			Assert.Equal("Hello/(Invariant)/String Hello/de-DE/String OnlyGerman/de-DE/String WindowSize/(Invariant)/Size",
				Matches(ResHolder, CResHolder.SELECT_TYPE.RESOURCE_VALUE, "H", CResHolder.ORDER_BY.RESOURCE_NAME, true));
			// Case-sensitive, the de-DE OnlyGerman drops out, because Nur deutsch holds only a
			// lower-case h.
			Assert.Equal("Hello/(Invariant)/String Hello/de-DE/String WindowSize/(Invariant)/Size",
				Matches(ResHolder, CResHolder.SELECT_TYPE.RESOURCE_VALUE, "H", CResHolder.ORDER_BY.RESOURCE_NAME, false));

			// Missing and empty values, ordered by culture, then name.
			Assert.Equal("OnlyGerman/(Invariant)/String Goodbye/de-DE/String Title/de-DE/String WindowSize/de-DE/Size",
				Matches(ResHolder, CResHolder.SELECT_TYPE.RESOURCE_EMPTY, "", CResHolder.ORDER_BY.CULTURE_INFO_NAME, false));
		}
	}
}
