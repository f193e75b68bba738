/*
 * Keeps the scanned files of one Session and the scan settings (root directory, entity filter,
 * subdirectory depth). Changing any of these settings asks the session to start a physical
 * refresh. Files are held twice, in a list for index access and in a dictionary keyed by ID, and
 * _Add, RefreshBlock and _Clear keep both in step under one instance lock. IDs come from a counter
 * shared by every collection in the process. RefreshBlock re-checks a batch of files and reports
 * each one to the session as updated or deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelmeLio.Renamer.Engine
{
    public class PhysicalFileCollection
    {
        /// <summary>
        /// Static, so the counter is shared by every instance; IDs handed out by _Add start at 1
        /// and go up by one per file across all collections.
        /// </summary>
        private static ulong
            s_ulNextFileID = 1;
        /// <summary>
        /// A lock used only for the shared ID counter, so collections that each hold their own
        /// _objLock can still take IDs one at a time.
        /// </summary>
        private static readonly object
            s_objNextFileIDLock = new object();

        private readonly Session
            _sessionParent;

        /// <summary>
        /// Guards _lstFiles and _dictFiles; the root directory, filter and depth properties do not
        /// take it.
        /// </summary>
        private readonly object
            _objLock = new object();

        /// <summary>
        /// Keeps insertion order for the indexer.
        /// </summary>
        private readonly List<PhysicalFile>
            _lstFiles = new List<PhysicalFile>();

        /// <summary>
        /// Maps each file's ID to the same object held in _lstFiles, for FindID.
        /// </summary>
        private readonly Dictionary<ulong, PhysicalFile>
            _dictFiles = new Dictionary<ulong, PhysicalFile>();

        private string
            _strRootDir = string.Empty;

        private FileSystemFilter
            _fsfEntityFilter;

        /// <summary>
        /// Starts at -1; the setter never stores anything below -1.
        /// </summary>
        private int
            _intTargetDeapth = -1;

        #region Constructor

        internal PhysicalFileCollection(Session rsParent)
        {
            _sessionParent = rsParent;
        }

        #endregion

        #region Properties

        public int Count
        {
            get
            {
                lock (_objLock)
                {
                    return _lstFiles.Count;
                }
            }
        }

        public Session Session
        {
            get
            {
                return _sessionParent;
            }
        }

        public string RootDirectory
        {
            get
            {
                return _strRootDir;
            }
            set
            {
                // object.Equals also copes with null on either side, and assigning the current
                // value starts no refresh.
                if (!object.Equals(_strRootDir, value))
                {
                    _strRootDir = value;
                    _sessionParent.PhysicalRefreshStart();
                }
            }
        }

        public FileSystemFilter EntityFilter
        {
            get
            {
                return _fsfEntityFilter;
            }
            set
            {
                if (!object.Equals(_fsfEntityFilter, value))
                {
                    _fsfEntityFilter = value;
                    _sessionParent.PhysicalRefreshStart();
                }
            }
        }

        public int SubDirectoryDeapth
        {
            get
            {
                return _intTargetDeapth;
            }
            set
            {
                // Clamps before comparing: for example, setting -5 while the depth is already -1
                // stores -1 and starts no refresh.
                value = Math.Max(-1, value);
                if (!object.Equals(_intTargetDeapth, value))
                {
                    _intTargetDeapth = value;
                    _sessionParent.PhysicalRefreshStart();
                }
            }
        }

        /// <summary>
        /// The lock covers only this read, so positions can shift afterwards when RefreshBlock
        /// removes files.
        /// </summary>
        internal PhysicalFile this[int intIndex]
        {
            get
            {
                lock (_objLock)
                {
                    return _lstFiles[intIndex];
                }
            }
        }
        #endregion

        #region API

        /// <summary>
        /// Returns null when no file has this ID.
        /// </summary>
        internal PhysicalFile FindID(ulong ulID)
        {
            lock (_objLock)
            {
                PhysicalFile pfFound = null;
                _dictFiles.TryGetValue(ulID, out pfFound);
                return pfFound;
            }
        }

        /// <summary>
        /// The whole batch runs under one lock. Files whose Owner is not this collection, such as
        /// files detached by _Clear, are skipped. Each remaining file is refreshed and then
        /// checked: if it still exists the session is told it was updated; if not, the session is
        /// told it was deleted and the file is dropped from both the list and the dictionary.
        /// </summary>
        internal void RefreshBlock(IEnumerable<PhysicalFile> pfcFiles)
        {
            lock (_objLock)
            {
                foreach (PhysicalFile pfFile in pfcFiles)
                {
                    if (pfFile.Owner == this)
                    {
                        pfFile.Refresh();
                        if (pfFile.Exists())
                        {
                            _sessionParent._BGTPhysical_UpdateFile(pfFile);
                        }
                        else
                        {
                            _sessionParent._BGTPhysical_DeleteFile(pfFile);
                            _lstFiles.Remove(pfFile);
                            _dictFiles.Remove(pfFile.ID);
                        }
                    }
                }
            }
        }

        #endregion

        #region Internal

        /// <summary>
        /// Detaches every file before emptying the stores. With Owner set to null, a later
        /// RefreshBlock that is given these files ignores them.
        /// </summary>
        internal void _Clear()
        {
            lock (_objLock)
            {
                for (int iPos = 0; iPos < _lstFiles.Count; iPos++)
                {
                    PhysicalFile pfFile = _lstFiles[iPos];
                    pfFile.Owner = null;
                    pfFile.RenameFile = null;
                }
                _lstFiles.Clear();
                _dictFiles.Clear();
            }
        }

        /// <summary>
        /// Takes the instance lock first and the ID lock inside it. Each call gives the file a
        /// fresh ID, so the dictionary key is new every time.
        /// </summary>
        internal void _Add(PhysicalFile pfItem)
        {
            lock (_objLock)
            {
                pfItem.Owner = this;
                lock (s_objNextFileIDLock)
                    pfItem.ID = s_ulNextFileID++;
                // Clears the back-link to a RenameFile; a RenameFile built for this file sets it
                // again.
                pfItem.RenameFile = null;
                _lstFiles.Add(pfItem);
                _dictFiles.Add(pfItem.ID, pfItem);
            }
        }

        #endregion

        public enum FileSystemFilter
        {
            Files,
            Directories,
        }
    }
}
