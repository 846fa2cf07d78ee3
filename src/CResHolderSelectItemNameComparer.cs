using System;
using System.Collections;
using System.Globalization;
using System.Threading;

namespace Zenvifen.Res.Gui
{
	/// <summary>
	/// Comparer class used for sorting (using IComparer interface).
	/// </summary>
	public class CResHolderSelectItemResourceNameComparer: IComparer
    {
		/// <summary>
		/// CompareInfo instance used for comparing strings.
		/// </summary>
		private CompareInfo CurrentCompareInfo;

		/// <summary>
		/// Comparer initialization. The CompareInfo instance from the current culture is used for comparing strings.
		/// </summary>
		public CResHolderSelectItemResourceNameComparer()
		{
			// The culture is captured once here, so a comparer created before the thread culture
			// changes keeps sorting by the old culture's rules.
			CurrentCompareInfo = Thread.CurrentThread.CurrentCulture.CompareInfo;
		}

		/// <summary>
		/// Compare two CResHolderSelectItem objects. 
		/// </summary>
		/// <param name="A">The first object</param>
		/// <param name="B">The second object</param>
		/// <exception cref="Exception" />
		public int Compare(object A, object B)
		{
			try
			{
				int Result;

				if (A != null && B != null)
				{
					// Sorts by resource name first and falls back to the culture name, so two
					// entries with the same name for different languages get a stable, defined
					// order.
					Result = CurrentCompareInfo.Compare(((CResHolderSelectItem)A).ResourceName, ((CResHolderSelectItem)B).ResourceName);

					if (Result == 0)
					{
						Result = CurrentCompareInfo.Compare(((CResHolderSelectItem)A).CultureInfoName, ((CResHolderSelectItem)B).CultureInfoName);
					}
				}
				else if (A == null && B == null)
				{
					Result = 0;
				}
				else if (A == null)
				{
					// A null item sorts before any non-null item, and two nulls count as equal.
					Result = -1;
				}
				else
				{
					Result = 1;
				}

				return(Result);
			}
			catch
			{
				throw;
			}
		}
    }

	/// <summary>
	/// Comparer class used for sorting (using IComparer interface).
	/// </summary>
	public class CResHolderSelectItemCultureInfoNameComparer: IComparer
	{
		/// <summary>
		/// CompareInfo instance used for comparing strings.
		/// </summary>
		private CompareInfo CurrentCompareInfo;

		/// <summary>
		/// Comparer initialization. The CompareInfo instance from the current culture is used for comparing strings.
		/// </summary>
		public CResHolderSelectItemCultureInfoNameComparer()
		{
			CurrentCompareInfo = Thread.CurrentThread.CurrentCulture.CompareInfo;
		}

		/// <summary>
		/// Compare two CResHolderSelectItem objects. 
		/// </summary>
		/// <param name="A">The first object</param>
		/// <param name="B">The second object</param>
		/// <exception cref="Exception" />
		public int Compare(object A, object B)
		{
			try
			{
				int Result;

				if (A != null && B != null)
				{
					// Same scheme as the name comparer with the keys swapped: culture name first,
					// resource name only to break ties.
					Result = CurrentCompareInfo.Compare(((CResHolderSelectItem)A).CultureInfoName, ((CResHolderSelectItem)B).CultureInfoName);

					if (Result == 0)
					{
						Result = CurrentCompareInfo.Compare(((CResHolderSelectItem)A).ResourceName, ((CResHolderSelectItem)B).ResourceName);
					}
				}
				else if (A == null && B == null)
				{
					Result = 0;
				}
				else if (A == null)
				{
					Result = -1;
				}
				else
				{
					Result = 1;
				}

				return(Result);
			}
			catch
			{
				throw;
			}
		}
	}
}
