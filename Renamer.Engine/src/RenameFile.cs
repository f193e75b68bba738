/*
 * Pairs one physical file with the name it is to be renamed to, and tracks whether it is marked
 * and what state that new name is in. The requested name is registered in the session's conflict
 * table under a target path, so several files that ask for the same path can be found. When
 * conflicts are resolved, NewName adds a "_vN" suffix taken from the file's position in that
 * table. The output name, target path, name length and state are computed lazily and cached, and
 * setters and _UpdateNewNameState clear those caches. The collection calls _FileRenamed or
 * _FileRenameFailed after a rename attempt, and they update the state and reset the collection's
 * cached counts.
 */
using System;
using System.IO;
using System.Text;

namespace WelmeLio.Renamer.Engine
{
    public class RenameFile
    {
        /// <summary>
        /// Can be replaced through _Owner.
        /// </summary>
        private RenameFileCollection _rfcOwner;

        /// <summary>
        /// Can be out of date after removals; Index renumbers the collection before reading it.
        /// </summary>
        private int _intIndex = -1;

        private readonly PhysicalFile _pfActualFile;

        /// <summary>
        /// New entries start marked.
        /// </summary>
        private bool _bMarked = true;

        /// <summary>
        /// When true, the next read of NewNameState recomputes the state.
        /// </summary>
        private bool _bUpdateState = true;

        /// <summary>
        /// Cached target path; null means it is built again from _strRenamedName.
        /// </summary>
        private string _strNewLocalPath;

        /// <summary>
        /// Cached output name, which may carry a version suffix; null means NewName rebuilds it.
        /// </summary>
        private string _strNewName;

        /// <summary>
        /// The name asked for, without any version suffix. It starts equal to the current file
        /// name, so a new entry's state is SameName.
        /// </summary>
        private string _strRenamedName;

        private Status _sttNewNameState;

        /// <summary>
        /// -1 means not yet computed.
        /// </summary>
        private int _intNewNameLength = -1;

        private object _objTag;

        /// <summary>
        /// The NewNameState setter clears this for any state other than Renamed_Error.
        /// </summary>
        private Exception _expLastError;

        #region Constructor

        /// <summary>
        /// Links the physical file back to this entry through pfSource.RenameFile.
        /// </summary>
        internal RenameFile(RenameFileCollection rfcOwner, int intIndex, PhysicalFile pfSource)
        {
            _rfcOwner = rfcOwner;
            _intIndex = intIndex;
            _pfActualFile = pfSource;
            _strRenamedName = _pfActualFile.FileName;
            _strNewLocalPath = null;
            pfSource.RenameFile = this;
        }

        #endregion

        #region Properties

        public ulong ID
        {
            get
            {
                return _pfActualFile.ID;
            }
        }

        /// <summary>
        /// Renumbers pending positions first, so the index matches the entry's place in the
        /// collection.
        /// </summary>
        public int Index
        {
            get
            {
                _rfcOwner._IndexesCheck();
                return _intIndex;
            }
        }

        public PhysicalFile Physical
        {
            get
            {
                return _pfActualFile;
            }
        }

        public string CurrentName
        {
            get
            {
                return _pfActualFile.FileName;
            }
            // Moves the file on disk to DirectoryName followed by the new name, then reapplies the
            // rules to this file through _FileRenamed(true).
            set
            {
                if (!object.Equals(_pfActualFile.FileName, value))
                {
                    string strNewFilePath = _pfActualFile.DirectoryName + value;
                    _pfActualFile.MoveTo(strNewFilePath);
                    _FileRenamed(true);
                }
            }
        }

