using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace Welmelio.Renamer.Engine.Shared;

/// <summary>
/// Builds the expressions that find numbers in names.
/// </summary>
public static class NumberHelper
{
    /// <summary>
    /// Regular expression text that matches one number written in the given format. Decimals use
    /// the culture's group and decimal separators, so "1,234.5" is one number under en-US and
    /// "1.234,5" is one under de-DE. Roman numerals match only as whole words, so the letters of
    /// an ordinary word are not read as a number. NonDigits matches digits of other scripts, such
    /// as "١٢", that are not 0-9. The text never matches an empty string.
    /// </summary>
    public static string GetNumberMatchExpression(NumberFormat nfFormat, CultureInfo ciRegion)
    {
        NumberFormatInfo nfiFormat = (ciRegion ?? CultureInfo.CurrentCulture).NumberFormat;
        StringBuilder sbBuilder = new StringBuilder();

        switch (nfFormat)
        {
            case NumberFormat.Whole:
                sbBuilder.Append(@"[0-9]+");
                break;
            case NumberFormat.Decimal:
                sbBuilder.Append(@"[0-9]+");
                // Groups of three digits follow the first digits, e.g. "12,345,678".
                if (!string.IsNullOrEmpty(nfiFormat.NumberGroupSeparator))
                {
                    sbBuilder.Append(@"(?:");
                    sbBuilder.Append(Regex.Escape(nfiFormat.NumberGroupSeparator));
                    sbBuilder.Append(@"[0-9]{3})*");
                }
                sbBuilder.Append(@"(?:");
                sbBuilder.Append(Regex.Escape(nfiFormat.NumberDecimalSeparator));
                sbBuilder.Append(@"[0-9]+)?");
                break;
            case NumberFormat.Roman_Numeral:
                // Every part is optional, so the look-ahead and look-behind make the numeral start
                // and end on a numeral letter and never match nothing.
                sbBuilder.Append(@"\b(?=[MDCLXVI])M{0,4}(?:CM|CD|D?C{0,3})(?:XC|XL|L?X{0,3})(?:IX|IV|V?I{0,3})(?<=[MDCLXVI])\b");
                break;
            case NumberFormat.NonDigits:
                sbBuilder.Append(@"[\d-[0-9]]+");
                break;
        }

        return sbBuilder.ToString();
    }
}
