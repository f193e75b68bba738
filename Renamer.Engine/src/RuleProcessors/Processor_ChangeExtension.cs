/*
 * Sets, fills in or removes the text it is given, according to the rule's change type and new
 * extension.
 */
namespace WelmeLio.Renamer.Engine.RuleProcessors
{
    using Rules;

    public class Processor_ChangeExtension : Processor_Base
    {
        private readonly Rule_ChangeExtension.ExtensionChange _extensionChange;
        private readonly string _strNewExtension;
        public Processor_ChangeExtension(RenameFileCollection rfcFiles, Rule_ChangeExtension rbBuild)
            : base(rfcFiles, rbBuild)
        {
            _extensionChange = rbBuild.Change;
            _strNewExtension = rbBuild.NewExtension;
        }
        protected override string ProcessString(ProcessorContext fiFile, string strSource)
        {
            switch (_extensionChange)
            {
                case Rule_ChangeExtension.ExtensionChange.Set:
                    return _strNewExtension;
                case Rule_ChangeExtension.ExtensionChange.SetIfEmpty:
                    // Text made only of whitespace counts as empty and is replaced by the new
                    // extension; any other text is kept.
                    return string.IsNullOrWhiteSpace(strSource) ? _strNewExtension : strSource;
                case Rule_ChangeExtension.ExtensionChange.Remove:
                    // An empty result makes ApplyRule leave out the dot as well.
                    return string.Empty;
            }
            return string.Empty;
        }
    }
}
