/*
 * Reverses the order of characters in a name: in the whole text, or in a window of given length
 * counted from the start or from the end. The window is clipped to the text, and windows shorter
 * than two characters leave it unchanged.
 */
namespace WelmeLio.Renamer.Engine.RuleProcessors
{
    using System;

    using Welmelio.Renamer.Engine.Shared;
    using Rules;

    public class Processor_TextReverse : Processor_Base
    {
        private readonly ReverseAction _reverseAction;
        private readonly int _nOffset;
        private readonly int _nLength;
        public Processor_TextReverse(RenameFileCollection rfcFiles, Rule_TextReverse rbBuild)
            : base(rfcFiles, rbBuild)
        {
            _reverseAction = rbBuild.Action;
            _nOffset = rbBuild.Offset;
            _nLength = rbBuild.Length;
        }
        protected override string ProcessString(ProcessorContext fiFile, string strSource)
        {
            string strReversed = string.Empty;
            int nStartIndex = 0;
            int nCount = 0;
            switch (_reverseAction)
            {
                case ReverseAction.Everything:
                default:
                    nStartIndex = 0;
                    nCount = strSource.Length;
                    break;
                case ReverseAction.FromStart:
                    nStartIndex = _nOffset;
                    nCount = _nLength;
                    break;
                case ReverseAction.FromEnd:
                    // FromEnd counts the window back from the last character: with length 10, offset 2
                    // and length 3, the start is 10 - 2 - 3 = 5, so characters 5..7 are reversed.
                    nStartIndex = strSource.Length - _nOffset - _nLength;
                    nCount = _nLength;
                    break;
            }
            // The window is clipped to the text. From the start with offset 8 and length 5 on 10
            // characters, the start stays 8 and the count drops to 2. From the end with 4
            // characters, offset 2 and length 3, the start of -1 becomes 0 and the count stays 3,
            // covering characters 0 to 2.
            nStartIndex = Math.Min(nStartIndex, strSource.Length);
            nStartIndex = Math.Max(nStartIndex, 0);
            nCount = Math.Min(nCount, (strSource.Length - nStartIndex));
            nCount = Math.Max(nCount, 0);
            // Reversing zero or one character would change nothing, so the source is returned as
            // is.
            if (nCount > 1)
            {
                char[] achrChars = strSource.ToCharArray();
                Array.Reverse(achrChars, nStartIndex, nCount);
                strReversed = new string(achrChars);
            }
            else
            {
                strReversed = strSource;
            }
            return strReversed;
        }
    }
}
