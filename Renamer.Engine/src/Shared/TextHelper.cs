/*
 * Turns user search text into a Regex. Depending on the option, the text is escaped, used as a
 * pattern, or translated from wildcards, and switches control case matching and whole words.
 */
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using WelmeLio.Core.Text.Extensions;
using WelmeLio.Renamer.Engine.Rules;

namespace Welmelio.Renamer.Engine.Shared;

public static class TextHelper
{
    public static Regex CreateFindExpression(string strSearchFor, bool bMatchCase, bool bWholeWord, SearchOptions soOptions)
    {
        StringBuilder sbBuilder = new StringBuilder();
        // Singleline lets "." match newlines. CultureInvariant makes case-insensitive matching
        // independent of the current culture.
        RegexOptions roOptions = RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.CultureInvariant;

        if(!bMatchCase)
            roOptions |= RegexOptions.IgnoreCase;

        // Word boundaries wrap the whole pattern in a non-capturing group, so for
        // regular-expression input they sit outside any alternation the user wrote.
        if(bWholeWord)
            sbBuilder.Append(@"\b(?:");

        // A SearchOptions value not listed here appends nothing, which leaves an empty pattern or
        // only the word boundaries.
        switch(soOptions)
        {
            case SearchOptions.Normal:
                sbBuilder.Append(Search.EscapeRegex(strSearchFor));
                break;
            case SearchOptions.Regular_Expression:
                sbBuilder.Append(strSearchFor);
                break;
            case SearchOptions.Wildcard:
                sbBuilder.Append(Search.WildCardToRegexString(strSearchFor));
                break;
        }

        if(bWholeWord)
            sbBuilder.Append(@")\b");

        // An invalid pattern, such as an unclosed "(" in regular-expression mode, returns null
        // instead of throwing, so callers must check for null.
        try
        {
            return new Regex(sbBuilder.ToString(), roOptions);
        }
        catch{}

        return null;
    }
}
