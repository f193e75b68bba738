/*
 * Applies a list of find-and-replace pairs to a name in order. The constructor turns each lookup
 * entry into a regex, using the rule's case, whole-word and search-type settings; ProcessString
 * then runs every pair over the text.
 */
namespace WelmeLio.Renamer.Engine.RuleProcessors
{
    using System.Collections.Generic;
    using System.Text.RegularExpressions;

    using Welmelio.Renamer.Engine.Shared;
    using WelmeLio.Renamer.Engine.Rules;

    public class Processor_TextReplaceBulk : Processor_Base
    {
        private readonly List<KeyValuePair<Regex, string>> _listRepace;
        private readonly bool _bMatchCase;
        private readonly bool _bWholeWord;
        private readonly SearchOptions _soOptions;
        public Processor_TextReplaceBulk(RenameFileCollection rfcFiles, Rule_TextReplaceBulk rbBuild)
            : base(rfcFiles, rbBuild)
        {
            _listRepace = new List<KeyValuePair<Regex, string>>();
            _bMatchCase = rbBuild.MatchCase;
            _bWholeWord = rbBuild.WholeWord;
            _soOptions = rbBuild.SearchType;
            Initialize(rbBuild.LookupList);
        }
        protected override string ProcessString(ProcessorContext fiFile, string strSource)
        {
            string strOut = strSource;
            // Pairs run in list order on the previous result, so they chain: with "a"→"b" then
            // "b"→"c", "a" ends as "c". Regex.Replace reads $ sequences in the replacement text as
            // substitutions.
            foreach (KeyValuePair<Regex, string> kvpItem in _listRepace)
            {
                strOut = kvpItem.Key.Replace(strOut, kvpItem.Value);
            }
            return strOut;
        }
        private void Initialize(LookupEntryCollection lookups)
        {
            Regex reFind;
            foreach (LookupEntry leEntry in lookups)
            {
                // Entries for which CreateFindExpression returns null are skipped and take no part
                // in replacing.
                reFind = TextHelper.CreateFindExpression(leEntry.Find, _bMatchCase, _bWholeWord, _soOptions);
                if (reFind != null)
                    _listRepace.Add(new KeyValuePair<Regex, string>(reFind, leEntry.Replace));
            }
        }
    }
}
