namespace Zenvifen.Res.Gui
{
	/// <summary>
	/// Implements the functions of the object which is permitted to read and write settings data.
	/// </summary>
	public interface ISettingsAccess
	{
		/// <summary>
		/// Write all settings data.
		/// </summary>
		/// <param name="Settings">The CSettings instance.</param>
		void WriteSettings(CSettings Settings);

		/// <summary>
		/// Read all settings data.
		/// </summary>
		/// <param name="Settings">The CSettings instance.</param>
		void ReadSettings(CSettings Settings);
	}
}
