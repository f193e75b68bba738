using System;
using System.Globalization;
using System.Text;
using System.Xml.Serialization;

using WelmeLio.Renamer.Engine.RuleProcessors;

namespace WelmeLio.Renamer.Engine.Rules
{
  /// <summary>
  ///   Represents a rule that will replace date/time values.
  /// </summary>
  public class Rule_DateTimeReplace : Rule_Base
  {
    #region Types
    /// <summary>
    ///   Types of replace match.
    /// </summary>
    [XmlType(TypeName = "DTR_ReplaceMatch")]
    public enum ReplaceMatch
    {
      /// <summary>
      ///   Match by date and/or time.
      /// </summary>
      DateTime,
      /// <summary>
      ///   Match by offset.
      /// </summary>
      Offset,
      /// <summary>
      ///   Match all.
      /// </summary>
      All
    }

    /// <summary>
    ///   Offset position types.
    /// </summary>
    [XmlType(TypeName = "DTR_OffsetPosition")]
    public enum OffsetPosition
    {
      /// <summary>
      ///   The frontmost date/time value.
      /// </summary>
      Front,
      /// <summary>
      ///   The rearmost date/time value.
      /// </summary>
      End
    }

    /// <summary>
    ///   Types of replace operation.
    /// </summary>
    [XmlType(TypeName = "DTR_ReplaceOperation")]
    public enum ReplaceOperation
    {
      /// <summary>
      ///   Keep matched.
      /// </summary>
      Keep_Match,
      /// <summary>
      ///   Replace.
      /// </summary>
      Replace,
      /// <summary>
      ///   Add.
      /// </summary>
      Add,
      /// <summary>
      ///   Subtract.
      /// </summary>
      Subtract
    }

    /// <summary>
    ///   Valid formats for the renamed date/time value.
    /// </summary>
    [XmlType(TypeName = "DTR_Format")]
    public enum Format
    {
      /// <summary>
      ///   Short date.
      /// </summary>
      Short_date,
      /// <summary>
      ///   Long date.
      /// </summary>
      Long_date,
      /// <summary>
      ///   Short time.
      /// </summary>
      Short_time,
      /// <summary>
      ///   Long time.
      /// </summary>
      Long_time,
      /// <summary>
      ///   General Short Time.
      /// </summary>
      General_short_time,
      /// <summary>
      ///   General Long Time.
      /// </summary>
      General_long_time,
      /// <summary>
      ///   Full Short Time.
      /// </summary>
      Full_short_time,
      /// <summary>
      ///   Full Long Time.
      /// </summary>
      Full_long_time,
      /// <summary>
      ///   Month/Day.
      /// </summary>
      Month_day,
      /// <summary>
      ///   Year/Month.
      /// </summary>
      Year_month,
      /// <summary>
      ///   Internet.
      /// </summary>
      Internet,
      /// <summary>
      ///   Sortable.
      /// </summary>
      Sortable,
      /// <summary>
      ///   Custom.
      /// </summary>
      Custom,
    }
    #endregion

    #region Private fields
    /// <summary>
    /// Defaults to matching every date/time found, so a new rule acts without further setup.
    /// </summary>
    private ReplaceMatch m_rmMatch = ReplaceMatch.All;
    /// <summary>
    /// Captured when the rule is constructed; an instance restored from XML has this overwritten by
    /// the saved value, if one is present.
    /// </summary>
    private DateTime m_dtMatchDateTime = DateTime.Now;
    private bool m_bMatchIncludeTime;
    private int m_intMatchOffset;
    private OffsetPosition m_opMatchOffsetAnchor;
    private ReplaceOperation m_roAction;
    private DateTime m_dtActionDateTime = DateTime.Now;
    private bool m_bActionIncludeTime;
    private TimeSpan m_tsActionTimeSpan = TimeSpan.Zero;
    private Format m_fmtOutput = Format.General_long_time;
    /// <summary>
    /// Custom format pattern, used only when OutputFormat is Custom; the dots keep the time part
    /// free of colons.
    /// </summary>
    private string m_strFormatCustom = "yyyy-MM-dd HH.mm.ss";