        /// <summary>
        /// Resolves the output name lazily. In the Changed_Resolve state the name is versioned by
        /// position in the conflict list: for example, a request for "a.txt" at position 1 gives
        /// "a_v2.txt". A file not found in the list keeps the plain name. The result stays cached
        /// until NewName is set or _UpdateNewNameState runs.
        /// </summary>
        public string NewName
        {
            get
            {
                if (_strNewName == null)
                {
                    if (NewNameState == Status.Changed_Resolve)
                    {
                        int intIndex = _rfcOwner.Session.Conflicts.IndexOf(_NewLocalPath, this);
                        if (intIndex != -1)
                        {
                            _strNewName = MakeVersionedName(_strRenamedName, intIndex + 1);
                        }
                        else
                        {
                            _strNewName = _strRenamedName;
                        }
                    }
                    else
                    {
                        _strNewName = _strRenamedName;
                    }
                }
                return _strNewName;
            }
            // Compares with the requested name, not the versioned output. The entry must leave the
            // conflict table under its old path before the name and the path cache change, because
            // _NewLocalPath is rebuilt from _strRenamedName. If the cache were cleared first,
            // RemoveFile would look under the new path and leave the old entry behind.
            set
            {
                if (!object.Equals(_strRenamedName, value))
                {
                    _rfcOwner.Session.Conflicts.RemoveFile(_NewLocalPath, this);
                    _strRenamedName = value;
                    _strNewName = null;
                    _strNewLocalPath = null;
                    _intNewNameLength = -1;
                    _rfcOwner.Session.Conflicts.AddFile(_NewLocalPath, this);
                    _bUpdateState = true;
                }
            }
        }

        public bool Marked
        {
            get
            {
                return _bMarked;
            }
            // Whether a file is marked decides Changed_Single versus Changed_Resolve for every
            // file that shares the target path, so all of them get their states recomputed. The
            // mark and rename counts are then reset and the session is notified.
            set
            {
                if (!object.Equals(_bMarked, value))
                {
                    _bMarked = value;
                    _rfcOwner.Session.Conflicts.UpdateConflictFileStates(_NewLocalPath);
                    _bUpdateState = true;
                    UpdateCount_Rename();
                }
            }
        }

        /// <summary>
        /// Recomputes the state, including the conflict check, only when the dirty flag is set.
        /// </summary>
        public Status NewNameState
        {
            get
            {
                if (_bUpdateState)
                {
                    _sttNewNameState = _GetNewNameState(true);
                    _bUpdateState = false;
                }
                return _sttNewNameState;
            }
            
            // Stores the state without touching the dirty flag. The getter returns the stored
            // value only while _bUpdateState is false.
            internal set
            {
                if (!object.Equals(_sttNewNameState, value))
                {
                    _sttNewNameState = value;
                    if (_sttNewNameState != Status.Renamed_Error)
                    {
                        _expLastError = null;
                    }
                }
            }
        }

        /// <summary>
        /// Length of the full output path: for example, a 10-character DirectoryName and NewName
        /// "a_v2.txt" give 18. Reset by the NewName setter and _UpdateNewNameState.
        /// </summary>
        public int NewNameLength
        {
            get
            {
                if (_intNewNameLength == -1)
                {
                    _intNewNameLength = (_pfActualFile.DirectoryName + NewName).Length;
                }
                return _intNewNameLength;
            }
        }

        public object Tag
        {
            get
            {
                return _objTag;
            }
            set
            {
                _objTag = value;
            }
        }

        public Exception LastError
        {
            get
            {
                return _expLastError;
            }
        }

        /// <summary>
        /// Key used in the conflict table, built from LocalPath and the requested name rather than
        /// the versioned one, so every file asking for the same name in the same place shares one
        /// key.
        /// </summary>
        private string _NewLocalPath
        {
            get
            {
                if (_strNewLocalPath == null)
                {
                    _strNewLocalPath = _pfActualFile.LocalPath + _strRenamedName;
                }
                return _strNewLocalPath;
            }
        }

        #endregion

        #region API

        /// <summary>
        /// True for Changed, Changed_Single and Changed_Resolve, and for Changed_Conflict only when
        /// the session resolves conflicts. SameName, Renamed and Renamed_Error give false. The
        /// collection's counts are built from this.
        /// </summary>
        public bool WillChange()
        {
            return (NewNameState == Status.Changed || NewNameState == Status.Changed_Single || NewNameState == Status.Changed_Resolve ||
                (NewNameState == Status.Changed_Conflict && _Owner.Session.ResolveConflicts));
        }

