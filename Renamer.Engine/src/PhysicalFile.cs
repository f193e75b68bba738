/*
 * Keeps a snapshot of one file or directory found under a root directory: its name, its path
 * relative to that root, its depth, size and timestamps, plus tag values and a link to a
 * RenameFile. There are two constructors, one taking a System.IO entry and one taking a LongPath
 * entry, and each has its own update routine (_UpdateS or _UpdateL) that splits the full path into
 * root, local directory and name. Refresh and MoveTo choose between the two routines using the
 * owning collection's Session.LongFileNames. Owner must therefore be set before either is called.
 * A missing entry is recorded with DateTime.MinValue timestamps, which is what Exists tests.
 */
using System;
using System.IO;

using WelmeLio.Core.IO.FileTags;
using LongPath = WelmeLio.Windows.API.LongPath;

namespace WelmeLio.Renamer.Engine {
	public class PhysicalFile {
		private readonly object m_objLock = new object();
		private PhysicalFileCollection m_pfcOwner;
		private ulong m_ulID;
		/// <summary>
		/// Fixed at construction. The S routines use it to decide whether to build a FileInfo or a
		/// DirectoryInfo on refresh and move.
		/// </summary>
		private readonly bool m_bFile;
		private string m_strName;
		/// <summary>
		/// The directory part between the root and the name, including its trailing separator, so
		/// LocalFilePath can concatenate without adding one. It is empty for entries sitting
		/// directly in the root.
		/// </summary>
		private string m_strLocalDirectoryName;
		private readonly int m_intDepth;
		private long? m_lnSize;
		private DateTime m_dtCreated;
		private DateTime m_dtLastAccessed;
		private DateTime m_dtLastModified;
		private FileDisposition _fdCategory = FileDisposition.Unknown;
		private TagValueCollection _tvcTagValues;
		private RenameFile _rnAscociated;

		internal PhysicalFile(string strRootPath, int intDepth, FileSystemInfo fsiSource) {
			m_intDepth = intDepth;
			m_bFile = fsiSource is FileInfo;
			_UpdateS(strRootPath, fsiSource);
		}

		internal PhysicalFile(string strRootPath, int intDepth, LongPath.FileInfo fsiSource) {
			m_intDepth = intDepth;
			m_bFile = !fsiSource.IsDirectory();
			_UpdateL(strRootPath, fsiSource);
		}

		public ulong ID {
			get { return m_ulID; }
			internal set { m_ulID = value; }
		}

		public string FileName {
			get { return m_strName; }
		}

		public string DirectoryName {
			// Returns an empty string until the file has been attached to a collection through
			// Owner.
			get { return m_pfcOwner == null ? string.Empty : m_pfcOwner.RootDirectory + m_strLocalDirectoryName; }
		}

		public string LocalPath {
			get { return m_strLocalDirectoryName; }
		}

		public string LocalFilePath {
			get { return m_strLocalDirectoryName + m_strName; }
		}

		public int Depth {
			get { return m_intDepth; }
		}

		public long? Size {
			get { return m_lnSize; }
		}

		public DateTime Created {
			get { return m_dtCreated; }
		}

		public DateTime LastAccessed {
			get { return m_dtLastAccessed; }
		}

		public DateTime LastModified {
			get { return m_dtLastModified; }
		}

		public FileDisposition FileCategory { 
			get { return _fdCategory; }
			internal set { _fdCategory = value; }
		}

		public TagValueCollection TagValues {
			get {
				lock(m_objLock)
					return _tvcTagValues;
			}
			// Replacing the value sets the old collection's Descriptors to null. A null or empty
			// collection is stored as null, so readers see null and never an empty set.
			internal set {
				lock(m_objLock) {
					if(!Equals(_tvcTagValues, value)) {
						if(_tvcTagValues != null) {
							_tvcTagValues.Descriptors = null;
							_tvcTagValues = null;
						}
						if(value != null && value.Count > 0)
							_tvcTagValues = value;
					}
				}
			}
		}

		public string GetFullPath() {
			return _FullPath;
		}

		public bool IsFile() {
			return m_bFile;
		}

		/// <summary>
		/// This depends on the update routines writing DateTime.MinValue when the entry is not
		/// found.
		/// </summary>
		public bool Exists() {
			return m_dtCreated > DateTime.MinValue;
		}

