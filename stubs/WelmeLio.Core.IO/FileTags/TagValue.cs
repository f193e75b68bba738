// Stand-in for the maker's WelmeLio.Core.IO library: the value one file has for one tag.
namespace WelmeLio.Core.IO.FileTags
{
	public class TagValue
	{
		private readonly TagID _tidID;

		public TagValue(TagID tidID)
		{
			_tidID = tidID;
		}

		public TagID ID
		{
			get { return _tidID; }
		}

		/// <summary>
		/// Null when the file has no value for the tag.
		/// </summary>
		public object Value { get; set; }
	}
}
