/*
 * Event data that lets handlers cancel the rename of one file in a collection. The raising code
 * can reuse one instance by calling SetState for each index, which moves the cursor and resets
 * Rename to true.
 */
using System;
using WelmeLio.Renamer.Engine;

namespace Welmelio.Renamer.Engine.Events;

public class DetectRenameFileEventArgs : EventArgs
{
    private readonly RenameFileCollection m_rfcSource;
    /// <summary>
    /// Starts at -1, so RenameFile indexes the collection with -1 until SetState runs.
    /// </summary>
    private int m_intIndex = -1;
    private bool m_bRename = true;

    internal DetectRenameFileEventArgs(RenameFileCollection rfcSource)
    {
        m_rfcSource = rfcSource;
    }

    public int Index
    {
        get { return m_intIndex; }
    }

    public RenameFile RenameFile
    {
        get { return m_rfcSource[m_intIndex]; }
    }

    public bool Rename
    {
        get { return m_bRename; }
        set { m_bRename = value; }
    }

    internal void SetState(int intNewIndex)
    {
        m_intIndex = intNewIndex;
        m_bRename = true;
    }
}
