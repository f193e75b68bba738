/*
 * Finds date-like runs of digits in a name, parses them with the match culture, and rewrites the
 * chosen ones. Initialize builds one regex for the dates, plus an optional time, and one output
 * format, both from the rule settings. ProcessString walks the matches in order and copies the
 * text between them unchanged. Each match that parses and passes the selection rule (a given date,
 * the Nth match from either end, or all) is replaced, shifted or kept, then written in the output
 * format and culture. All other matches are copied as found.
 */
namespace WelmeLio.Renamer.Engine.RuleProcessors
{
    using System;
    using System.Globalization;
    using System.Text;
    using System.Text.RegularExpressions;

    using Rules;

    public class Processor_DateTimeReplace : Processor_Base
    {
        private readonly Rule_DateTimeReplace.ReplaceMatch m_rmMatch;
        private DateTime m_dtMatchDateTime;
        private readonly bool m_bMatchIncludeTime;
        private readonly bool m_bMatchWholeDateTime;
        private readonly CultureInfo m_ciMatchRegion;
        private readonly int m_intMatchOffset;
        private readonly Rule_DateTimeReplace.OffsetPosition m_opMatchOffsetAnchor;

        private readonly Rule_DateTimeReplace.ReplaceOperation m_roAction;
        private DateTime m_dtActionDateTime;
        private readonly bool m_bActionIncludeTime;
        private readonly TimeSpan m_tsActionTimeSpan;

