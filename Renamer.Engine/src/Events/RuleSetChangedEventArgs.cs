using System;
using WelmeLio.Renamer.Engine;

namespace Welmelio.Renamer.Engine.Events;

/// <summary>
/// Carries the rule set that changed.
/// </summary>
public class RuleSetChangedEventArgs : EventArgs
{
    private readonly RuleSet m_rfUpdate;

    internal RuleSetChangedEventArgs(RuleSet rfUpdate)
    {
        m_rfUpdate = rfUpdate;
    }

    public RuleSet Item
    {
        get { return m_rfUpdate; }
    }
}
