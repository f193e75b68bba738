/*
 * Event data that carries the RuleSet that changed, fixed when the internal constructor runs.
 */
using System;
using WelmeLio.Renamer.Engine;

namespace Welmelio.Renamer.Engine.Events;

public class RuleSetChangedEventArgs : EventArgs
{
    private readonly RuleSet m_rsUpdate;

    internal RuleSetChangedEventArgs(RuleSet rsUpdate)
    {
        m_rsUpdate = rsUpdate;
    }

    public RuleSet Item
    {
        get { return m_rsUpdate; }
    }
}
