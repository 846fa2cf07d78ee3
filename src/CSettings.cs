using System;
using System.IO;
using System.Xml.Serialization;

namespace Zenvifen.Res.Gui
{
	/// <summary>
	/// The program's global settings, kept as an XML file in the user's application-data folder.
	/// </summary>
	public class CSettings
	{
		/// <summary>
		/// The licence key last saved; null while none is saved.
		/// </summary>
		public string LicenceKey;

		/// <summary>
		/// Full name of the settings file.
		/// </summary>
		public static string FileName
		{
			get
			{
				return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ZenvifenResGui"), "Settings.xml");
			}
		}

		/// <summary>
		/// Returns the saved settings, or new ones where none are saved.
		/// </summary>
		/// <exception cref="Exception" />
		public static CSettings CreateInstance()
		{
			try
			{
				if (File.Exists(FileName) == false)
				{
					return new CSettings();
				}

				using (FileStream Stream = File.OpenRead(FileName))
				{
					return (CSettings) new XmlSerializer(typeof(CSettings)).Deserialize(Stream);
				}
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Writes the settings to the settings file.
		/// </summary>
		/// <exception cref="Exception" />
		public void SaveSettings()
		{
			try
			{
				Directory.CreateDirectory(Path.GetDirectoryName(FileName));

				using (FileStream Stream = File.Create(FileName))
				{
					new XmlSerializer(typeof(CSettings)).Serialize(Stream, this);
				}
			}
			catch
			{
				throw;
			}
		}
	}
}
