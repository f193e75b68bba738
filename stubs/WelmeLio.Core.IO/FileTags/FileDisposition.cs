// Stand-in for the maker's WelmeLio.Core.IO library: the kind of a file, which decides which tags it can have.
namespace WelmeLio.Core.IO.FileTags
{
	public enum FileDisposition
	{
		Unknown,
		Any_Type,
		Music,
		Images
	}
}
