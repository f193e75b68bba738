/*
 * Strips numbers from a name. The constructor copies the rule's settings and then calls
 * Initialize, which reads those fields to build three regexes from one number pattern.
 * ProcessString runs the front pass, then the end pass, then the centre pass, each on the output
 * of the one before.
 */
using Welmelio.Renamer.Engine.Shared;

using System.Globalization;
using System.Text.RegularExpressions;

namespace WelmeLio.Renamer.Engine.RuleProcessors
{
	public class Processor_NumbersRemove : Processor_Base
	{
		private readonly NumberFormat           m_numberFormat;
		private readonly CultureInfo            m_ciParseRegion;
		private readonly bool                   m_bRemoveFront;
		private readonly bool                   m_bRemoveEnd;
		/// <summary>
		/// Chooses what the centre pass does; m_strCollapseTo is used only when this is Collapse.
		/// </summary>
		private readonly Rules.Rule_NumbersRemove.RemoveCentre  m_teAction;
		private readonly string                      m_strCollapseTo;
		private readonly bool                   m_bIncludeNonChars;
		private Regex                m_reFront;
		private Regex                m_reCentre;
		private Regex                m_reEnd;

		public Processor_NumbersRemove(RenameFileCollection rfcFiles, Rules.Rule_NumbersRemove rbBuild) : base(rfcFiles, rbBuild)
		{
			m_numberFormat      = rbBuild.NumberFormat;
			m_ciParseRegion      = rbBuild.ParseRegion;
			m_bRemoveFront      = rbBuild.RemoveFront;
			m_bRemoveEnd        = rbBuild.RemoveEnd;
			m_teAction          = rbBuild.CentreAction;
			m_strCollapseTo     = rbBuild.CentreCollapseTo;
			m_bIncludeNonChars	= rbBuild.IncludeNonChars;
			Initialize();
		}

		protected override string ProcessString(ProcessorContext fiFile, string strSource)
		{
			string strResult = strSource;
			if (m_bRemoveFront)
			{
				strResult = m_reFront.Replace(strResult, string.Empty);
			}
			if (m_bRemoveEnd)
			{
				strResult = m_reEnd.Replace(strResult, string.Empty);
			}
			// The centre regex has no anchors, so Remove or Collapse also reaches numbers at
			// either end that the front or end pass left in place, for example when RemoveFront is
			// off.
			switch (m_teAction)
			{
				case Rules.Rule_NumbersRemove.RemoveCentre.Collapse:
					// Because the group is repeated with +, each run of back-to-back numbers
					// becomes a single copy of the collapse text rather than one copy per number.
					strResult = m_reCentre.Replace(strResult, m_strCollapseTo);
					break;
				case Rules.Rule_NumbersRemove.RemoveCentre.Remove:
					strResult = m_reCentre.Replace(strResult, string.Empty);
					break;
				case Rules.Rule_NumbersRemove.RemoveCentre.Leave:
					break;
			}
			return strResult;
		}

		private void Initialize()
		{
			string strNMExp;
			// Optional include surrounding blank characters.
			if (m_bIncludeNonChars)
			{
				// \W* takes any run of non-word characters on each side, so separators such as " -
				// " or "_" are removed along with the number.
				strNMExp = "\\W*" + NumberHelper.GetNumberMatchExpression(m_numberFormat, m_ciParseRegion) + "\\W*";
			}
			else
			{
				strNMExp = NumberHelper.GetNumberMatchExpression(m_numberFormat, m_ciParseRegion);
			}
			// Create the regular expressions to find.
			m_reFront	= new Regex(@"^" + strNMExp, RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);
			// The (...)+ form makes one match span several adjacent numbers, which is what lets
			// Collapse write the collapse text once per run.
			m_reCentre	= new Regex(@"(" + strNMExp + ")+", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);
			// As with the front pattern, the anchor lets Replace remove at most one number, the
			// one ending the name.
			m_reEnd		= new Regex(strNMExp + "$", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);
		}
	}
}
