// Stand-in for the maker's licence key check, which these sources don't hold and which can't be
// had: it refuses every key, so the program stays an unregistered trial version.
namespace Zenvifen.Res.Gui
{
	public partial class CMainForm
	{
		/// <summary>
		/// Checks a licence key; this stand-in accepts none.
		/// </summary>
		public static bool VerifyLicKey(string LicKey)
		{
			return false;
		}
	}
}
