namespace Zenvifen.Res.Gui
{
	/// <summary>
	/// An entry of the search range drop-down: its text and the range it stands for.
	/// </summary>
	public class CSearchRangeItem
	{
		public string DropDownText;
		public CResHolder.SELECT_TYPE SearchRange;

		public CSearchRangeItem(string DropDownText, CResHolder.SELECT_TYPE SearchRange)
		{
			this.DropDownText = DropDownText;
			this.SearchRange = SearchRange;
		}

		/// <summary>
		/// The drop-down shows, and FindStringExact matches, this text.
		/// </summary>
		public override string ToString()
		{
			return DropDownText;
		}
	}
}