        #endregion

        #region Internal

        /// <summary>
        /// Raw stored position with no renumbering; used by the collection itself.
        /// </summary>
        internal int _Index
        {
            get { return _intIndex; }
            set { _intIndex = value; }
        }

        /// <summary>
        /// A manual rename (from CurrentName) reapplies the rules to this file and marks its state
        /// dirty. Any other rename sets the state to Renamed and invalidates the collection's
        /// change and rename counts.
        /// </summary>
        internal void _FileRenamed(bool bManual)
        {
            if (bManual)
            {
                _rfcOwner.Session.ApplyRuleDirectSingle(this);
                _bUpdateState = true;
            }
            else
            {
                NewNameState = Status.Renamed;
                _rfcOwner._ResetChangeCount();
            }
        }

        /// <summary>
        /// Keeps the exception for LastError and invalidates the collection's change and rename
        /// counts.
        /// </summary>
        internal void _FileRenameFailed(Exception expError)
        {
            NewNameState = Status.Renamed_Error;
            _expLastError = expError;
            _rfcOwner._ResetChangeCount();
        }

        /// <summary>
        /// Leaves _strNewLocalPath alone, because the target path depends only on the requested
        /// name.
        /// </summary>
        internal void _UpdateNewNameState()
        {
            _bUpdateState = true;
            _strNewName = null;
            _intNewNameLength = -1;
        }

        /// <summary>
        /// Starts from SameName and becomes Changed when the requested name differs ordinally (a
        /// change in case alone counts). With bConflict set and two or more files on the same path,
        /// the result is Changed_Conflict. If this file is marked and it is the only marked one,
        /// the result is Changed_Single. If it is marked along with others and the session resolves
        /// conflicts, the result is Changed_Resolve. Example: three files on one path, two of them
        /// marked including this one, and resolving off, gives Changed_Conflict.
        /// </summary>
        internal Status _GetNewNameState(bool bConflict)
        {
            Status sttStatus = Status.SameName;
            if (String.CompareOrdinal(_strRenamedName, _pfActualFile.FileName) != 0)
            {
                sttStatus = Status.Changed;
                int intTotal, intMarked;
                if (bConflict && _rfcOwner.Session.Conflicts.CountMarked(_NewLocalPath, out intTotal, out intMarked))
                {
                    sttStatus = Status.Changed_Conflict;
                    if (Marked)
                    {
                        if (intMarked == 1)
                        {
                            sttStatus = Status.Changed_Single;
                        }
                        else if (_Owner.Session.ResolveConflicts)
                        {
                            sttStatus = Status.Changed_Resolve;
                        }
                    }
                }
            }
            return sttStatus;
        }

        internal RenameFileCollection _Owner
        {
            get
            {
                return _rfcOwner;
            }
            set
            {
                _rfcOwner = value;
            }
        }

        #endregion

        #region Private

        private void UpdateCount_Rename()
        {
            _rfcOwner._ResetMarkCount();
            _rfcOwner.Session.OnRenameFilesChanged();
        }

        /// <summary>
        /// Inserts "_v" and the number before the extension: "report.pdf" with 3 gives
        /// "report_v3.pdf", and "notes" gives "notes_v3".
        /// </summary>
        private string MakeVersionedName(string fileName, int versionNumber)
        {
            StringBuilder builderName = new StringBuilder();
            builderName.Append(Path.GetFileNameWithoutExtension(fileName));
            builderName.Append("_v");
            builderName.Append(versionNumber);
            builderName.Append(Path.GetExtension(fileName));
            return builderName.ToString();
        }

        #endregion

        /// <summary>
        /// Count has the value 7, one past Renamed_Error.
        /// </summary>
        public enum Status
        {
            SameName,
            Changed,
            Changed_Single,
            Changed_Resolve,
            Changed_Conflict,
            Renamed,
            Renamed_Error,
            Count
        }
    }
}
