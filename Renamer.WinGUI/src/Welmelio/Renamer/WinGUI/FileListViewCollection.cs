using WelmeLio.Core.Forms.Collections;
using WelmeLio.Renamer.Engine;
using Welmelio.Renamer.Engine.Events;

using DRCFM = WelmeLio.Core.Forms.Drawing;

namespace WelmeLio.Renamer.WinGUI
{
    /// <summary>
    /// Provides a collection of FileListView objects with detection for marked index
    /// shifts.
    /// </summary>
    public class FileListViewCollection : SortedBindingList<FileListView>
    {
        private Engine.Session        m_fsFileSet;            // Instance reference to the file set used with this collection
        private int                   m_intMarkedChangeCount; // Number of marked files whose names are changed by the applied rules
        private bool                  m_bNewNamesUpdating;    // Determines if a new name is actually applied or not to a set of files
        private bool                  m_bHoldMarkChangedEvents; // True holds FileMarkedChanged events
        private DRCFM.IconCache.IconCache m_fiIcons;              // Cache icon pool
        private System.Drawing.Image[] m_aimgState;            // Storage for the state images

        /// <summary>
        /// Stores information about a change in the marked files set.
        /// </summary>
        public class FileMarkedChangedEventArgs : System.EventArgs
        {
            private int               m_intIndex;             // Index change was detected at

            /// <summary>
            /// Basic Constructor.
            /// </summary>
            internal FileMarkedChangedEventArgs()
            {
            }

            /// <summary>
            /// Gets the index the marked change was detected at.
            /// </summary>
            public int Index
            {
                get
                {
                    return m_intIndex;
                }
            }

            /// <summary>
            /// Sets the index of the object to prevent constant reallocation.
            /// </summary>
            internal void Reset(int intIndex)
            {
                m_intIndex = intIndex;
            }
        }

        /// <summary>
        /// Stores the event handler used for this event.
        /// </summary>
        public delegate void FileMarkedChangedEventHandler(object sender, FileMarkedChangedEventArgs e);

        private event FileMarkedChangedEventHandler m_evntFileMarkedChangedEvent;
        private FileMarkedChangedEventArgs         m_fmceFileMarkerArge = new FileMarkedChangedEventArgs();

        /// <summary>
        /// Default Constructor.
        /// </summary>
        public FileListViewCollection()
            : base()
        {
            // One icon pool is shared by all rows, so rows call _GetFileIcon and _GetFolderIcon
            // rather than loading icons themselves.
            m_fiIcons = new DRCFM.IconCache.IconCache(false);
            // One image per RenameFile.Status value, indexed by its numeric value, so the array is
            // sized by Status.Count and the entries follow the enum order.
            m_aimgState = new System.Drawing.Image[(int)RenameFile.Status.Count];

            m_aimgState[(int)RenameFile.Status.SameName] = Welmelio.Renamer.WinGUI.Properties.Resources.ArrangeSideBySideHS;
            m_aimgState[(int)RenameFile.Status.Changed] = Welmelio.Renamer.WinGUI.Properties.Resources.FormRunHS;
            m_aimgState[(int)RenameFile.Status.Changed_Single] = Welmelio.Renamer.WinGUI.Properties.Resources.FormRunHS;
            m_aimgState[(int)RenameFile.Status.Changed_Resolve] = Welmelio.Renamer.WinGUI.Properties.Resources.FormRunHS;
            m_aimgState[(int)RenameFile.Status.Changed_Conflict] = Welmelio.Renamer.WinGUI.Properties.Resources.ConflictHS;
            m_aimgState[(int)RenameFile.Status.Renamed] = Welmelio.Renamer.WinGUI.Properties.Resources.TaskHS;
            m_aimgState[(int)RenameFile.Status.Renamed_Error] = Welmelio.Renamer.WinGUI.Properties.Resources.DeleteHS;
        }