    /// <summary>
    /// True by default, so the whole date/time is matched rather than just the date portion.
    /// </summary>
    private bool m_bMatchWholeDateTime = true;
    /// <summary>
    /// The name and the CultureInfo are kept as a pair; the name setter always rewrites the name
    /// from the culture it resolved.
    /// </summary>
    private string m_strMatchRegion = CultureInfo.CurrentCulture.Name;
    private CultureInfo m_ciMatchRegion = CultureInfo.CurrentCulture;
    private string m_strFormatRegion = CultureInfo.CurrentCulture.Name;
    private CultureInfo m_ciFormatRegion = CultureInfo.CurrentCulture;
    #endregion
    
    #region Constructor(s)
    /// <summary>
    ///   Initialises a new instance of the <see cref="Rule_DateTimeReplace"/>
    ///   class.
    /// </summary>
    public Rule_DateTimeReplace()
    {
      // A date/time rule works on the name without the extension by default; this goes through the
      // setter and so also clears any processor.
      AppliesTo = FileNamePart.File_Name;
    }
    #endregion

    #region Properties
    /// <summary>
    ///   Gets the type of this rule.
    /// </summary>
    /// <returns>The type of this rule.</returns>
    public override string TypeName
    {
      get
      {
        return "Replace Date/Time";
      }
    }

    /// <summary>
    ///   Gets or sets what to match on.
    /// </summary>
    public ReplaceMatch Match
    {
      get
      {
        return m_rmMatch;
      }
      set
      {
        // Only a real change clears the cached processor and notifies the owning collection, so
        // assigning the same value causes no rebuild.
        if (!Object.Equals(m_rmMatch, value))
        {
          m_rmMatch = value;
          NotifyRuleChanged();
        }
      }
    }

    /// <summary>
    ///   Gets or sets the date/time to match on.
    /// </summary>
    public DateTime MatchDateTime
    {
      get
      {
        return m_dtMatchDateTime;
      }
      set
      {
        if (!Object.Equals(m_dtMatchDateTime, value))
        {
          m_dtMatchDateTime = value;
          NotifyRuleChanged();
        }
      }
    }

    /// <summary>
    ///   Gets or sets a value indicating whether to include the time specified
    ///   in the match.
    /// </summary>
    public bool MatchIncludeTime
    {
      get
      {
        return m_bMatchIncludeTime;
      }
      set
      {
        if (!Object.Equals(m_bMatchIncludeTime, value))
        {
          m_bMatchIncludeTime = value;
          NotifyRuleChanged();
        }
      }
    }

    /// <summary>
    ///   Gets or sets a value indicating whether to match the whole date/time
    ///   or just the date portion.
    /// </summary>
    public bool MatchWholeDateTime
    {
      get
      {
        return m_bMatchWholeDateTime;
      }
      set
      {
        if (!Object.Equals(m_bMatchWholeDateTime, value))
        {
          m_bMatchWholeDateTime = value;
          NotifyRuleChanged();
        }
      }
    }

    /// <summary>
    ///   Gets or sets the name of the region to use for parsing the match
    ///   date.
    /// </summary>
    public string MatchRegionName
    {
      get
      {
        return m_strMatchRegion;
      }
      set
      {
        if (!Object.Equals(m_strMatchRegion, value))
        {
          try
          {
            // An unknown or null name throws here and falls back to the current culture.
            m_ciMatchRegion = CultureInfo.GetCultureInfo(value);
          }
          catch (Exception)
          {
            m_ciMatchRegion = CultureInfo.CurrentCulture;
          }

          // The stored name is the resolved culture's name, not the text given. For example, an
          // unknown name reads back as the current culture's name, so the name always matches
          // MatchRegion.
          m_strMatchRegion = m_ciMatchRegion.Name;
          NotifyRuleChanged();
        }
      }
    }
    /// <summary>
    ///   Gets the region to use for parsing the match date.
    /// </summary>
    public CultureInfo MatchRegion
    {
      get
      {
        return m_ciMatchRegion;
      }
    }

