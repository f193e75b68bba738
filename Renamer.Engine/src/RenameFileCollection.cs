/*
 * Holds a session's RenameFile entries in a list for order and in a dictionary keyed by the
 * physical file ID. The session fills it through _Add, _Update and _Remove. The change, mark and
 * rename counts are cached, -1 means stale, and reading any one of them recomputes all three in a
 * single pass. Positions are renumbered lazily: _Remove records the lowest affected position, and
 * RenameFile.Index calls _IndexesCheck before reading its own index. No method here takes a lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelmeLio.Renamer.Engine
{
    public class RenameFileCollection
    {
        private readonly Session _sessionOwner;

        private readonly List<RenameFile> _lstFiles = new List<RenameFile>();

        private readonly Dictionary<ulong, RenameFile> _dictFiles = new Dictionary<ulong, RenameFile>();

        /// <summary>
        /// Int32.MaxValue means every stored index is current; any other value is the lowest
        /// position whose entries may hold a stale index.
        /// </summary>
        private int _intIndexUpdate = Int32.MaxValue;

        /// <summary>
        /// -1 means stale; the same holds for the two counts below.
        /// </summary>
        private int _intChangeCount = -1;

        private int _intMarkCount = -1;

        /// <summary>
        /// Files that are both marked and will change.
        /// </summary>
        private int _intRenameCount = -1;

        #region Constructor

        internal RenameFileCollection(Session rsOwner)
        {
            _sessionOwner = rsOwner;
        }

        #endregion

        #region Proeprties

        public Session Session
        {
            get
            {
                return _sessionOwner;
            }
        }

        public int Count
        {
            get
            {
                return _lstFiles.Count;
            }
        }

        public int ChangeCount
        {
            get
            {
                if (_intChangeCount < 0)
                {
                    _UpdateCounts();
                }
                return _intChangeCount;
            }
        }

        public int MarkCount
        {
            get
            {
                if (_intMarkCount < 0)
                {
                    _UpdateCounts();
                }
                return _intMarkCount;
            }
        }

        public int RenameCount
        {
            get
            {
                if (_intRenameCount < 0)
                {
                    _UpdateCounts();
                }
                return _intRenameCount;
            }
        }

        internal string _RootDirectory
        {
            get
            {
                return _sessionOwner.PhysicalFiles.RootDirectory;
            }
        }
        #endregion

        #region API

        public RenameFile this[int intIndex]
        {
            get
            {
                return _lstFiles[intIndex];
            }
        }

        public RenameFile FindID(ulong ulID)
        {
            RenameFile rfFound = null;
            _dictFiles.TryGetValue(ulID, out rfFound);
            return rfFound;
        }

        /// <summary>
        /// The loop runs between RenameFilesHold and RenameFilesRelease, so each per-file change
        /// notification raised by the Marked setter happens while the hold is in place.
        /// </summary>
        public void MarkFiles(Func<RenameFile, bool> funcMark)
        {
            int intWalk = 0;
            _sessionOwner.RenameFilesHold();
            for (; intWalk < Count; intWalk++)
            {
                RenameFile rfFile = this[intWalk];
                rfFile.Marked = funcMark(rfFile);
            }
            _sessionOwner.RenameFilesRelease();
        }

        /// <summary>
        /// No file stays marked, so none can be both marked and changing, and the rename count is
        /// set to 0 directly. Files that were unmarked have already reset the mark count through
        /// their setters.
        /// </summary>
        public void ClearMarked()
        {
            int intWalk = 0;
            _sessionOwner.RenameFilesHold();
            for (; intWalk < Count; intWalk++)
            {
                RenameFile rfFile = this[intWalk];
                rfFile.Marked = false;
            }
            _intRenameCount = 0;
            _sessionOwner.RenameFilesRelease();
        }

        #endregion

        #region Internal

        /// <summary>
        /// Returns a copy, so callers can walk it while the collection changes.
        /// </summary>
        internal RenameFile[] _GetFileArray()
        {
            return _lstFiles.ToArray();
        }

        /// <summary>
        /// With no entries, the change and rename counts are known to be 0. The RenameFile objects
        /// themselves are left untouched.
        /// </summary>
        internal void _Clear()
        {
            _lstFiles.Clear();
            _dictFiles.Clear();
            _intIndexUpdate = Int32.MaxValue;
            _intChangeCount = 0;
            _intRenameCount = 0;
            // Files added after this are marked, so the mark count is worked out again.
            _intMarkCount = -1;
        }

        /// <summary>
        /// The new entry takes the current Count as its index, so it is correct at once.
        /// Dictionary.Add throws if the ID is already present.
        /// </summary>
        internal RenameFile _Add(PhysicalFile pfNew)
        {
            RenameFile rfNew = null;
            rfNew = new RenameFile(this, _lstFiles.Count, pfNew);
            _lstFiles.Add(rfNew);
            _dictFiles.Add(pfNew.ID, rfNew);
            return rfNew;
        }

        /// <summary>
        /// Looks the entry up only; returns null if the file has no entry.
        /// </summary>
        internal RenameFile _Update(PhysicalFile pfUpdate)
        {
            return FindID(pfUpdate.ID);
        }

        /// <summary>
        /// Records the removed entry's old position before removing it, so later entries get
        /// renumbered on the next index read. For example, removing position 2 of 5 leaves the old
        /// entries 3 and 4 at positions 2 and 3, to be renumbered. Returns null for an unknown
        /// file.
        /// </summary>
        internal RenameFile _Remove(PhysicalFile pfUpdate)
        {
            RenameFile rfRemove = FindID(pfUpdate.ID);
            if (rfRemove != null)
            {
                _Indexes_MarkUpdate(rfRemove._Index);
                _lstFiles.Remove(rfRemove);
                _dictFiles.Remove(pfUpdate.ID);
            }
            return rfRemove;
        }

        internal void _UpdateNewNameStates()
        {
            for (int iPos = 0; iPos < _lstFiles.Count; iPos++)
            {
                _lstFiles[iPos]._UpdateNewNameState();
            }
        }

        /// <summary>
        /// The rename count depends on the change state as well, so it is invalidated here too.
        /// </summary>
        internal void _ResetChangeCount()
        {
            _intChangeCount = -1;
            _intRenameCount = -1;
        }

        /// <summary>
        /// The rename count depends on marking as well, so it is invalidated here too.
        /// </summary>
        internal void _ResetMarkCount()
        {
            _intMarkCount = -1;
            _intRenameCount = -1;
        }

        #endregion

        #region Private

        /// <summary>
        /// WillChange can recompute NewNameState for entries whose state is dirty.
        /// </summary>
        private void _UpdateCounts()
        {
            _intChangeCount = 0;
            _intMarkCount = 0;
            _intRenameCount = 0;
            foreach (RenameFile rfFile in _lstFiles)
            {
                bool bWillChange = rfFile.WillChange();
                bool bMarked = rfFile.Marked;
                if (bWillChange)
                {
                    _intChangeCount++;
                }
                if (bMarked)
                {
                    _intMarkCount++;
                }
                if (bWillChange && bMarked)
                {
                    _intRenameCount++;
                }
            }
        }

        /// <summary>
        /// Rewrites the stored index from the recorded position to the end: a marker of 2 in a list
        /// of 4 rewrites positions 2 and 3. It then sets the marker back to "all current".
        /// </summary>
        internal void _IndexesCheck()
        {
            if (_intIndexUpdate == Int32.MaxValue)
            {
                return;
            }
            for (int iPos = _intIndexUpdate; iPos < _lstFiles.Count; iPos++)
            {
                _lstFiles[iPos]._Index = iPos;
            }
            _intIndexUpdate = Int32.MaxValue;
        }

        /// <summary>
        /// Math.Min keeps the lowest position across several removals.
        /// </summary>
        private void _Indexes_MarkUpdate(int intIndex)
        {
            _intIndexUpdate = Math.Min(_intIndexUpdate, intIndex);
        }

        #endregion
    }
}
