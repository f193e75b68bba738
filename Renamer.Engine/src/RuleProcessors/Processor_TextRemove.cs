/*
 * Removes a span of characters counted from the front or end of the name. It first clamps the
 * offset and length so the span always fits inside the string.
 */
using Welmelio.Renamer.Engine.Shared;

namespace WelmeLio.Renamer.Engine.RuleProcessors
{
	public class Processor_TextRemove : Processor_Base
	{
		private readonly Rules.Rule_Base.TextAnchor                    m_taApplyTo;
		private readonly int                    m_nOffset;
		private readonly int                    m_nLength;

		public Processor_TextRemove(RenameFileCollection rfcFiles, Rules.Rule_TextRemove rbBuild) : base(rfcFiles, rbBuild)
		{
			m_taApplyTo = rbBuild.ApplyTo;
			m_nOffset = rbBuild.Offset;
			m_nLength = rbBuild.Length;
		}

		protected override string ProcessString(ProcessorContext fiFile, string strSource)
		{
			string strResult = string.Empty;
			int nPosOffset = m_nOffset;
			int nLength = m_nLength;

			// Limit the offset and length to the length of the file name, otherwise an exception can be thrown.
			nPosOffset = System.Math.Min(nPosOffset, strSource.Length);
			nPosOffset = System.Math.Max(nPosOffset, 0);
			// For "abcdef" with offset 4 and length 5, the offset stays 4 and the length becomes
			// min(5, 6 - 4) = 2.
			nLength = System.Math.Min(nLength, strSource.Length - nPosOffset);
			nLength = System.Math.Max(nLength, 0);

			switch (m_taApplyTo)
			{
				case Rules.Rule_Base.TextAnchor.Front:
					strResult = strSource.Remove(nPosOffset, nLength);
					break;
				case Rules.Rule_Base.TextAnchor.End:
					// With End, the offset counts back from the end. For "abcdef" with offset 1
					// and length 2, the start is 6 - 1 - 2 = 3, so "de" is removed, giving "abcf".
					strResult = strSource.Remove(strSource.Length - nPosOffset - nLength, nLength);
					break;
			}
			return strResult;
		}
	}
}
