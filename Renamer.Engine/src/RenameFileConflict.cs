/*
 * Groups RenameFile entries by the target path they ask for. A path held by two or more entries is
 * a conflict. TotalConflicts counts such paths and changes only when a group grows from 1 to 2
 * entries or shrinks from 2 to 1, and LastTotalChange records when that happened. The order of
 * each group is the position that IndexOf reports, which RenameFile uses for version suffixes. A
 * null or empty path is ignored or gives an empty result in every method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace WelmeLio.Renamer.Engine
{
    public class RenameFileConflict
    {
        /// <summary>
        /// Ordinal keys: paths that differ only in case are separate groups.
        /// </summary>
        private readonly Dictionary<string, List<RenameFile>> _dictConflict = new Dictionary<string, List<RenameFile>>(StringComparer.Ordinal);

        /// <summary>
        /// Number of paths that currently hold at least two entries.
        /// </summary>
        private int _intTotalConflicts;

        private DateTime _dtLastTotalChange = DateTime.Now;

        #region Properties

        public int TotalConflicts
        {
            get
            {
                return _intTotalConflicts;
            }
        }

        public DateTime LastTotalChange
        {
            get
            {
                return _dtLastTotalChange;
            }
        }

        #endregion

        #region API

        /// <summary>
        /// Returns whether the path now holds more than one entry. Example: the first entry gives
        /// count 1 and false; the second gives count 2, adds 1 to the total and returns true; a
        /// third returns true and leaves the total as it is.
        /// </summary>
        public bool AddFile(string strFileName, RenameFile renameFile)
        {
            if (String.IsNullOrEmpty(strFileName))
            {
                return false;
            }

            List<RenameFile> lstFiles;
            if (!_dictConflict.TryGetValue(strFileName, out lstFiles))
            {
                lstFiles = new List<RenameFile>();
                _dictConflict.Add(strFileName, lstFiles);
            }

            lstFiles.Add(renameFile);

            if (lstFiles.Count == 2)
            {
                _intTotalConflicts++;
                _dtLastTotalChange = DateTime.Now;
            }
            return (lstFiles.Count > 1);
        }

        /// <summary>
        /// Removes the first matching entry. Dropping to one entry lowers the total, and an empty
        /// group is removed from the table.
        /// </summary>
        public void RemoveFile(string strFileName, RenameFile renameFile)
        {
            if (String.IsNullOrEmpty(strFileName))
            {
                return;
            }

            List<RenameFile> lstFiles;
            if (!_dictConflict.TryGetValue(strFileName, out lstFiles))
            {
                return;
            }

            lstFiles.Remove(renameFile);

            if (lstFiles.Count == 1)
            {
                _intTotalConflicts--;
                _dtLastTotalChange = DateTime.Now;
            }

            if (lstFiles.Count < 1)
            {
                _dictConflict.Remove(strFileName);
            }
        }

        /// <summary>
        /// Marks every entry that shares the path for state recomputation, skipping null entries.
        /// </summary>
        public void UpdateConflictFileStates(string strFileName)
        {
            if (String.IsNullOrEmpty(strFileName))
            {
                return;
            }

            List<RenameFile> lstFiles;
            if (_dictConflict.TryGetValue(strFileName, out lstFiles))
            {
                foreach (RenameFile rfFile in lstFiles.Where(file => file != null))
                {
                    rfFile._UpdateNewNameState();
                }
            }
        }

        /// <summary>
        /// Returns 0 for a null, empty or unknown path.
        /// </summary>
        public int CountFile(string strFileName)
        {
            if (String.IsNullOrEmpty(strFileName))
            {
                return 0;
            }

            int intCount = 0;
            List<RenameFile> lstFiles;
            if (_dictConflict.TryGetValue(strFileName, out lstFiles))
            {
                intCount = lstFiles.Count;
            }
            return intCount;
        }

        /// <summary>
        /// Both out values are always set. Returns true only when two or more entries share the
        /// path. Example: three entries with one marked give fileCount 3, markedCount 1 and true.
        /// </summary>
        public bool CountMarked(string strFileName, out int fileCount, out int markedCount)
        {
            fileCount = 0;
            markedCount = 0;
            if (String.IsNullOrEmpty(strFileName))
            {
                return false;
            }

            List<RenameFile> lstFiles;
            if (_dictConflict.TryGetValue(strFileName, out lstFiles))
            {
                fileCount = lstFiles.Count;
                markedCount = lstFiles.Where(file => (file != null && (file.Marked))).Count();
                return (fileCount > 1);
            }
            return false;
        }

        /// <summary>
        /// Position of the entry within its path group, or -1; RenameFile adds 1 to form the
        /// version number.
        /// </summary>
        public int IndexOf(string strFileName, RenameFile renameFile)
        {
            if (String.IsNullOrEmpty(strFileName))
            {
                return -1;
            }

            List<RenameFile> lstFiles;
            if (_dictConflict.TryGetValue(strFileName, out lstFiles))
            {
                return lstFiles.IndexOf(renameFile);
            }
            return -1;
        }

        /// <summary>
        /// Entries keep their cached states, because no state updates are sent.
        /// </summary>
        public void Clear()
        {
            // Leaves LastTotalChange as it is.
            _dictConflict.Clear();
            _intTotalConflicts = 0;
        }

        /// <summary>
        /// Writes one line per path, with the path, a tab and its entry count. Paths with a single
        /// entry are included.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();

            foreach (KeyValuePair<string, List<RenameFile>> kvpPair in _dictConflict)
            {
                builder.Append(kvpPair.Key);
                builder.Append("\t");
                builder.Append(kvpPair.Value.Count);
                builder.AppendLine();
            }

            return builder.ToString();
        }

        #endregion
    }
}