        /// <summary>
        /// Gets/Sets the instance to the file set being workign with.
        /// </summary>
        public Engine.Session Files
        {
            get
            {
                return m_fsFileSet;
            }
            set
            {
                // The handlers are moved only when the session really changes, so setting the same
                // session twice never subscribes twice.
                if (!object.Equals(m_fsFileSet, value))
                {
                    // Unlink from your event handlers
                    if (m_fsFileSet!=null)
                    {
                        // Handlers are removed from the old session first so its later events
                        // cannot change a list that now belongs to another session.
                        m_fsFileSet.FileRefreshBegin   -= RenameFiles_BeforeRefresh;
                        m_fsFileSet.RefreshFile        -= RenameFiles_RefreshFile;
                        m_fsFileSet.FileRefreshEnd     -= RenameFiles_AfterRefresh;
                        m_fsFileSet.RulesApplyNamesBegin -= RenameFiles_ApplyRulesBegin;
                        m_fsFileSet.RulesApplyNames    -= RenameFiles_ApplyRulesFile;
                        m_fsFileSet.RulesApplyNamesEnd -= RenameFiles_ApplyRulesEnd;
                        m_fsFileSet.RenameFilterSelection -= FileSet_RenameFilterFile;
                    }

                    m_fsFileSet = value;

                    // Link to your new event handlers
                    if (m_fsFileSet!=null)
                    {
                        m_fsFileSet.FileRefreshBegin   += RenameFiles_BeforeRefresh;
                        m_fsFileSet.RefreshFile        += RenameFiles_RefreshFile;
                        m_fsFileSet.FileRefreshEnd     += RenameFiles_AfterRefresh;
                        m_fsFileSet.RulesApplyNamesBegin += RenameFiles_ApplyRulesBegin;
                        m_fsFileSet.RulesApplyNames    += RenameFiles_ApplyRulesFile;
                        m_fsFileSet.RulesApplyNamesEnd += RenameFiles_ApplyRulesEnd;
                        m_fsFileSet.RenameFilterSelection += FileSet_RenameFilterFile;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the count of state changes without size changes for the marked collection.
        /// </summary>
        public int MarkedChangeCount
        {
            get
            {
                return m_intMarkedChangeCount;
            }
        }

        /// <summary>
        /// Gets/Sets if the new names will be updated for the next applied name rules
        /// check.
        /// </summary>
        public bool NewNamesUpdating
        {
            get
            {
                return m_bNewNamesUpdating;
            }
            set
            {
                m_bNewNamesUpdating = value;
            }
        }

        /// <summary>
        /// Gets/Sets if the mark changed events are held for this collection
        /// </summary>
        public bool HoldMarkChangedEvents
        {
            get
            {
                return m_bHoldMarkChangedEvents;
            }
            set
            {
                m_bHoldMarkChangedEvents = value;
            }
        }

        /// <summary>
        /// Sets the marked files to a set of files based on index value.
        /// </summary>
        public void MarkFiles(int[] aintFileIndexes)
        {
            int intFileIndex;

            // Clearing first makes the given indexes the whole marked set rather than adding to
            // it.
            ClearFileMarks();   // Clears the old marks

            // Set the new marks
            for (int i=0;i<aintFileIndexes.Length;i++)
            {
                intFileIndex = aintFileIndexes[i];
                // Every index must lie in 0..Count-1 or the indexer throws, which leaves the
                // earlier marks already changed.
                this[intFileIndex].Marked = true;    // Marks the file as marked
            }
        }

        /// <summary>
        /// Clears the file marks in the collection.
        /// </summary>
        public void ClearFileMarks()
        {
            // Clear the old marks
            for (int i=0;i<Count;i++)
            {
                this[i].Marked = false;   // Clears the state
            }
        }

        /// <summary>
        /// Signaled when a file object is marked or cleared.
        /// </summary>
        public event FileMarkedChangedEventHandler FileMarkedChanged
        {
            add
            {
                m_evntFileMarkedChangedEvent += value;
            }
            remove
            {
                m_evntFileMarkedChangedEvent -= value;
            }
        }

        /// <summary>
        /// Attaches the file object when it is inserted.
        /// </summary>
        protected override void InsertItem(int index, FileListView item)
        {
            // Tag must point back at this row before it is added, since the session event handlers
            // find the row only through CurrentFile.Tag.
            item._Owner = this;
            item.CurrentFile.Tag = item;

            base.InsertItem(index, item);
        }

        /// <summary>
        /// Detaches the file object when it is removed.
        /// </summary>
        protected override void RemoveItem(int index)
        {
            // Owner and Tag are cleared so a removed row no longer reports marks to this
            // collection and the session file no longer maps to a stale row.
            FileListView rffv = this[index];
            rffv._Owner = null;
            rffv.CurrentFile.Tag = null;

            base.RemoveItem(index);
        }

        /// <summary>
        /// Detaches the file objects when items are cleared.
        /// </summary>
        protected override void ClearItems()
        {
            // Rows are detached before the base clear, because afterwards Count is zero and the
            // items can no longer be reached by index.
            for (int i = 0; i < Count; i++)
            {
                this[i]._Owner = null;
                this[i].CurrentFile.Tag = null;
            }

            // The marked change count refers only to rows that exist, so it goes back to zero with
            // the list.
            m_intMarkedChangeCount = 0;

            base.ClearItems();
        }

        internal void _FireFileMarkedChangedEvent(FileListView rfSender)
        {
            // While held, mark changes are not reported at all and are not queued; listeners must
            // resync themselves when the hold is lifted.
            if (m_bHoldMarkChangedEvents)
            {
                return;
            }

            if (m_evntFileMarkedChangedEvent!=null)
            {
                // IndexOf returns -1 if the sender is no longer in this collection.
                int intIndex = IndexOf(rfSender);

                // One args object is reused for every event, so handlers must read Index during
                // the call and not keep the object.
                m_fmceFileMarkerArge.Reset(intIndex);
                m_evntFileMarkedChangedEvent(this, m_fmceFileMarkerArge);
            }
        }

        /// <summary>
        /// Called by rows when their mark or name state changes between rule passes, keeping the
        /// count up to date without a full rescan.
        /// </summary>
        internal void _IncMarkedChangeCount()
        {
            m_intMarkedChangeCount++;
        }

        internal void _DecMarkedChangeCount()
        {
            m_intMarkedChangeCount--;
        }

        /// <summary>
        /// Gets a state image by status.
        /// </summary>
        internal System.Drawing.Image _GetStatusImage(RenameFile.Status stsFetch)
        {
            // No range check: a status value outside 0..Count-1 throws IndexOutOfRangeException.
            return m_aimgState[(int)stsFetch];
        }

        /// <summary>
        /// Gets an icon reference for the speicifed file.
        /// </summary>
        internal DRCFM.IconCache.IIconReference _GetFileIcon(string strFileName)
        {
            return m_fiIcons.OpenFileIcon(strFileName);
        }

        /// <summary>
        /// Gets the icon reference for the folder icon.
        /// </summary>
        internal DRCFM.IconCache.IIconReference _GetFolderIcon()
        {
            return m_fiIcons.OpenSystemIcon_FolderClosed();
        }

        #region Rename File Event Handlers
        private void RenameFiles_BeforeRefresh(object sender, FileRefreshEventArgs e)
        {
            // A full session refresh rebuilds the list from scratch; the RefreshFile PhysicalLoad events
            // that follow fill it again.
            Clear();
        }

        private void RenameFiles_RefreshFile(object sender, FileUpdateEventArgs e)
        {
            switch (e.Change)
            {
                case FileUpdateType.PhysicalLoad:
                    Add(new FileListView(e.Item));
                    break;

                case FileUpdateType.PhysicalRefresh:
                    FileListView frfvFind;

                    // The Tag set in InsertItem links a session file back to its row; files with
                    // no row (Tag not a FileListView) are ignored here.
                    frfvFind = e.Item.Tag as FileListView;
                    if (frfvFind!=null)
                    {
                        ItemChanged(frfvFind);
                    }
                    break;

                case FileUpdateType.PhysicalDelete:
                    FileListView frfvRemove;

                    frfvRemove = e.Item.Tag as FileListView;
                    if (frfvRemove!=null)
                    {
                        Remove(frfvRemove);
                    }
                    break;
            }
        }

        private void RenameFiles_AfterRefresh(object sender, FileRefreshEventArgs e)
        {
        }

        private void RenameFiles_ApplyRulesBegin(object sender, System.EventArgs e)
        {
            // The count is rebuilt from zero on every rules pass and is only correct once every
            // file of the pass has been seen.
            m_intMarkedChangeCount = 0;
        }

        private void RenameFiles_ApplyRulesFile(object sender, RuleAppliedEventArgs e)
        {
            FileListView frfvFind;

            frfvFind = e.Item.Tag as FileListView;
            if (frfvFind!=null)
            {
                frfvFind._RefreshNewIcon();

                // If this file is marked and its name is changed.
                if ((frfvFind.Marked)&&(e.Item.NewNameState==RenameFile.Status.Changed))
                {
                    m_intMarkedChangeCount++;
                }
            }
        }

        private void RenameFiles_ApplyRulesEnd(object sender, System.EventArgs e)
        {
        }

        private void FileSet_RenameFilterFile(object sender, DetectRenameFileEventArgs e)
        {
            // Runs once per session file to decide whether it is renamed; only files that have a
            // list row and are ticked get renamed, files with no row are always skipped.
            RenameFile rfFile = m_fsFileSet.RenameFiles[e.Index];
            FileListView frfvFind;

            frfvFind = rfFile.Tag as FileListView;
            if (frfvFind!=null)
            {
                e.Rename = frfvFind.Marked;
            }
            else
            {
                e.Rename = false;
            }
        }
        #endregion
    }
}