    /// <summary>
    ///   Gets or sets the number of date/time values from which to match.
    /// </summary>
    public int MatchOffset
    {
      get
      {
        return m_intMatchOffset;
      }
      set
      {
        if (!Object.Equals(m_intMatchOffset, value))
        {
          m_intMatchOffset = value;
          NotifyRuleChanged();
        }
      }
    }

    /// <summary>
    ///   Gets or sets where the date/time offset is taken from.
    /// </summary>
    public OffsetPosition MatchOffsetAnchor
    {
      get
      {
        return m_opMatchOffsetAnchor;
      }
      set
      {
        if (!Object.Equals(m_opMatchOffsetAnchor, value))
        {
          m_opMatchOffsetAnchor = value;
          NotifyRuleChanged();
        }
      }
    }

    /// <summary>
    ///   Gets or sets the timestamp manipulation action.
    /// </summary>
    public ReplaceOperation Action
    {
      get
      {
        return m_roAction;
      }
      set
      {
        if (!Object.Equals(m_roAction, value))
        {
          m_roAction = value;
          NotifyRuleChanged();
        }
      }
    }

    /// <summary>
    ///   Gets or sets the update date/time value.
    /// </summary>
    public DateTime ActionDateTime
    {
      get
      {
        return m_dtActionDateTime;
      }
      set
      {
        if (!Object.Equals(m_dtActionDateTime, value))
        {
          m_dtActionDateTime = value;
          NotifyRuleChanged();
        }
      }
    }

    /// <summary>
    ///   Gets or sets a value indicating whether to replace the match timestamp with
    ///   a fixed value or an offset (true, if fixed value).
    /// </summary>
    public bool ActionIncludeTime
    {
      get
      {
        return m_bActionIncludeTime;
      }
      set
      {
        if (!Object.Equals(m_bActionIncludeTime, value))
        {
          m_bActionIncludeTime = value;
          NotifyRuleChanged();
        }
      }
    }
    
    /// <summary>
    ///   Gets or sets the timestamp offset value.
    /// </summary>
    [XmlIgnore]
    public TimeSpan ActionTimeSpan
    {
      get
      {
        return m_tsActionTimeSpan;
      }
      set
      {
        if (!Object.Equals(m_tsActionTimeSpan, value))
        {
          m_tsActionTimeSpan = value;
          NotifyRuleChanged();
        }
      }
    }

    /// <summary>
    /// TimeSpan has no XML form here, so the span is saved as its tick count; one second is stored
    /// as 10000000.
    /// </summary>
    [XmlElement("ActionTimeSpanTicks")]
    public long ActionTimeSpanTicks
    {
      get
      {
        return m_tsActionTimeSpan.Ticks;
      }
      set
      {
        // Writes the field directly without NotifyRuleChanged, so loading from XML clears no
        // processor and raises no change notice.
        m_tsActionTimeSpan = new TimeSpan(value);
      }
    }

    /// <summary>
    ///   Gets or sets the new name format.
    /// </summary>
    public Format OutputFormat
    {
      get
      {
        return m_fmtOutput;
      }
      set
      {
        if (!Object.Equals(m_fmtOutput, value))
        {
          m_fmtOutput = value;
          NotifyRuleChanged();
        }
      }
    }

    /// <summary>
    ///   Gets or sets the custom output format.
    /// </summary>
    public string FormatCustom
    {
      get
      {
        return m_strFormatCustom;
      }
      set
      {
        if (!Object.Equals(m_strFormatCustom, value))
        {
          m_strFormatCustom = value;
          NotifyRuleChanged();
        }
      }
    }

