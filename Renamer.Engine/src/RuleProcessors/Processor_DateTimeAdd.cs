/*
 * Inserts a date and time into a name. Initialize builds a composite format string once in the
 * constructor. Each ProcessString call then picks the current time or one of the file's
 * timestamps, formats it with the rule's culture, swaps out slashes and colons, adds padding text,
 * and lets AddTextAction place the result in the source. The instance buffer is shared by
 * Initialize and every call and is cleared before each use.
 */
namespace WelmeLio.Renamer.Engine.RuleProcessors
{
    using System;
    using System.Globalization;
    using System.Text;

    using Rules;

    public class Processor_DateTimeAdd : Processor_Base
    {
        private readonly Rule_DateTimeAdd.Source m_srcFrom;
        private readonly Rule_DateTimeAdd.Format m_fmtDisplay;
        private readonly string m_strDisplay;
        private readonly CultureInfo m_ciRegion;
        private readonly string m_strTextPadding;
        private readonly AddTextAction m_ataAdd;
        private readonly StringBuilder m_sbBuffer = new StringBuilder();
        /// <summary>
        /// Composite format such as "{0:D}", set once by Initialize and reused for every file.
        /// </summary>
        private string m_strFormat;
        public Processor_DateTimeAdd(RenameFileCollection rfcFiles, Rule_DateTimeAdd rbBuild)
            : base(rfcFiles, rbBuild)
        {
            m_srcFrom = rbBuild.From;
            m_fmtDisplay = rbBuild.Display;
            m_strDisplay = rbBuild.DisplayManual;
            m_ciRegion = rbBuild.Region;
            m_strTextPadding = rbBuild.TextPadding;
            m_ataAdd = new AddTextAction(rbBuild.Position);
            Initialize();
        }
        /// <summary>
        /// The default branch covers the current-time source and any source value not listed, so an
        /// unknown value gives DateTime.Now.
        /// </summary>
        protected override string ProcessString(ProcessorContext fiFile, string strSource)
        {
            DateTime dtSourceDateTime;
            switch (m_srcFrom)
            {
                default:
                    dtSourceDateTime = System.DateTime.Now;
                    break;
                case Rule_DateTimeAdd.Source.File_Created:
                    dtSourceDateTime = fiFile.File.Physical.Created;
                    break;
                case Rule_DateTimeAdd.Source.File_Modified:
                    dtSourceDateTime = fiFile.File.Physical.LastModified;
                    break;
                case Rule_DateTimeAdd.Source.File_Last_Accessed:
                    dtSourceDateTime = fiFile.File.Physical.LastAccessed;
                    break;
            }
            string strResult;
            try
            {
                m_sbBuffer.Length = 0;
                // The date is formatted with the rule's culture. Slashes then become dashes and
                // colons become dots, so "12/03/2024 10:30" comes out as "12-03-2024 10.30". An
                // invalid custom format throws FormatException here.
                m_sbBuffer.AppendFormat(m_ciRegion, m_strFormat, dtSourceDateTime);
                // replace invalid characters
                m_sbBuffer.Replace('/', '-');
                m_sbBuffer.Replace(':', '.');
                // padding
                switch (m_ataAdd.TextAction)
                {
                    // Only AddFront and AddEnd get padding; other actions take the bare date.
                    // Padding goes before the date when IsAtStart returns false for the source and
                    // current text length, and after it when IsAtEnd does. IsAtEnd sees the length
                    // after any front padding has been added.
                    case AddTextAction.Action.AddEnd:
                    case AddTextAction.Action.AddFront:
                        // add padding text at start
                        if (!m_ataAdd.IsAtStart(strSource, m_sbBuffer.Length))
                        {
                            m_sbBuffer.Insert(0, m_strTextPadding);
                        }
                        // add padding text to end
                        if (!m_ataAdd.IsAtEnd(strSource, m_sbBuffer.Length))
                        {
                            m_sbBuffer.Append(m_strTextPadding);
                        }
                        break;
                }
                strResult = m_sbBuffer.ToString();
            }
            catch (FormatException)
            {
                // A bad format gives the placeholder "???", which still goes through Process below
                // and ends up in the name.
                strResult = "???";
            }
            return m_ataAdd.Process(strSource, strResult);
        }
        /// <summary>
        /// Wraps one specifier in "{0:...}". Long_date gives "{0:D}", and Custom with "yyyyMMdd"
        /// gives "{0:yyyyMMdd}". Any format value not listed falls back to "{0:d}", the short date.
        /// </summary>
        private void Initialize()
        {
            m_sbBuffer.Length = 0;
            m_sbBuffer.Append("{0:");
            switch (m_fmtDisplay)
            {
                default:
                    m_sbBuffer.Append("d");
                    break;
                case Rule_DateTimeAdd.Format.Long_date:
                    m_sbBuffer.Append("D");
                    break;
                case Rule_DateTimeAdd.Format.Full_short_time:
                    m_sbBuffer.Append("f");
                    break;
                case Rule_DateTimeAdd.Format.Full_long_time:
                    m_sbBuffer.Append("F");
                    break;
                case Rule_DateTimeAdd.Format.General_short_time:
                    m_sbBuffer.Append("g");
                    break;
                case Rule_DateTimeAdd.Format.General_long_time:
                    m_sbBuffer.Append("G");
                    break;
                case Rule_DateTimeAdd.Format.Month_day:
                    m_sbBuffer.Append("M");
                    break;
                case Rule_DateTimeAdd.Format.Internet:
                    m_sbBuffer.Append("R");
                    break;
                case Rule_DateTimeAdd.Format.Sortable:
                    // Sortable uses a fixed pattern with dots between the time parts, so its
                    // output holds no colons even before the replacements in ProcessString.
                    m_sbBuffer.Append("yyyy-MM-dd HH.mm.ss");
                    break;
                case Rule_DateTimeAdd.Format.Short_time:
                    m_sbBuffer.Append("t");
                    break;
                case Rule_DateTimeAdd.Format.Long_time:
                    m_sbBuffer.Append("T");
                    break;
                case Rule_DateTimeAdd.Format.Year_month:
                    m_sbBuffer.Append("Y");
                    break;
                case Rule_DateTimeAdd.Format.Custom:
                    m_sbBuffer.Append(m_strDisplay);
                    break;
            }
            m_sbBuffer.Append("}");
            m_strFormat = m_sbBuffer.ToString();
        }
    }
}
