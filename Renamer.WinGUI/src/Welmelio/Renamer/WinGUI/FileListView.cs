using System;
using System.Drawing;
using WelmeLio.Core.Forms.Drawing.IconCache;
using WelmeLio.Renamer.Engine;

namespace WelmeLio.Renamer.WinGUI {
    /// <summary>
    /// Container object for a file info object, to be used in the FileListViewCollection.
    /// Wraps one RenameFile for display in the file list; marking and the current name write
    /// through to it, and icon references are created lazily and disposed when the owner is
    /// cleared.
    /// </summary>
    public class FileListView {

        /// <summary>File list this instance referenced to</summary>
        private FileListViewCollection m_flvcOwner;

        /// <summary>Reference to the file information object associated with this instance.</summary>
        private readonly RenameFile m_fiCurrentFile;

        /// <summary>
        /// Icon references obtained from the owner's cache; null until first requested and after
        /// the owner is cleared.
        /// </summary>
        private IIconReference m_ihFileCurrent;
        private IIconReference m_ihFileNew;

        /// <summary>The name the current icon was loaded for.</summary>
        private string m_strCurrentIconName;

        /// <summary>
        /// Creates a new instance of the FileListView object using the specified rename file.
        /// </summary>
        public FileListView(RenameFile fsiSource) {
            m_fiCurrentFile = fsiSource;
        }

        #region Properties

        /// <summary>
        /// Gets the file information object associated with this file list view object.
        /// </summary>
        public RenameFile CurrentFile {
            get { return m_fiCurrentFile; }
        }

        /// <summary>
        /// Gets or sets whether or not this item has been marked.
        /// </summary>
        public bool Marked {
            get { return m_fiCurrentFile.Marked; }
            set {
                // The guard keeps the owner's count and the changed event from firing on a no-op
                // set; setting true twice would otherwise increment the marked-change count twice.
                if(!object.Equals(m_fiCurrentFile.Marked, value)) {
                    m_fiCurrentFile.Marked = value;
                    UpdateCounts_Marked();
                    // Requires an owner; setting Marked on an item not yet in a collection throws
                    // a NullReferenceException, after the field has already been changed.
                    m_flvcOwner._FireFileMarkedChangedEvent(this);
                }
            }
        }

