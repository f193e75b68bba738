// Stand-in for the maker's WelmeLio.Core.IO library: a tag with its readable description.
namespace WelmeLio.Core.IO.FileTags
{
	public class TagDescriptor
	{
		private readonly TagID _tidID;
		private readonly string _strDescription;

		public TagDescriptor(TagID tidID, string strDescription)
		{
			_tidID = tidID;
			_strDescription = strDescription;
		}

		public TagID ID
		{
			get { return _tidID; }
		}

		public FileDisposition Category
		{
			get { return _tidID.Category; }
		}

		public string Description
		{
			get { return _strDescription; }
		}

		public override string ToString()
		{
			return _strDescription;
		}
	}
}
