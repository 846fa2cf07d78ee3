// Stand-in for Zenvifen.Utility, the maker's utility library, which can't be had: only the
// members that ZenvifenResGui calls, written from their callers.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Zenvifen.Utility
{
	/// <summary>
	/// String helpers.
	/// </summary>
	public class CUtilityString
	{
		/// <summary>
		/// Returns Text with Suffix appended, unless Text already ends with it.
		/// </summary>
		public static string AddSucceeding(string Text, string Suffix)
		{
			if (Text.EndsWith(Suffix))
			{
				return Text;
			}
			return Text + Suffix;
		}
	}

	/// <summary>
	/// File system checks.
	/// </summary>
	public class CUtilityFile
	{
		/// <summary>
		/// True if Path names an existing directory.
		/// </summary>
		public static bool IsDirectory(string Path)
		{
			return Path != null && Path.Trim() != "" && Directory.Exists(Path);
		}

		/// <summary>
		/// True if Name is a usable file name: not blank and free of path separators and
		/// characters that file names can't hold.
		/// </summary>
		public static bool IsFileName(string Name)
		{
			return Name != null && Name.Trim() != "" && Name.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) < 0;
		}
	}
}

namespace Zenvifen.Utility.DllImport
{
	/// <summary>
	/// Floating-point control word access.
	/// </summary>
	public class CControlFP
	{
		/// <summary>
		/// FE_INVALID, the same bit on x86 and Arm.
		/// </summary>
		private const int FE_INVALID = 1;

		[DllImport("libm.so.6")]
		private static extern int fedisableexcept(int Excepts);

		/// <summary>
		/// Masks the floating-point invalid-operation exception.
		/// </summary>
		public static void MaskFpuEmInvalid()
		{
			fedisableexcept(FE_INVALID);
		}
	}
}
