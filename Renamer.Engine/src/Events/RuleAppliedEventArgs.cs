/*
 * Event data pairing a RenameFile with the name status it had before a rule ran. A new instance
 * holds no item and SameName.
 */
using System;
using WelmeLio.Renamer.Engine;

namespace Welmelio.Renamer.Engine.Events;

public class RuleAppliedEventArgs : EventArgs
{
    private RenameFile m_rfUpdate;
    private RenameFile.Status m_rfsOldState;

    internal RuleAppliedEventArgs()
    {
        SetState(null, RenameFile.Status.SameName);
    }

    public RenameFile Item
    {
        get { return m_rfUpdate; }
    }

    public RenameFile.Status OldNameState
    {
        get { return m_rfsOldState; }
    }

    /// <summary>
    /// Replaces only the item, so OldNameState keeps whatever the last two-argument call stored.
    /// </summary>
    internal void SetState(RenameFile rfUpdate)
    {
        m_rfUpdate = rfUpdate;
    }

    internal void SetState(RenameFile rfUpdate, RenameFile.Status rfsOldState)
    {
        m_rfUpdate = rfUpdate;
        m_rfsOldState = rfsOldState;
    }
}
