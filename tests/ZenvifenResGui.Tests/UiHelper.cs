using System;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using Xunit;
using Zenvifen.Res.Gui;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZenvifenResGui.Tests
{
	/// <summary>
	/// Test data and the means to answer the window's dialogs, since nobody clicks under Xvfb.
	/// </summary>
	public static class UiHelper
	{
		/// <summary>
		/// A new folder holding Strings.resx (Hello, Goodbye, Title, WindowSize) and
		/// Strings.de-DE.resx (Hello, an empty Goodbye, OnlyGerman).
		/// </summary>
		public static string CreateSet()
		{
			string Dir = Path.Combine(Path.GetTempPath(), "ZenvifenResGuiTests", Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Dir);
			Write(Path.Combine(Dir, "Strings.resx"), "Hello", "Hello", "Goodbye", "Goodbye", "Title", "Main window", "WindowSize", new Size(200, 100));
			Write(Path.Combine(Dir, "Strings.de-DE.resx"), "Hello", "Hallo", "Goodbye", "", "OnlyGerman", "Nur deutsch");
			return Dir;
		}

		public static void Write(string FileName, params object[] NamesAndValues)
		{
			using (ResXResourceWriter Writer = new ResXResourceWriter(FileName))
			{
				for (int i = 0; i < NamesAndValues.Length; i += 2)
				{
					Writer.AddResource((string) NamesAndValues[i], NamesAndValues[i + 1]);
				}
			}
		}

		public static object Read(string FileName, string ResourceName)
		{
			using (ResXResourceReader Reader = new ResXResourceReader(FileName))
			{
				foreach (System.Collections.DictionaryEntry Entry in Reader)
				{
					if ((string) Entry.Key == ResourceName)
					{
						return Entry.Value;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// The main window, shown, on the set that FileName belongs to.
		/// </summary>
		public static CMainFormImpl StartMainForm(string FileName)
		{
			CMainForm.CommandLineArgs = (FileName == null) ? new string[0] : new string[] { FileName };
			CMainFormImpl MainForm = new CMainFormImpl();
			MainForm.Show();
			Application.DoEvents();
			return MainForm;
		}

		/// <summary>
		/// Clicks a main menu command, e.g. Click(MainForm, 0, 1) for File > Save.
		/// </summary>
		public static void Click(Form MainForm, int MenuIndex, int ItemIndex)
		{
			MainForm.Menu.MenuItems[MenuIndex].MenuItems[ItemIndex].PerformClick();
			Application.DoEvents();
			ThrowDialogError();
		}

		/// <summary>
		/// What failed while a dialog was answered, kept from the timer for the test.
		/// </summary>
		static Exception DialogError;

		public static void ThrowDialogError()
		{
			Exception Error = DialogError;
			DialogError = null;
			if (Error != null)
			{
				throw new Exception("Answering the dialog failed", Error);
			}
		}

		/// <summary>
		/// Starts a timer that, once a dialog of type T is shown, hands it to Answer; a dialog still
		/// open after Answer is closed, so the test never hangs on it.
		/// </summary>
		public static void OnDialog<T>(Action<T> Answer) where T : Form
		{
			Timer DialogTimer = new Timer();
			DialogTimer.Interval = 100;
			DialogTimer.Tick += delegate
			{
				foreach (Form Open in Application.OpenForms)
				{
					if (Open is T && Open.Visible)
					{
						DialogTimer.Stop();
						try
						{
							Answer((T) Open);
						}
						catch (Exception Error)
						{
							DialogError = Error;
						}
						finally
						{
							if (Open.Visible && Open.Modal)
							{
								Open.Close();
							}
						}
						return;
					}
				}
			};
			DialogTimer.Start();
		}

		public static Control Find(Control Parent, string Name)
		{
			return Parent.Controls.Find(Name, true)[0];
		}
	}
}
