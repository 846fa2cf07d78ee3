namespace Zenvifen.Res.Gui
{
	/// <summary>
	/// One search match: a resource, the culture it was found in and the resource's category.
	/// </summary>
	public class CResHolderSelectItem
	{
		public string ResourceName;
		public string CultureInfoName;
		public string Category;

		public CResHolderSelectItem(string ResourceName, string CultureInfoName, string Category)
		{
			this.ResourceName = ResourceName;
			this.CultureInfoName = CultureInfoName;
			this.Category = Category;
		}
	}
}