		public void Refresh() {
			// This dereferences Owner.Session, so it throws if the file has no owner.
			if(m_pfcOwner.Session.LongFileNames)
				_RefreshL();
			else
				_RefreshS();
		}

		public void MoveTo(string strDestPath) {
			if(m_pfcOwner.Session.LongFileNames)
				_MoveToL(strDestPath);
			else
				_MoveToS(strDestPath);
		}

		/// <summary>
		/// Built under the same lock as the setter. Callers get a new collection, or null when no
		/// tags are stored.
		/// </summary>
		internal TagValueCollection GetTags() {
			lock(m_objLock)
				return _tvcTagValues == null ? null : new TagValueCollection(_tvcTagValues);
		}

		private string _RootPath => m_pfcOwner == null ? string.Empty : m_pfcOwner.RootDirectory;

		private string _FullPath => m_pfcOwner == null ? string.Empty : m_pfcOwner.RootDirectory + m_strLocalDirectoryName + m_strName;

		internal PhysicalFileCollection Owner {
			get { return m_pfcOwner; }
			set { m_pfcOwner = value; }
		}

		internal RenameFile RenameFile {
			get { return _rnAscociated; }
			set { _rnAscociated = value; }
		}

		private void _RefreshS() {
			if(m_bFile)
				_UpdateS(_RootPath, new FileInfo(_FullPath));
			else
				_UpdateS(_RootPath, new DirectoryInfo(_FullPath));
		}

		/// <summary>
		/// The new name and local directory are measured against the current root, so the
		/// destination is expected to lie under that root.
		/// </summary>
		private void _MoveToS(string strDestPath) {
			if(m_bFile) {
				File.Move(_FullPath, strDestPath);
				_UpdateS(_RootPath, new FileInfo(strDestPath));
			} else {
				Directory.Move(_FullPath, strDestPath);
				_UpdateS(_RootPath, new DirectoryInfo(strDestPath));
			}
		}

		private void _UpdateS(string strRootPath, FileSystemInfo fsiSource) {
			string strFullPath = fsiSource.FullName;

			m_strName = fsiSource.Name;
			// Strips the root from the front and the name from the end. For example, root "C:\M\"
			// plus full path "C:\M\Sub\a.txt" leaves "Sub\". If strRootPath is not a prefix of the
			// full path, the offsets do not line up.
			m_strLocalDirectoryName = strFullPath.Substring(
				strRootPath.Length,
				strFullPath.Length - strRootPath.Length - m_strName.Length
			);

			if(fsiSource.Exists) {
				// Only files carry a size; directories keep null.
				if(fsiSource is FileInfo)
					m_lnSize = ((FileInfo)fsiSource).Length;
				else
					m_lnSize = null;
				m_dtCreated = fsiSource.CreationTime;
				m_dtLastAccessed = fsiSource.LastAccessTime;
				m_dtLastModified = fsiSource.LastWriteTime;
			}else{
				m_lnSize = null;
				m_dtCreated = DateTime.MinValue;
				m_dtLastAccessed = DateTime.MinValue;
				m_dtLastModified = DateTime.MinValue;
			}
		}

		private void _RefreshL() {
			_UpdateL(_RootPath, LongPath.Common.GetFileInfo(_FullPath));
		}

		private void _MoveToL(string strDestPath) {
			LongPath.Common.Move(_FullPath, strDestPath);
			_UpdateL(_RootPath, LongPath.Common.GetFileInfo(strDestPath));
		}

		private void _UpdateL(string strRootPath, LongPath.FileInfo fsiSource) {
			// The LongPath entry exposes only a full path, so the name is cut from it here and the
			// local directory is found the same way as in _UpdateS.
			m_strName = Path.GetFileName(fsiSource.FileName);
			m_strLocalDirectoryName = fsiSource.FileName.Substring(
				strRootPath.Length,
				fsiSource.FileName.Length - strRootPath.Length - m_strName.Length
			);

			if(fsiSource.Exists) {
				m_lnSize = fsiSource.IsDirectory() ? null : (long?)fsiSource.Size;
				m_dtCreated = fsiSource.CreationTime;
				m_dtLastAccessed = fsiSource.LastAccessTime;
				m_dtLastModified = fsiSource.LastWriteTime;
			} else {
				m_lnSize = null;
				m_dtCreated = DateTime.MinValue;
				m_dtLastAccessed = DateTime.MinValue;
				m_dtLastModified = DateTime.MinValue;
			}
		}
	}
}