        /// <summary>
        /// Gets the large icon, if it can be loaded, for the
        /// current state of the file.
        /// </summary>
        public Icon CurrentIcon {
            get {
                // Loaded lazily on first read and cached for the life of the ownership; a null
                // result from the owner is retried on every read.
                // Requires an owner to have been set; with a null owner this throws on first
                // access. A rename to another name loads the icon again.
                if(m_ihFileCurrent != null && !object.Equals(m_strCurrentIconName, m_fiCurrentFile.CurrentName)) {
                    m_ihFileCurrent.Dispose();
                    m_ihFileCurrent = null;
                }
                if(m_ihFileCurrent == null) {
                    m_strCurrentIconName = m_fiCurrentFile.CurrentName;
                    if(m_fiCurrentFile.Physical.IsFile()) {
                        m_ihFileCurrent = m_flvcOwner._GetFileIcon(m_fiCurrentFile.CurrentName);
                    } else {
                        m_ihFileCurrent = m_flvcOwner._GetFolderIcon();
                    }
                }

                if(m_ihFileCurrent != null) {
                    return m_ihFileCurrent.Image;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets or sets the current name of the file without any renaming applied.
        /// </summary>
        public string CurrentName {
            get { return m_fiCurrentFile.CurrentName; }
            set { m_fiCurrentFile.CurrentName = value; }
        }

        /// <summary>
        /// Gets the large icon, if it can be loaded, for the
        /// new state of the file.
        /// </summary>
        public Icon NewIcon {
            get {
                // While new names are being recomputed the new name is not reliable, so the
                // current icon stands in and the cached new icon is left untouched.
                if(m_flvcOwner.NewNamesUpdating) { return CurrentIcon; }

                // The new icon is loaded once and cached; _RefreshNewIcon clears it so the next
                // read reloads it from the new name's extension.
                if(m_ihFileNew == null) {
                    if(m_fiCurrentFile.Physical.IsFile()) {
                        m_ihFileNew = m_flvcOwner._GetFileIcon(m_fiCurrentFile.NewName);
                    } else {
                        m_ihFileNew = m_flvcOwner._GetFolderIcon();
                    }
                }

                if(m_ihFileNew != null) {
                    return m_ihFileNew.Image;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the new name of the file with renaming applied.
        /// </summary>
        public string NewName {
            get {
                // Shown as a placeholder during recomputation, matching the SameName state and
                // status image returned by the neighbouring properties.
                if(m_flvcOwner.NewNamesUpdating) { return "..."; }

                return m_fiCurrentFile.NewName;
            }
        }

        /// <summary>
        /// Gets the status message image representing the current state of
        /// the renamed file.
        /// </summary>
        public Image NewNameStateImage {
            get {
                // Reports SameName during an update so no error or change status flickers for
                // half-computed names.
                if(m_flvcOwner.NewNamesUpdating) { return m_flvcOwner._GetStatusImage(RenameFile.Status.SameName); }

                return m_flvcOwner._GetStatusImage(m_fiCurrentFile.NewNameState);
            }
        }

        /// <summary>
        /// Gets the new name state status.
        /// </summary>
        public RenameFile.Status NewNameState {
            get {
                if(m_flvcOwner.NewNamesUpdating) { return RenameFile.Status.SameName; }

                return m_fiCurrentFile.NewNameState;
            }
        }

        /// <summary>
        /// Gets the current directory of the file.
        /// </summary>
        public string CurrentPath {
            get { return m_fiCurrentFile.Physical.LocalPath; }
        }

        /// <summary>
        /// Gets the depth of the file within the directory structure.
        /// </summary>
        public int Depth {
            get { return m_fiCurrentFile.Physical.Depth; }
        }

        /// <summary>
        /// Gets the size of the file, in bytes, if the object references
        /// a file.  Null if directory.
        /// </summary>
        public long? Size {
            get { return m_fiCurrentFile.Physical.Size; }
        }

        /// <summary>
        /// Gets the date and time when the file was last modified.
        /// </summary>
        public DateTime LastModified {
            get { return m_fiCurrentFile.Physical.LastModified; }
        }

        /// <summary>
        /// Gets the error that was last encountered when processing this file,
        /// if any.
        /// </summary>
        public Exception LastError {
            get { return m_fiCurrentFile.LastError; }
        }

        /// <summary>
        /// Indicates the hosting control to refresh the
        /// item's new icon the next time it's referenced.
        /// </summary>
        internal void _RefreshNewIcon() {
            // Disposes the cached reference before dropping it so the icon cache handle is
            // released rather than leaked.
            if(m_ihFileNew != null) { m_ihFileNew.Dispose(); m_ihFileNew = null; }
        }

        /// <summary>
        /// Indicates which FileListView this item is within and
        /// provides the necessary gateway for small and large image lists
        /// and additional icon cache support.
        /// </summary>
        internal FileListViewCollection _Owner {
            get { return m_flvcOwner; }
            set {
                // Clearing the owner releases both cached icons, since they came from that owner's
                // icon cache. Assigning a different non-null owner keeps icons obtained from the
                // previous one.
                m_flvcOwner = value;
                if(m_flvcOwner == null) {
                    if(m_ihFileCurrent != null) {
                        m_ihFileCurrent.Dispose();
                        m_ihFileCurrent = null;
                    }

                    if(m_ihFileNew != null) {
                        m_ihFileNew.Dispose();
                        m_ihFileNew = null;
                    }
                }
            }
        }
        #endregion

        #region Private Functions
        /// <summary>
        /// Only items whose new name state is Changed count toward the owner's marked-change total,
        /// so the count tracks marked files that can be renamed. Because the state is read at toggle
        /// time, a state change while an item stays marked does not adjust the count here.
        /// </summary>
        private void UpdateCounts_Marked() {
            if(m_fiCurrentFile.NewNameState == RenameFile.Status.Changed) {
                if(m_fiCurrentFile.Marked) {
                    m_flvcOwner._IncMarkedChangeCount();
                } else {
                    m_flvcOwner._DecMarkedChangeCount();
                }
            }
        }
        #endregion

    }

}
