/*
 * Cursor over a RenameFileCollection that is handed to rule processors. MoveTo sets the current
 * index, and File reads the entry at that index. The index starts at -1, so File should be read
 * only after MoveTo.
 */
using System;
using System.IO;
using WelmeLio.Renamer.Engine.Rules;

namespace WelmeLio.Renamer.Engine.RuleProcessors;

public class ProcessorContext
{
    private readonly RenameFileCollection m_rfcFileList;
    private int m_intCurrentIndex = -1;

    internal ProcessorContext(RenameFileCollection rfcFileList)
    {
        m_rfcFileList = rfcFileList;
    }

    public int Index
    {
        get { return m_intCurrentIndex; }
    }

    public RenameFile File
    {
        get { return m_rfcFileList[m_intCurrentIndex]; }
    }

    public RenameFileCollection FileList
    {
        get { return m_rfcFileList; }
    }

    internal void MoveTo(int intIndex)
    {
        m_intCurrentIndex = intIndex;
    }
}
