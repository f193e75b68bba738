using Welmelio.Renamer.Engine.Shared;

using WelmeLio.Core.Text.Extensions;

using System;
using System.Text;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace WelmeLio.Renamer.Engine.RuleProcessors
{
	/// <summary>
	/// Splits a name on a separator and swaps, moves, copies or deletes one part, then rejoins with
	/// the same separator.
	/// </summary>
	public class Processor_SplitName : Processor_Base
	{
		private readonly string              m_strSplitOn;
		private readonly SplitAction               m_saAction;
		private readonly int                 m_nPosition1;
		private readonly int                 m_nPosition2;

		private Regex m_reSplit;

		private readonly StringBuilder m_sbBuffer = new StringBuilder();
		private readonly List<int>		m_lstIndices = new List<int>();

		public Processor_SplitName(RenameFileCollection rfcFiles, Rules.Rule_SplitName rbBuild) : base(rfcFiles, rbBuild)
		{
			m_strSplitOn	= rbBuild.SplitOn;
			m_saAction		= rbBuild.Action;
			m_nPosition1	= rbBuild.Position1;
			m_nPosition2	= rbBuild.Position2;

			Initialize();
		}

		protected override string ProcessString(ProcessorContext fiFile, string strSource)
		{ 
			// If the start and stop positions are the same then don't do anything.
			if (m_nPosition1 == m_nPosition2 && m_saAction != SplitAction.Delete)
			{
				return strSource;
			}

			// Split the file name into its various parts.
			string[] astrParts = m_reSplit.Split(strSource);
			if (astrParts.Length <= 1)
			{
				return strSource;
			}

			// Clear the text we built last time.
			m_sbBuffer.Length = 0;

			// Clear the list of indexes we built last time and rebuild.
			m_lstIndices.Clear();
			for (int i = 0; i < astrParts.Length; i++)
			{
				m_lstIndices.Add(i);
			}

			switch (m_saAction)
			{
				// Swap?
				case SplitAction.Swap:
					// Swap the indices of the two positions.
					if (InRange(m_nPosition1, m_lstIndices.Count) && InRange(m_nPosition2, m_lstIndices.Count))
					{
						// Swapping in the index list leaves the parts untouched; with parts a,b,c
						// and positions 0 and 2 the result is c,b,a.
						m_lstIndices[m_nPosition2] = m_nPosition1;
						m_lstIndices[m_nPosition1] = m_nPosition2;
					}
					break;
				// Move?
				case SplitAction.Move:
					// Remove the source position
					m_lstIndices.Remove(m_nPosition1);
					// Move it to its new location.
					if (InRange(m_nPosition2, m_lstIndices.Count + 1))
					{
						m_lstIndices.Insert(m_nPosition2, m_nPosition1);
					}
					break;
				// Copy?
				case SplitAction.Copy:
					// Move it to its new location.
					if (InRange(m_nPosition2, m_lstIndices.Count + 1))
					{
						m_lstIndices.Insert(m_nPosition2, m_nPosition1);
					}
					break;
				// Delete?
				case SplitAction.Delete:
					m_lstIndices.Remove(m_nPosition1);
					break;
			}

			// Loop for all the split parts
			bool bFirst = true;
			for (int i = 0; i < m_lstIndices.Count; i++)
			{
				int nPos = m_lstIndices[i];
				// Indices outside the parts are skipped, so an invalid position never throws.
				if (InRange(nPos, astrParts.Length))
				{
					// A separator goes before every part but the first, even an empty one.
					if (!bFirst)
					{
						m_sbBuffer.Append(m_strSplitOn);
					}
					bFirst = false;
					m_sbBuffer.Append(astrParts[nPos]);
				}
			}

			return m_sbBuffer.ToString();
		}

		// Is the supplied test number within the range of 0 to the count?
		private bool InRange(int intTest, int intCount)
		{
			return (intTest >= 0 && intTest < intCount);
		}

		private void Initialize()
		{
			// The separator is escaped so it is matched as literal text, not as a pattern.
			m_reSplit = new Regex(m_strSplitOn.EscapeRegex(), RegexOptions.IgnoreCase | RegexOptions.Compiled);
		}
	}
}