    /// <summary>
    ///   Gets or sets the name of the format region.
    /// </summary>
    public string FormatRegionName
    {
      get
      {
        return m_strFormatRegion;
      }
      set
      {
        if (!Object.Equals(m_strFormatRegion, value))
        {
          try
          {
            // Same fallback as MatchRegionName: a name that fails to resolve gives the current
            // culture, and the stored name follows.
            m_ciFormatRegion = CultureInfo.GetCultureInfo(value);
          }
          catch (Exception)
          {
            m_ciFormatRegion = CultureInfo.CurrentCulture;
          }

          m_strFormatRegion = m_ciFormatRegion.Name;
          NotifyRuleChanged();
        }
      }
    }
    /// <summary>
    ///   Gets the region to use for format output.
    /// </summary>
    public CultureInfo FormatRegion
    {
      get
      {
        return m_ciFormatRegion;
      }
    }
    #endregion

    #region Private methods
    /// <summary>
    ///   Compile a description of this rule.
    /// </summary>
    /// <param name="sbTarget">
    ///   The target <see cref="StringBuilder"/> object to compile into.
    /// </param>
    /// <remarks>
    ///   This method is intended to be overridden by specializations.
    /// </remarks>
    /// <seealso cref="Engine.Rules.Rule_Base.MakeDescription()"/>
    protected override void CompileDescription(StringBuilder sbTarget)
    {
      // The description is built in four steps: verb, match target, joining word, then action
      // value. Keep_Match adds only "Format " and appends no value.
      switch (m_roAction)
      {
        case ReplaceOperation.Keep_Match:
          sbTarget.Append("Format ");
          break;
        case ReplaceOperation.Replace:
        case ReplaceOperation.Add:
        case ReplaceOperation.Subtract:
          // The enum name itself is the verb, so renaming a member changes the description text.
          sbTarget.Append(m_roAction);
          break;
      }

      switch (m_rmMatch)
      {
        case ReplaceMatch.DateTime:
          sbTarget.Append(" '");
          // Appended with the current culture's default format, not MatchRegion.
          sbTarget.Append(m_dtMatchDateTime);
          sbTarget.Append("'");
          break;
        case ReplaceMatch.Offset:
          sbTarget.Append(" date/time ");
          sbTarget.Append(m_intMatchOffset);
          sbTarget.Append(" from ");
          // The anchor shows as its enum name, for example "date/time 2 from End".
          sbTarget.Append(m_opMatchOffsetAnchor);
          break;
        case ReplaceMatch.All:
          sbTarget.Append(" all date/times");
          break;
      }
      switch (m_roAction)
      {
        case ReplaceOperation.Keep_Match:
          break;
        case ReplaceOperation.Replace:
          sbTarget.Append(" with ");
          break;
        case ReplaceOperation.Add:
          sbTarget.Append(" to ");
          break;
        case ReplaceOperation.Subtract:
          // Subtract has no joining word, giving, for example, "Subtract all date/times
          // '01:00:00'".
          sbTarget.Append(" ");
          break;
      }
      switch (m_roAction)
      {
        case ReplaceOperation.Keep_Match:
          break;
        case ReplaceOperation.Replace:
          sbTarget.Append("'");
          sbTarget.Append(m_dtActionDateTime);
          sbTarget.Append("'");
          break;
        case ReplaceOperation.Add:
        case ReplaceOperation.Subtract:
          sbTarget.Append("'");
          // TimeSpan's default text, for example "1.02:00:00" for one day and two hours.
          sbTarget.Append(m_tsActionTimeSpan);
          sbTarget.Append("'");
          break;
      }
    }

    /// <summary>
    ///   Creates and returns the rule processor that will process this rule.
    /// </summary>
    /// <param name="rfcFiles">
    ///   The <see cref="RenameFileCollection"/> object that contains the
    ///   matching files to which this rule/s should be applied.
    /// </param>
    /// <returns>
    ///   <see langword="null"/> - or - one of the specializations of
    ///   the <see cref="Processor_Base"/> abstract base class.
    /// </returns>
    protected override Processor_Base CreateProcessor(
      RenameFileCollection rfcFiles)
    {
      // A new processor is made on every call; the caching is done by Rule_Base.GetProcessor.
      return new Processor_DateTimeReplace(rfcFiles, this);
    }
    #endregion
  }
}
