/*
 * Checks the register dialog and the About message, with the settings file moved into a fresh
 * folder for each test. xUnit builds a new instance for every test, so the constructor and Dispose
 * set and restore XDG_CONFIG_HOME around each one.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;
using Zenvifen.Res.Gui;

namespace ZenvifenResGui.Tests
{
	public class RegisterTests : IDisposable
	{
		/// <summary>
		/// On Linux, .NET takes the ApplicationData folder from XDG_CONFIG_HOME, so changing it
		/// moves CSettings.FileName; the old value is kept here for Dispose.
		/// </summary>
		string ConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

		/// <summary>
		/// The settings file goes to a folder of the test's own.
		/// </summary>
		public RegisterTests()
		{
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", UiHelper.CreateSet());
		}

		public void Dispose()
		{
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", ConfigHome);
		}

		[Fact]
		public void RegisterDialogShowsTheSavedKeyAndAnUnchangedKeyLeavesTheSettings()
		{
			CSettings Settings = CSettings.CreateInstance();
			Settings.LicenceKey = "SAVED-KEY";
			Settings.SaveSettings();
			// Kept to show later that accepting the dialog did not rewrite the file.
			byte[] Saved = File.ReadAllBytes(CSettings.FileName);

			CMainFormImpl MainForm = UiHelper.StartMainForm(null);
			try
			{
				UiHelper.OnDialog<CToolsRegisterForm>(Form =>
				{
					Assert.Equal("SAVED-KEY", UiHelper.Find(Form, "TextBoxLicKey").Text);
					Form.AcceptButton.PerformClick();
					// VerifyLicKey returns false for every key, so accepting leaves the form
					// unregistered and the settings file byte for byte the same.
					Assert.False(Form.IsRegistered);
				});
				UiHelper.Click(MainForm, 2, 0);

				Assert.Equal(Saved, File.ReadAllBytes(CSettings.FileName));
			}
			finally
			{
				MainForm.Close();
			}
		}

		[Fact]
		public void AboutShowsNameVersionAndTrialState()
		{
			CMainFormImpl MainForm = UiHelper.StartMainForm(null);
			try
			{
				string Text = null;
				UiHelper.OnDialog<CMessageForm>(Form => Text = UiHelper.Find(Form, "RichTextBox").Text);
				UiHelper.Click(MainForm, 3, 0);

				// Carriage returns are removed, so the check holds whichever line breaks the rich
				// text box uses.
				Assert.Equal("ZenvifenResGui\nVersion " + typeof(CMainForm).Assembly.GetName().Version + "\nTrial version", Text.Replace("\r", ""));
			}
			finally
			{
				MainForm.Close();
			}
		}
	}
}
