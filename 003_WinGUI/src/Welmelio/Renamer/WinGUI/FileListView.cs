using System;
using System.Drawing;

using WelmeLio.Renamer.Engine;
using WelmeLio.Core.Forms.Drawing.IconCache;
using WelmeLio.Core.IO;

namespace Welmelio.Renamer.WinGUI {
    /// <summary>
    /// Wraps one RenameFile for display in the file list; marking and the current name write
    /// through to it, and icon references are created lazily and disposed when the owner is
    /// cleared.
    /// </summary>
    public class FileListView {
        
        public FileListView(WelmeLio.Renamer.Engine.RenameFile fsiSource) {
            m_fiCurrentFile = fsiSource;
        }
        
        public WelmeLio.Renamer.Engine.RenameFile CurrentFile {
            get {
                return m_fiCurrentFile;
            }
        }
        
        public bool Marked {
            get {
                return m_fiCurrentFile.Marked;
            }
            set {
                m_fiCurrentFile.Marked = value;
            }
        }
        
        public System.Drawing.Icon CurrentIcon {
            get {
                // Requires an owner to have been set; with a null owner this throws on first
                // access.
                if ((m_ihFileCurrent == null)) {
                    if (m_fiCurrentFile.Physical.IsFile()) {
                        m_ihFileCurrent = m_flvcOwner._GetFileIcon(m_fiCurrentFile.CurrentName);
                    }
                    else {
                        m_ihFileCurrent = m_flvcOwner._GetFolderIcon();
                    }
                }
                if ((m_ihFileCurrent != null)) {
                    return m_ihFileCurrent.Image;
                }
                return null;
            }
        }
        
        public string CurrentName {
            get {
                return m_fiCurrentFile.CurrentName;
            }
            set {
                m_fiCurrentFile.CurrentName = value;
            }
        }
        
        public System.Drawing.Icon NewIcon {
            get {
                // While new names are being recomputed, the proposed icon mirrors the current one
                // so no icon is built for a name that is about to change.
                if (m_flvcOwner.NewNamesUpdating) {
                    return this.CurrentIcon;
                }
                // Cached until _RefreshNewIcon drops it, so callers must call that after NewName
                // changes or the old icon stays.
                if ((this.m_ihFileNew == null)) {
                    if (m_fiCurrentFile.Physical.IsFile()) {
                        this.m_ihFileNew = this.m_flvcOwner._GetFileIcon(this.m_fiCurrentFile.NewName);
                    }
                    else {
                        this.m_ihFileNew = this.m_flvcOwner._GetFolderIcon();
                    }
                }
                if ((m_ihFileNew != null)) {
                    return m_ihFileNew.Image;
                }
                return null;
            }
        }
        
        public string NewName {
            get {
                // Shows a placeholder instead of a name that may be stale during an update.
                if (m_flvcOwner.NewNamesUpdating) {
                    return "...";
                }
                return this.m_fiCurrentFile.NewName;
            }
        }
        
        public System.Drawing.Image NewNameStateImage {
            get {
                // Reports UpToDate during an update so no error or change status flickers for
                // half-computed names.
                if (m_flvcOwner.NewNamesUpdating) {
                    return m_flvcOwner._GetStatusImage(RenameFile.Status.UpToDate);
                }
                return m_flvcOwner._GetStatusImage(m_fiCurrentFile.NewNameState);
            }
        }
        
        public WelmeLio.Renamer.Engine.RenameFile.Status NewNameState {
            get {
                if (m_flvcOwner.NewNamesUpdating) {
                    return RenameFile.Status.UpToDate;
                }
                return this.m_fiCurrentFile.NewNameState;
            }
        }
        
        public string CurrentPath {
            get {
                return m_fiCurrentFile.Physical.LocalPath;
            }
        }
        
        public int Depth {
            get {
                return m_fiCurrentFile.Physical.Depth;
            }
        }
        
        public System.Nullable<long> Size {
            get {
                return m_fiCurrentFile.Physical.Size;
            }
        }
        
        public System.DateTime LastModified {
            get {
                return m_fiCurrentFile.Physical.LastModified;
            }
        }
        
        public Exception LastError {
            get {
                return m_fiCurrentFile.LastError;
            }
        }
        
        internal void _RefreshNewIcon() {
            if ((this.m_ihFileNew != null)) {
                // Disposing releases the cached reference; the next NewIcon read fetches a fresh
                // one for the current NewName.
                this.m_ihFileNew.Dispose();
                this.m_ihFileNew = null;
            }
        }
        
        internal FileListViewCollection _Owner {
            get {
                return m_flvcOwner;
            }
            // Clearing the owner releases both icons, since they were obtained from that owner;
            // setting a new owner keeps any icons already fetched.
            set {
                m_flvcOwner = value;
                if ((m_flvcOwner == null)) {
                    if ((m_ihFileCurrent != null)) {
                        m_ihFileCurrent.Dispose();
                        m_ihFileCurrent = null;
                    }
                    if ((m_ihFileNew != null)) {
                        m_ihFileNew.Dispose();
                        m_ihFileNew = null;
                    }
                }
            }
        }

        private FileListViewCollection m_flvcOwner;
        private readonly RenameFile m_fiCurrentFile;
        private WelmeLio.Core.Forms.Drawing.IconCache.IIconReference m_ihFileCurrent;
        private IIconReference m_ihFileNew;
    }
}
