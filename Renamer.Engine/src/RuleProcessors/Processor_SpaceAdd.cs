/*
 * Inserts separator text at boundaries between a chosen character class and a neighbouring class.
 * Initialize maps the class to two regex character sets: the chars being expanded and the
 * neighbours they must touch. Depending on Placement, it builds a "before" regex, an "after" regex
 * or both, each with a substitution that puts the separator between the named groups.
 * ProcessString applies before, then after, then trims the result.
 */
using Welmelio.Renamer.Engine.Shared;

using WelmeLio.Core.Text.Extensions;

using System;
using System.Text;
using System.Text.RegularExpressions;

namespace WelmeLio.Renamer.Engine.RuleProcessors
{
	public class Processor_SpaceAdd : Processor_Base
	{
		private readonly string                m_strSpecificChars;
		private readonly CharacterClass              m_ccExpSource;
		private readonly Placement                  m_pExpWhere;
		private readonly string				   m_strSpaceChars;

		private Regex            m_reExpandBefore;
		private string         m_strReplaceBefore;
		private Regex            m_reExpandAfter;
		private string         m_strReplaceAfter;

		public Processor_SpaceAdd(RenameFileCollection rfcFiles, Rules.Rule_SpaceAdd rbBuild) : base(rfcFiles, rbBuild)
		{
			m_strSpecificChars	= rbBuild.SpecificCharacters;
			m_ccExpSource		= rbBuild.ExpandSource;
			m_pExpWhere			= rbBuild.ExpandWhere;
			m_strSpaceChars		= rbBuild.SpaceCharacters;

			Initialize();
		}

		protected override string ProcessString(ProcessorContext fiFile, string strSource)
		{
			// Check for empty string and specific characters description.
			if (m_ccExpSource == CharacterClass.Specific_Characters && string.IsNullOrEmpty(m_strSpecificChars))
			{
				// The Specific_Characters class with no characters leaves nothing to match, so the
				// name comes back unchanged and untrimmed.
				return strSource;
			}

			string strParse = strSource;
			if (m_reExpandBefore != null)
			{
				// The before pass runs first. With Numbers and both placements, "track12of20"
				// becomes "track 12of 20" here, and the after pass then gives "track 12 of 20".
				strParse = m_reExpandBefore.Replace(strParse, m_strReplaceBefore);
			}
			if (m_reExpandAfter != null)
			{
				strParse = m_reExpandAfter.Replace(strParse, m_strReplaceAfter);
			}
			// Return any leading or trailing white space cleared up.
			return strParse.Trim();
		}

		private void Initialize()
		{
			string strPre = string.Empty;
			string strCharExp = string.Empty;
			StringBuilder sbBuilder = new StringBuilder();

			// What class of character are we expanding?
			switch (m_ccExpSource)
			{
				case CharacterClass.Capital_Letters:
					strCharExp = @"[A-Z]";
					// strPre is the neighbour class, so a capital counts as a boundary only when
					// it follows or precedes a lowercase letter or digit.
					strPre = @"[a-z0-9]";
					break;
				case CharacterClass.Letters:
					strCharExp = @"[A-Za-z]";
					strPre = @"[0-9]";
					break;
				case CharacterClass.Lower_Case_Letters:
					strCharExp = @"[a-z]";
					strPre = @"[A-Z0-9]";
					break;
				case CharacterClass.Numbers:
					strCharExp = @"[0-9]";
					strPre = @"[A-Za-z]";
					break;
				case CharacterClass.Special_Characters:
					// Whitespace is in the neighbour set, so a special character next to an
					// existing space gets another separator beside it.
					strCharExp = @"[^A-Za-z0-9\s]";
					strPre = @"[A-Za-z0-9\s]";
					break;
				case CharacterClass.Specific_Characters:
					// The user's characters form the expanded class and its negation forms the
					// neighbour class, so any other character counts as a boundary.
					strCharExp = @"[" + m_strSpecificChars.EscapeRegex() + @"]";
					strPre = @"[^" + m_strSpecificChars.EscapeRegex() + @"]";
					break;
				default:
					// Any other class returns early with both regexes left null, so ProcessString
					// only trims.
					return;
			}

			// What position are we meant to be dealing with?
			if (m_pExpWhere != Placement.After)
			{
				sbBuilder.Length = 0;
				// Parse expression for before.
				sbBuilder.Append(@"(?<pre>");
				sbBuilder.Append(strPre);
				sbBuilder.Append(@")");
				sbBuilder.Append(@"(?<char>");
				sbBuilder.Append(strCharExp);
				// The + makes one separator go in per run rather than per character, so "xAB"
				// becomes "x AB" and not "x A B".
				sbBuilder.Append(@"+)");
				m_reExpandBefore = new Regex(sbBuilder.ToString(), RegexOptions.Compiled | RegexOptions.Singleline);

				sbBuilder.Length = 0;
				// Replace before.
				sbBuilder.Append(@"${pre}");
				// An empty SpaceCharacters defaults to one space. Other text goes through
				// EscapeRegexReplace because it lands in a substitution string, where $ sequences
				// have meaning.
				sbBuilder.Append(string.IsNullOrEmpty(m_strSpaceChars) ? @" " : m_strSpaceChars.EscapeRegexReplace());
				sbBuilder.Append(@"${char}");
				m_strReplaceBefore = sbBuilder.ToString();
			}

			// Any value other than After builds the before regex, and any value other than Before
			// builds the after regex, so a value that is neither builds both.
			if (m_pExpWhere != Placement.Before)
			{
				sbBuilder.Length = 0;
				// Parse expression for after.
				sbBuilder.Append(@"(?<char>");
				sbBuilder.Append(strCharExp);
				sbBuilder.Append(@"+)");
				sbBuilder.Append(@"(?<pst>");
				sbBuilder.Append(strPre);
				sbBuilder.Append(@")");
				m_reExpandAfter = new Regex(sbBuilder.ToString(), RegexOptions.Compiled | RegexOptions.Singleline);

				sbBuilder.Length = 0;
				// Replace after.
				sbBuilder.Append(@"${char}");
				sbBuilder.Append(string.IsNullOrEmpty(m_strSpaceChars) ? @" " : m_strSpaceChars.EscapeRegexReplace());
				sbBuilder.Append(@"${pst}");
				m_strReplaceAfter = sbBuilder.ToString();
			}
		}
	}
}
