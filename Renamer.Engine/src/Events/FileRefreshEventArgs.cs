/*
 * Event data for a file refresh that carries one flag, Physical, fixed when the instance is
 * created.
 */
using System;

namespace Welmelio.Renamer.Engine.Events;

public class FileRefreshEventArgs : EventArgs
{
    private readonly bool m_bPhysical;

    internal FileRefreshEventArgs(bool bPhysical)
    {
        m_bPhysical = bPhysical;
    }

    public bool Physical
    {
        get { return m_bPhysical; }
    }
}