        private readonly Rule_DateTimeReplace.Format m_fmtOutput;
        private readonly string m_strFormatCustom;
        private readonly CultureInfo m_ciFormatRegion;
        /// <summary>
        /// Output composite format, built once by Initialize from the output format setting.
        /// </summary>
        private string m_strFormat;
        /// <summary>
        /// Date (and optional time) pattern, built once by Initialize; its named groups "date" and
        /// "time" are read in ProcessString.
        /// </summary>
        private Regex m_reDateTime;
        /// <summary>
        /// Matches each run of non-digits, so a separator with spaces around it, such as " - ", is
        /// replaced as one unit.
        /// </summary>
        private readonly Regex m_reNotNumbers = new Regex("[^0-9]+", RegexOptions.Compiled);
        private readonly StringBuilder m_sbBuffer = new StringBuilder();
        public Processor_DateTimeReplace(RenameFileCollection rfcFiles, Rule_DateTimeReplace rbBuild)
            : base(rfcFiles, rbBuild)
        {
            m_rmMatch = rbBuild.Match;
            m_dtMatchDateTime = rbBuild.MatchDateTime;
            m_bMatchIncludeTime = rbBuild.MatchIncludeTime;
            m_bMatchWholeDateTime = rbBuild.MatchWholeDateTime;
            m_ciMatchRegion = rbBuild.MatchRegion;
            m_intMatchOffset = rbBuild.MatchOffset;
            m_opMatchOffsetAnchor = rbBuild.MatchOffsetAnchor;

            m_roAction = rbBuild.Action;
            m_dtActionDateTime = rbBuild.ActionDateTime;
            m_bActionIncludeTime = rbBuild.ActionIncludeTime;
            m_tsActionTimeSpan = rbBuild.ActionTimeSpan;

            m_fmtOutput = rbBuild.OutputFormat;
            m_strFormatCustom = rbBuild.FormatCustom;
            m_ciFormatRegion = rbBuild.FormatRegion;
            Initialize();
        }
        protected override string ProcessString(ProcessorContext fiFile, string strSource)
        {
            // When matching a given date that is still DateTime.MinValue, the text is returned
            // unchanged and no regex search runs.
            if (m_rmMatch == Rule_DateTimeReplace.ReplaceMatch.DateTime
                && m_dtMatchDateTime == DateTime.MinValue)
            {
                return strSource;
            }
            m_sbBuffer.Length = 0;
            MatchCollection mcMatches = m_reDateTime.Matches(strSource);
            int intFindAt = -1;
            int intLastFound = 0;
            // intFindAt is the zero-based match to change. From the front, offset 0 is the first
            // match. From the end, with 4 matches and offset 0, it is 4 - 0 - 1 = 3, the last one.
            // For other modes it stays -1 and is never used.
            if (m_rmMatch == Rule_DateTimeReplace.ReplaceMatch.Offset)
            {
                switch (m_opMatchOffsetAnchor)
                {
                    case Rule_DateTimeReplace.OffsetPosition.Front:
                        intFindAt = m_intMatchOffset;
                        break;
                    case Rule_DateTimeReplace.OffsetPosition.End:
                        intFindAt = mcMatches.Count - m_intMatchOffset - 1;
                        break;
                }
            }
            string strDate;
            DateTime dtDateTime;
            // Each pass copies the text since the previous match, then the match itself, either
            // rewritten or as found. intLastFound marks where the copying resumes.
            for (int nIndex = 0; nIndex < mcMatches.Count; nIndex++)
            {
                Match mItem = mcMatches[nIndex];
                Group gWholeMatch = mItem.Groups[0];
                // is other text between this match and the last?
                m_sbBuffer.Append(strSource.Substring(intLastFound, gWholeMatch.Index - intLastFound));
                #region Parse Date
                // remove invalid date time chars
                strDate = m_reNotNumbers.Replace(mItem.Groups["date"].Value, m_ciMatchRegion.DateTimeFormat.DateSeparator);
                // Separators are turned into the match culture's own: for a culture using "/" and
                // ":", "2021_03_15" becomes "2021/03/15" and "10-30" becomes "10:30", joined by a
                // space. The time group exists only when Initialize built the regex with the same
                // flag.
                if (m_bMatchIncludeTime)
                {
                    strDate += " ";
                    strDate += m_reNotNumbers.Replace(mItem.Groups["time"].Value, m_ciMatchRegion.DateTimeFormat.TimeSeparator);
                }
                // bDoFormat stays false when parsing fails, so a match that is not a real date,
                // such as "2021.13.45", is copied unchanged.
                bool bDoFormat = false;
                // matched date
                if (DateTime.TryParse(strDate,
                        m_ciMatchRegion,
                        DateTimeStyles.AllowLeadingWhite | DateTimeStyles.AllowTrailingWhite | DateTimeStyles.AllowInnerWhite
                        | DateTimeStyles.AssumeLocal,
                        out dtDateTime))
                {   // should we replace
                    switch (m_rmMatch)
                    {
                        // Every parsed date is compared with the match date; when time is
                        // excluded, only the calendar date is compared.
                        case Rule_DateTimeReplace.ReplaceMatch.DateTime:
                            // Time is compared only when the match includes time; otherwise just
                            // the calendar date must match.
                            bDoFormat = m_bMatchIncludeTime
                                            ? dtDateTime == m_dtMatchDateTime
                                            : dtDateTime.Date == m_dtMatchDateTime.Date;
                            break;
                        case Rule_DateTimeReplace.ReplaceMatch.Offset:
                            // nIndex counts every regex match, including those that failed to
                            // parse, so the offset can land on an unparsable match, which then
                            // stays unchanged.
                            bDoFormat = (nIndex == intFindAt);
                            break;
                        case Rule_DateTimeReplace.ReplaceMatch.All:
                            bDoFormat = true;
                            break;
                    }
                }
                #endregion
                #region DateTime = new date
                // replace with new date
                if (bDoFormat)
                {
                    // perform operation
                    switch (m_roAction)
                    {
                        case Rule_DateTimeReplace.ReplaceOperation.Replace:
                            // Without action time, the new date keeps the matched time of day.
                            // With a match of 2020-01-05 14:30 and an action date of 2023-06-01,
                            // the result is 2023-06-01 14:30.
                            dtDateTime = m_bActionIncludeTime
                                             ? m_dtActionDateTime
                                             : (m_dtActionDateTime.Date + dtDateTime.TimeOfDay);
                            break;
                        case Rule_DateTimeReplace.ReplaceOperation.Add:
                            // Add and Subtract move the parsed value by the rule's span, for
                            // example +1 day turns 2021-03-15 into 2021-03-16.
                            dtDateTime += m_tsActionTimeSpan;
                            break;
                        case Rule_DateTimeReplace.ReplaceOperation.Subtract:
                            dtDateTime -= m_tsActionTimeSpan;
                            break;
                        // Keep_Match leaves the value as parsed, so only its formatting changes.
                        case Rule_DateTimeReplace.ReplaceOperation.Keep_Match:
                            break;
                    }
                    // add to buffer
                    try
                    {
                        // Output uses its own culture, which can differ from the culture used for
                        // parsing; an invalid custom format writes "???" in place of the date.
                        m_sbBuffer.AppendFormat(m_ciFormatRegion, m_strFormat, dtDateTime);
                    }
                    catch (FormatException)
                    {
                        m_sbBuffer.Append("???");
                    }
                }
                else
                {   // no change, just add the original date
                    // Unselected or unparsable matches keep their exact original text, including
                    // spacing and separators.
                    m_sbBuffer.Append(gWholeMatch.Value);
                }
                #endregion
                intLastFound = gWholeMatch.Index + gWholeMatch.Length;
            }
            // The text after the last match is copied; with no matches, this copies the whole
            // source.
            m_sbBuffer.Append(strSource.Substring(intLastFound, strSource.Length - intLastFound));
            return m_sbBuffer.ToString();
        }
        /// <summary>
        /// Runs once, from the constructor; the null checks mean a second call would leave the
        /// regex and format already built.
        /// </summary>
        private void Initialize()
        {
            if (m_reDateTime == null)
            {
                m_sbBuffer.Length = 0;
                // With whole-date matching, \b anchors both ends, so digits joined to letters or
                // other digits, as in "x2021-03-15", do not match.
                if (m_bMatchWholeDateTime)
                {   // only matches at word boundarys
                    m_sbBuffer.Append(@"\b");
                }
                m_sbBuffer.Append(@"(");
                // The date is 1 to 4 digits, one non-digit separator, 1 to 2 digits, one
                // separator, and 1 to 4 digits, with optional spaces around each separator.
                // "2021-3-15" and "15 / 03 / 2021" both match.
                m_sbBuffer.Append(@"(?<date>[0-9]{1,4}\s*[^0-9]{1}\s*[0-9]{1,2}\s*[^0-9]{1}\s*[0-9]{1,4})");
                if (m_bMatchIncludeTime)
                {
                    // The time needs at least one whitespace after the date, then hours and
                    // minutes, with seconds optional: "10.30" and "10:30:45" both match.
                    m_sbBuffer.Append(@"\s+");
                    m_sbBuffer.Append(@"(?<time>[0-9]{1,2}\s*[^0-9]{1}\s*[0-9]{1,2}(\s*[^0-9]{1}\s*[0-9]{1,2})?)");
                }
                m_sbBuffer.Append(@")");
                if (m_bMatchWholeDateTime)
                {   // only matches at word boundarys
                    m_sbBuffer.Append(@"\b");
                }
                m_reDateTime = new Regex(m_sbBuffer.ToString(), RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.Singleline);
            }
            // create coded output string
            if (m_strFormat == null)
            {
                // Built like the date-add format: Long_date gives "{0:D}", Custom wraps the custom
                // text, and any format value not listed gives "{0:d}".
                m_sbBuffer.Length = 0;
                m_sbBuffer.Append("{0:");
                switch (m_fmtOutput)
                {
                    default:
                        m_sbBuffer.Append("d");
                        break;
                    case Rule_DateTimeReplace.Format.Long_date:
                        m_sbBuffer.Append("D");
                        break;
                    case Rule_DateTimeReplace.Format.Full_short_time:
                        m_sbBuffer.Append("f");
                        break;
                    case Rule_DateTimeReplace.Format.Full_long_time:
                        m_sbBuffer.Append("F");
                        break;
                    case Rule_DateTimeReplace.Format.General_short_time:
                        m_sbBuffer.Append("g");
                        break;
                    case Rule_DateTimeReplace.Format.General_long_time:
                        m_sbBuffer.Append("G");
                        break;
                    case Rule_DateTimeReplace.Format.Month_day:
                        m_sbBuffer.Append("M");
                        break;
                    case Rule_DateTimeReplace.Format.Internet:
                        m_sbBuffer.Append("R");
                        break;
                    case Rule_DateTimeReplace.Format.Sortable:
                        m_sbBuffer.Append("yyyy-MM-dd HH.mm.ss");
                        break;
                    case Rule_DateTimeReplace.Format.Short_time:
                        m_sbBuffer.Append("t");
                        break;
                    case Rule_DateTimeReplace.Format.Long_time:
                        m_sbBuffer.Append("T");
                        break;
                    case Rule_DateTimeReplace.Format.Year_month:
                        m_sbBuffer.Append("Y");
                        break;
                    case Rule_DateTimeReplace.Format.Custom:
                        m_sbBuffer.Append(m_strFormatCustom);
                        break;
                }
                m_sbBuffer.Append("}");
                m_strFormat = m_sbBuffer.ToString();
            }
        }
    }
}
