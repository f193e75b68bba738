// Stand-in for the maker's WelmeLio.Windows.API library: a long-path file or folder entry; hands on to System.IO.
using System;

namespace WelmeLio.Windows.API.LongPath
{
	public class FileInfo
	{
		private readonly string _strFileName;
		private readonly bool _bDirectory;
		private readonly bool _bExists;
		private readonly long _lnSize;
		private readonly DateTime _dtCreated;
		private readonly DateTime _dtAccessed;
		private readonly DateTime _dtWritten;

		internal FileInfo(System.IO.FileSystemInfo fsiSource)
		{
			_strFileName = fsiSource.FullName;
			_bDirectory = fsiSource is System.IO.DirectoryInfo;
			_bExists = fsiSource.Exists;
			if (_bExists)
			{
				_lnSize = _bDirectory ? 0 : ((System.IO.FileInfo)fsiSource).Length;
				_dtCreated = fsiSource.CreationTime;
				_dtAccessed = fsiSource.LastAccessTime;
				_dtWritten = fsiSource.LastWriteTime;
			}
		}

		/// <summary>
		/// The full path of the entry.
		/// </summary>
		public string FileName
		{
			get { return _strFileName; }
		}

		public bool Exists
		{
			get { return _bExists; }
		}

		public long Size
		{
			get { return _lnSize; }
		}

		public DateTime CreationTime
		{
			get { return _dtCreated; }
		}

		public DateTime LastAccessTime
		{
			get { return _dtAccessed; }
		}

		public DateTime LastWriteTime
		{
			get { return _dtWritten; }
		}

		public bool IsDirectory()
		{
			return _bDirectory;
		}
	}
}
