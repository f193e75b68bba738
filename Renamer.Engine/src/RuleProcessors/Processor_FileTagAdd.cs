/*
 * Inserts the value of one file tag into a name when the file's category equals the rule's
 * category. The tag value is turned to text, spaced by an extension method, and replaced by the
 * rule's empty text when blank. Padding is then added for front and end placement, and
 * AddTextAction places the result. Files without tag values, a rule without a tag, or a different
 * category leave the name unchanged.
 */
namespace WelmeLio.Renamer.Engine.RuleProcessors
{
    using WelmeLio.Core.IO.FileTags;
    using WelmeLio.Core.Text.Extensions;
    using Rules;
    using System.Text;
    public class Processor_FileTagAdd : Processor_Base
    {
        private readonly TagID _tidTag;
        private readonly FileDisposition _tcCategory;
        private readonly string _strEmptyText;
        private readonly string _strTextPadding;
        private readonly AddTextAction _ataAdd;
        private readonly StringBuilder _sbBuffer = new StringBuilder();
        public Processor_FileTagAdd(RenameFileCollection rfcFiles, Rule_FileTagAdd rbBuild)
            : base(rfcFiles, rbBuild)
        {
            _tidTag = rbBuild.Tag;
            _tcCategory = rbBuild.Category;
            _strEmptyText = rbBuild.EmptyText;
            _strTextPadding = rbBuild.TextPadding;
            _ataAdd = new AddTextAction(rbBuild.Position);
        }
        protected override string ProcessString(ProcessorContext fiFile, string strSource)
        {
            // A rule with no tag chosen changes nothing.
            if (_tidTag == null)
            {
                return strSource;
            }
            if (fiFile.File.Physical.TagValues == null)
            {
                return strSource;
            }
            // Only files whose category equals the rule's category are changed; all others fall
            // through to the unchanged source at the end.
            if (fiFile.File.Physical.FileCategory == _tcCategory)
            {
                object objValue;
                string strValue = string.Empty;
                objValue = fiFile.File.Physical.TagValues[_tidTag].Value;
                // A null tag value leaves strValue empty, so the empty text below is used.
                if (objValue != null)
                {
                    strValue = objValue.ToString().AddSpaces();
                }
                // The fallback applies to a null value and to one whose text is empty.
                if (string.IsNullOrEmpty(strValue))
                {
                    strValue = _strEmptyText;
                }
                // With both the value and the empty text empty, the source is returned as it is
                // and nothing is inserted.
                if (!string.IsNullOrEmpty(strValue))
                {
                    _sbBuffer.Length = 0;
                    _sbBuffer.Append(strValue);
                    // Padding follows the same rules as the date and number processors: only
                    // AddEnd and AddFront pad, and each side is checked with IsAtStart or IsAtEnd
                    // against the length so far.
                    switch (_ataAdd.TextAction)
                    {
                        case AddTextAction.Action.AddEnd:
                        case AddTextAction.Action.AddFront:
                            // add padding text at the front
                            if (!_ataAdd.IsAtStart(strSource, _sbBuffer.Length))
                            {
                                _sbBuffer.Insert(0, _strTextPadding);
                            }
                            // add padding text at the end
                            if (!_ataAdd.IsAtEnd(strSource, _sbBuffer.Length))
                            {
                                _sbBuffer.Append(_strTextPadding);
                            }
                            break;
                    }
                    return _ataAdd.Process(strSource, _sbBuffer.ToString());
                }
            }
            return strSource;
        }
    }
}
