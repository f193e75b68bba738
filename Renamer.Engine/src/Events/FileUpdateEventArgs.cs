/*
 * Event data naming a changed RenameFile and the kind of change. A new instance holds no item and
 * PhysicalLoad, and SetState overwrites both so one instance can be reused.
 */
using System;
using WelmeLio.Renamer.Engine;

namespace Welmelio.Renamer.Engine.Events;

public class FileUpdateEventArgs : EventArgs
{
    private RenameFile m_rfUpdate;
    private FileUpdateType m_utChange;

    internal FileUpdateEventArgs()
    {
        SetState(null, FileUpdateType.PhysicalLoad);
    }

    public RenameFile Item
    {
        get { return m_rfUpdate; }
    }

    public FileUpdateType Change
    {
        get { return m_utChange; }
    }

    internal void SetState(RenameFile rfUpdate, FileUpdateType utChange)
    {
        m_rfUpdate = rfUpdate;
        m_utChange = utChange;
    }
}
