/*
 * Builds text from the folder names in the file's directory path and inserts it into the name. It
 * takes up to m_nLength consecutive folders, counted from the front or the end of the path, and
 * joins them with "-". It then adds padding on any side where the text will not sit at the start
 * or end of the name, and hands the result to AddTextAction.Process for placement. The buffer is
 * cleared and rebuilt on each call.
 */
using Welmelio.Renamer.Engine.Shared;

using System;
using System.IO;
using System.Text;

namespace WelmeLio.Renamer.Engine.RuleProcessors
{
	public class Processor_PathNameAdd : Processor_Base
	{
		private readonly int                    m_nOffset;
		private readonly int                    m_nLength;
		private readonly Rules.Rule_Base.TextAnchor                    m_ancPathAnchor;
		private readonly string                      m_strTextPadding;
		private readonly Rules.AddTextAction                         m_ataAdd;

		private readonly StringBuilder m_sbBuffer = new StringBuilder();
		private readonly char[] m_acPathSplit = new char[] {Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar};

		public Processor_PathNameAdd(RenameFileCollection rfcFiles, Rules.Rule_PathNameAdd rbBuild) : base(rfcFiles, rbBuild)
		{
			m_nOffset           = rbBuild.Offset;
			m_nLength           = rbBuild.Length;
			m_ancPathAnchor     = rbBuild.ApplyTo;
			m_strTextPadding    = rbBuild.TextPadding;
			m_ataAdd            = new Rules.AddTextAction(rbBuild.Position);
		}

		protected override string ProcessString(ProcessorContext fiFile, string strSource)
		{
			// RemoveEmptyEntries drops the empty pieces that leading or doubled separators would
			// produce, so "/a//b" gives "a" and "b".
			string[] astrPathParts = fiFile.File.Physical.DirectoryName.Split(m_acPathSplit, StringSplitOptions.RemoveEmptyEntries);
			int nPosStart = 0;
			int nLength = m_nLength;

			// Clear the previously built path.
			m_sbBuffer.Length = 0;

			// Calculate the start offset.
			switch (m_ancPathAnchor)
			{
				case Rules.Rule_Base.TextAnchor.Front:
					nPosStart = m_nOffset;
					break;
				case Rules.Rule_Base.TextAnchor.End:
					// With End, the offset counts back from the last folder. With 5 parts, offset
					// 1 and length 2, the start is 5 - 1 - 2 = 2, which picks parts 2 and 3 and
					// skips the last one.
					nPosStart = astrPathParts.Length - m_nOffset - m_nLength;
					break;
			}
			// These lines clamp the start to 0..Length-1. With no parts, Min gives -1 and Max
			// gives 0, and the loop then adds nothing.
			nPosStart = Math.Min(nPosStart, astrPathParts.Length - 1);
			nPosStart = Math.Max(nPosStart, 0);

			// Loop for all the path parts.
			for (; nPosStart < astrPathParts.Length && nLength > 0; nPosStart++, nLength--)
			{
				// Puts a "-" between parts, but not before the first one.
				if (m_sbBuffer.Length > 0)
				{
					m_sbBuffer.Append(@"-");
				}
				m_sbBuffer.Append(astrPathParts[nPosStart]);
			}

			// Now we need to add the final padding depending on the location.
			switch (m_ataAdd.TextAction)
			{
				case Rules.AddTextAction.Action.AddFront:
				case Rules.AddTextAction.Action.AddEnd:
					// Padding is added only on a side where AddTextAction reports that the text
					// will not land at the edge of the name. Any other action gets no padding.
					if (!m_ataAdd.IsAtStart(strSource, m_sbBuffer.Length))
					{
						// Front padding.
						m_sbBuffer.Insert(0, m_strTextPadding);
					}
					if (!m_ataAdd.IsAtEnd(strSource, m_sbBuffer.Length))
					{
						// End padding.
						m_sbBuffer.Append(m_strTextPadding);
					}
					break;
			}

			return m_ataAdd.Process(strSource, m_sbBuffer.ToString());
		}
	}
}
