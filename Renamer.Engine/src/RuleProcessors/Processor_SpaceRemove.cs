/*
 * Trims a set of characters from the front and end of a name, then removes or collapses runs of
 * them inside it. Initialize turns the set into a char array for TrimStart and TrimEnd and into a
 * lookaround regex for interior runs. The steps run as front, end, then centre. An empty set
 * returns the name unchanged.
 */
using Welmelio.Renamer.Engine.Shared;

using WelmeLio.Core.Text.Extensions;

using System.Text.RegularExpressions;

namespace WelmeLio.Renamer.Engine.RuleProcessors
{
	public class Processor_SpaceRemove : Processor_Base
	{
		private readonly string                m_strTrim;
		private readonly bool							m_bTrimFront;
		private readonly bool							m_bTrimEnd;
		private readonly TrimCentre					m_teAction;
		private readonly string							m_strCollapseTo;

		private char[]							m_acTrim;
		private Regex							m_reCentre;

		public Processor_SpaceRemove(RenameFileCollection rfcFiles, Rules.Rule_SpaceRemove rbBuild) : base(rfcFiles, rbBuild)
		{
			m_strTrim			= rbBuild.TrimCharacters;
			m_bTrimFront		= rbBuild.TrimFront;
			m_bTrimEnd			= rbBuild.TrimEnd;
			m_teAction			= rbBuild.CentreAction;
			m_strCollapseTo		= rbBuild.CentreCollapseTo;
			
			Initialize();
		}

		protected override string ProcessString(ProcessorContext fiFile, string strSource)
		{
			string strResult = strSource;

			if (!string.IsNullOrEmpty(m_strTrim))
			{
				if (m_bTrimFront)
				{
					// TrimStart removes every leading character in the set, not only the first
					// one.
					strResult = strResult.TrimStart(m_acTrim);
				}
				if (m_bTrimEnd)
				{
					strResult = strResult.TrimEnd(m_acTrim);
				}
				switch (m_teAction)
				{
					case TrimCentre.Collapse:						
						// With set "_" and collapse text "-", "a___b" becomes "a-b"; each interior
						// run is replaced by one copy.
						strResult = m_reCentre.Replace(strResult, m_strCollapseTo);
						break;
					case TrimCentre.Remove:
						strResult = m_reCentre.Replace(strResult, string.Empty);
						break;
					case TrimCentre.Leave:
						break;
				}
			}
			return strResult;
		}

		private void Initialize()
		{
			// An empty set leaves m_acTrim and m_reCentre null, and the matching check in
			// ProcessString keeps them from being used.
			if (!string.IsNullOrEmpty(m_strTrim))
			{
				m_acTrim			= m_strTrim.ToCharArray();
				// The lookarounds need another character on both sides, which keeps runs touching
				// either end of the name out of the centre pass, so front and end trimming stay
				// independent.
				string strTrim		= m_strTrim.EscapeRegex();
				m_reCentre			= new Regex(@"(?<=[^" + strTrim + @"])[" + strTrim + @"]+(?=[^" + strTrim + @"])", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);
			}
		}
	}
}
