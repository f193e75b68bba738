/*
 * Inserts a running number into each name. Initialize builds the number format once, sorts a copy
 * of the collection's files with the rule's sorter, and records each file's sorted position in an
 * index map. Optional grouping by directory restarts the count for each directory. ProcessString
 * turns the file's mapped position into start plus step times position, formats it as Arabic or
 * Roman, pads it, and lets AddTextAction place it.
 */
namespace WelmeLio.Renamer.Engine.RuleProcessors
{
    using System;
    using System.Text;

    using Welmelio.Renamer.Engine.Shared;
    using Welmelio.Renamer.Engine.Bits;
    using WelmeLio.Renamer.Engine.Rules;
    using WelmeLio.Core.Text.Common;

    public class Processor_NumbersAdd : Processor_Base
    {
        /// <summary>
        /// Holds the rule's sort members; Initialize may push the directory path on top before
        /// resolving it.
        /// </summary>
        private readonly MemberComparer<RenameFile> m_mcSorter;
        private readonly bool m_bResetOnDirChange;

        private readonly NumberType m_numberType;
        private readonly int m_nStart;
        private readonly int m_nStep;
        private readonly int m_nZeroPadding;

        private readonly string m_strTextPadding;
        private readonly AddTextAction m_ataAdd;

        /// <summary>
        /// Indexed by each file's Index, it holds that file's zero-based position in the sorted
        /// order, or within its directory when counting resets.
        /// </summary>
        private int[] m_aintIndexMap;
        private readonly StringBuilder m_sbBuffer = new StringBuilder();
        private string m_strFormat;

        public Processor_NumbersAdd(RenameFileCollection rfcFiles, Rule_NumbersAdd rbBuild)
            : base(rfcFiles, rbBuild)
        {
            m_mcSorter = new MemberComparer<RenameFile>(rbBuild.Sorter);
            m_bResetOnDirChange = rbBuild.ResetOnDirChange;

            m_numberType = rbBuild.NumberType;
            m_nStart = rbBuild.Start;
            m_nStep = rbBuild.Step;
            m_nZeroPadding = rbBuild.ZeroPadding;

            m_strTextPadding = rbBuild.TextPadding;
            m_ataAdd = new AddTextAction(rbBuild.Position);
            Initialize();
        }
        protected override string ProcessString(ProcessorContext fiFile, string strSource)
        {
            // Start 1 and step 2 give the file in position 3 the number 1 + 2 × 3 = 7.
            // fiFile.Index must be within the file count taken in Initialize.
            int intNext = m_nStart + (m_nStep * m_aintIndexMap[fiFile.Index]);
            m_sbBuffer.Length = 0;
            switch (m_numberType)
            {
                case NumberType.Arabic:
                    m_sbBuffer.AppendFormat(m_strFormat, intNext);
                    break;
                case NumberType.Roman_Numeral:
                    // The Roman numeral is a string, so the format's zero-padding digits have no
                    // effect on it; only the placeholder is filled.
                    m_sbBuffer.AppendFormat(m_strFormat, RomanNumeral.To(intNext));
                    break;
            }
            switch (m_ataAdd.TextAction)
            {
                case AddTextAction.Action.AddFront:
                // Padding uses the same IsAtStart and IsAtEnd checks as the other adding
                // processors, and only for AddFront and AddEnd.
                case AddTextAction.Action.AddEnd:
                    if (!m_ataAdd.IsAtStart(strSource, m_sbBuffer.Length))
                    {   // add text to start
                        m_sbBuffer.Insert(0, m_strTextPadding);
                    }
                    if (!m_ataAdd.IsAtEnd(strSource, m_sbBuffer.Length))
                    {   // add padding text to end
                        m_sbBuffer.Append(m_strTextPadding);
                    }
                    break;
            }
            return m_ataAdd.Process(strSource, m_sbBuffer.ToString());
        }
        private void Initialize()
        {
            // create output format string
            m_sbBuffer.Length = 0;
            // Zero padding is the minimum number of digits: a padding of 3 gives "{0:000}", so 7
            // becomes "007".
            m_sbBuffer.Append("{0");
            if (m_nZeroPadding > 0)
            {
                m_sbBuffer.Append(":");
                m_sbBuffer.Append('0', m_nZeroPadding);
            }
            m_sbBuffer.Append("}");
            m_strFormat = m_sbBuffer.ToString();
            // create file index map
            RenameFile[] arrFiles = Files._GetFileArray();
            int nIndex = 0;
            if (m_bResetOnDirChange)
            {   // add directory as the first level of the sort
                // Grouping by directory puts the local path first in the sort so each directory's
                // files sit together, and raises the sorter's size limit by one for the extra
                // member.
                m_mcSorter.SizeLimit++;
                m_mcSorter.PushTop("Physical.LocalPath");
            }
            m_mcSorter.Resolve(Session.RenameFileSortMembers);
            Array.Sort(arrFiles, m_mcSorter);
            m_aintIndexMap = new int[arrFiles.Length];
            if (m_bResetOnDirChange)
            {   // reset index on each new directory
                int nMapIndex = 0;
                string strLastDir = string.Empty;
                // Each time the local path differs from the previous file's, ignoring case, the
                // count goes back to zero. The reset depends on the sort keeping a directory's
                // files together; a directory that appears again later starts over from zero. The
                // empty starting value makes the first file open a group.
                while (nIndex < arrFiles.Length)
                {
                    RenameFile rfItem = arrFiles[nIndex];
                    if (string.Compare(rfItem.Physical.LocalPath, strLastDir, StringComparison.OrdinalIgnoreCase) != 0)
                    {   // new directory
                        strLastDir = rfItem.Physical.LocalPath;
                        nMapIndex = 0;
                    }
                    m_aintIndexMap[rfItem.Index] = nMapIndex;
                    nMapIndex++;
                    nIndex++;
                }
            }
            else
            {   // just number all the files
                // Without grouping, each file's map entry is simply its position in the sorted
                // array.
                while (nIndex < arrFiles.Length)
                {
                    m_aintIndexMap[arrFiles[nIndex].Index] = nIndex;
                    nIndex++;
                }
            }
        }
    }
}
