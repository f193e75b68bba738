// Stand-in for the maker's WelmeLio.Windows.API library: long-path file information and moves; hands on to System.IO.
namespace WelmeLio.Windows.API.LongPath
{
	public static class Common
	{
		/// <summary>
		/// The entry at strPath, folder or file; Exists is false when there is neither.
		/// </summary>
		public static FileInfo GetFileInfo(string strPath)
		{
			if (System.IO.Directory.Exists(strPath))
				return new FileInfo(new System.IO.DirectoryInfo(strPath));
			return new FileInfo(new System.IO.FileInfo(strPath));
		}

		/// <summary>
		/// Moves (renames) a file or a folder.
		/// </summary>
		public static void Move(string strFrom, string strTo)
		{
			if (System.IO.Directory.Exists(strFrom))
				System.IO.Directory.Move(strFrom, strTo);
			else
				System.IO.File.Move(strFrom, strTo);
		}
	}
}
