// Stand-in for the maker's WelmeLio.Windows.API library: long-path folder listing; hands on to System.IO.
using System.Collections.Generic;

namespace WelmeLio.Windows.API.LongPath
{
	public static class Directory
	{
		/// <summary>
		/// Files and folders directly inside strPath, each with its full path.
		/// </summary>
		public static IEnumerable<FileInfo> EnumerateFileSystemEntries(string strPath)
		{
			foreach (System.IO.FileSystemInfo fsiEntry in new System.IO.DirectoryInfo(strPath).EnumerateFileSystemInfos())
				yield return new FileInfo(fsiEntry);
		}
	}
}
