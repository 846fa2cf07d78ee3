/*
 * Maps a resource type to a zero-like starting value: an empty string for string, a Point or Size
 * at (0, 0), and null for every other type, which callers must be ready to receive.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing;

namespace Zenvifen.Res.Gui
{
	/// <summary>
	/// Provides prototype values for resource types.
	/// </summary>
	public class CPropertyDescriptorUtility
	{
		/// <summary>
		/// Types are compared by exact equality, so only these three types get a value.
		/// </summary>
		public static object GetPrototypeValue (Type ResourceType)
		{
			try
			{
				if (ResourceType == typeof(string))
				{
					return System.String.Empty;
				}
				else if (ResourceType == typeof(System.Drawing.Point))
				{
					return new Point (0, 0);
				}
				else if (ResourceType == typeof(System.Drawing.Size))
				{
					return new Size (0, 0);
				}
				else
				{
					return null;
				}
			}
			catch
			{
				throw;
			}
		}
	}
}
