/*
 * Changes the letter case of whatever part of the name the base class passes in, using the case
 * choice stored on the rule.
 */
namespace WelmeLio.Renamer.Engine.RuleProcessors
{
    using WelmeLio.Core.Text.Extensions;
    using Welmelio.Renamer.Engine.Shared;
    using WelmeLio.Renamer.Engine.Rules;

    public class Processor_ChangeCase : Processor_Base
    {
        private readonly CaseChange m_ccNewCase;
        public Processor_ChangeCase(RenameFileCollection rfcFiles, Rule_ChangeCase rbBuild)
            : base(rfcFiles, rbBuild)
        {
            m_ccNewCase = rbBuild.NewCase;
        }
        protected override string ProcessString(ProcessorContext fiFile, string strSource)
        {
            // Upper and Lower use string.ToUpper and ToLower, which follow the current culture.
            // Sentence, Title and Capitalise come from string extension methods. A case value not
            // listed here falls through to an empty string.
            switch (m_ccNewCase)
            {
                case CaseChange.Upper:
                    return strSource.ToUpper();
                case CaseChange.Lower:
                    return strSource.ToLower();
                case CaseChange.Sentence:
                    return strSource.CaseSentence();
                case CaseChange.Title:
                    return strSource.CaseTitle();
                case CaseChange.Capitalise:
                    return strSource.CaseCapitalise();
            }
            return string.Empty;
        }
    }
}
