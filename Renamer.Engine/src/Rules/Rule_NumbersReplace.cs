using System;
using System.Globalization;
using System.Text;

using WelmeLio.Renamer.Engine.RuleProcessors;
using Welmelio.Renamer.Engine.Shared;

namespace WelmeLio.Renamer.Engine.Rules
{
  /// <summary>
  ///   Represents a rule that will replace numbers.
  /// </summary>
  public class Rule_NumbersReplace : Rule_Base
  {
    #region Enumerations
    /// <summary>
    ///   Types of replace match.
    /// </summary>
    public enum ReplaceMatch
    {
      /// <summary>
      ///   Match by specified number.
      /// </summary>
      Number,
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
    public enum OffsetPosition
    {
      /// <summary>
      ///   The frontmost number.
      /// </summary>
      Front,
      /// <summary>
      ///   The rearmost number.
      /// </summary>
      End
    }

    /// <summary>
    ///   Types of replace operation.
    /// </summary>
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
      Subtract,
      /// <summary>
      ///   Multiply.
      /// </summary>
      Multiply,
      /// <summary>
      ///   Divide.
      /// </summary>
      Divide
    }
    #endregion

    #region Private fields
    /// <summary>
    /// Initialised in the constructor rather than at declaration.
    /// </summary>
    private ReplaceMatch m_rmMatch;
    private string m_strNumberFind;
    private bool m_bMatchWholeNumber;
    private NumberFormat m_formatFind;
    private string m_strParseRegion;
    private CultureInfo m_ciParseRegion;
    private int m_intOffset;
    private OffsetPosition m_opOffsetAnchor;
    private ReplaceOperation m_roAction;
    private string m_strNumberReplace;
    /// <summary>
    /// Null means the replace text could not be used as a number; derived from NumberReplaceName by
    /// UpdateReplaceNumber.
    /// </summary>
    private decimal? m_decReplace;
    /// <summary>
    /// Starts at 1, the smallest digit count, set in the constructor.
    /// </summary>
    private int m_nDigits;
    private int m_nDecimalPlaces;
    private NumberFormat m_formatReplace;
    private string m_strFormatRegion;
    private CultureInfo m_ciFormatRegion;
    #endregion
    
    #region Constructor(s)
    /// <summary>
    ///   Initialises a new instance of the <see cref="Rule_NumbersReplace"/>
    ///   class.
    /// </summary>
    public Rule_NumbersReplace()
    {
      m_rmMatch = ReplaceMatch.All;
      m_strNumberFind = String.Empty;
      m_strParseRegion = CultureInfo.CurrentCulture.Name;
      m_ciParseRegion = CultureInfo.CurrentCulture;
      m_strNumberReplace = String.Empty;
      // Starts at zero to match the empty replace text, which counts as zero for every action
      // except Replace.
      m_decReplace = default(decimal);
      m_nDigits = 1;
      m_strFormatRegion = CultureInfo.CurrentCulture.Name;
      m_ciFormatRegion = CultureInfo.CurrentCulture;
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
        return "Replace Numbers";
      }
    }

    /// <summary>
    ///   Gets or sets what numbers to match on.
    /// </summary>
    public ReplaceMatch Match
    {
      get
      {
        return m_rmMatch;
      }
      set
      {
        if (!Object.Equals(m_rmMatch, value))
        {
          m_rmMatch = value;
          NotifyRuleChanged();
        }
      }
    }

    /// <summary>
    ///   Gets or sets the number to match on.
    /// </summary>
    public string NumberFindName
    {
      get
      {
        return m_strNumberFind;
      }
      set
      {
        if (!Object.Equals(m_strNumberFind, value))
        {
          m_strNumberFind = value;
          NotifyRuleChanged();
        }
      }
    }
    
    /// <summary>
    ///   Gets or sets a value indicating whether to match a whole number (no
    ///   partial matches within other numbers).
    /// </summary>
    public bool MatchWholeNumber
    {
      get
      {
        return m_bMatchWholeNumber;
      }
      set
      {
        if (!Object.Equals(m_bMatchWholeNumber, value))
        {
          m_bMatchWholeNumber = value;
          NotifyRuleChanged();
        }
      }
    }

    /// <summary>
    ///   Indicates if the number to match is a decimal number.
    /// </summary>
    public bool MatchDecimalNumber
    {
      get
      {
        return FormatFind == NumberFormat.Decimal;
      }
      set
      {
        // False maps to NonDigits, so setting false and then reading gives false even when
        // FormatFind held another non-Decimal value.
        FormatFind =
          value ?
          NumberFormat.Decimal :
          NumberFormat.NonDigits;
      }
    }

    /// <summary>
    ///   Gets or sets the number format to parse the <see cref="NumberFindName"/>
    ///   with.
    /// </summary>
    public NumberFormat FormatFind
    {
      get
      {
        return m_formatFind;
      }
      set
      {
        if (!Object.Equals(m_formatFind, value))
        {
          m_formatFind = value;
          NotifyRuleChanged();
        }
      }
    }

    /// <summary>
    ///   Gets or sets the name of the region to use for parsing the find number.
    /// </summary>
    public string ParseRegionName
    {
      get
      {
        return m_strParseRegion;
      }
      set
      {
        if (!Object.Equals(m_strParseRegion, value))
        {
          try
          {
            // Unresolvable names fall back to the current culture; the stored name then becomes
            // that culture's name.
            m_ciParseRegion = CultureInfo.GetCultureInfo(value);
          }
          catch (Exception)
          {
            m_ciParseRegion = CultureInfo.CurrentCulture;
          }

          m_strParseRegion = m_ciParseRegion.Name;
          NotifyRuleChanged();
        }
      }
    }
    /// <summary>
    ///   Gets the region to use for parsing the find number.
    /// </summary>
    public CultureInfo ParseRegion
    {
      get
      {
        return m_ciParseRegion;
      }
    }
    /// <summary>
    ///   Gets the culture info for the parsing the find number.
    /// </summary>
    public CultureInfo ParseRegionCulture
    {
      get
      {
        return m_ciParseRegion;
      }
    }

    /// <summary>
    ///   Gets or sets the number of numbers from which to match.
    /// </summary>
    public int Offset
    {
      get
      {
        return m_intOffset;
      }
      set
      {
        if (!Object.Equals(m_intOffset, value))
        {
          m_intOffset = value;
          NotifyRuleChanged();
        }
      }
    }

    /// <summary>
    ///   Gets or sets where the number offset is taken from.
    /// </summary>
    public OffsetPosition OffsetAnchor
    {
      get
      {
        return m_opOffsetAnchor;
      }
      set
      {
        if (!Object.Equals(m_opOffsetAnchor, value))
        {
          m_opOffsetAnchor = value;
          NotifyRuleChanged();
        }
      }
    }

    /// <summary>
    ///   Gets or sets the number manipulation action.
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
          // The numeric value depends on the action: empty text means zero except under Replace,
          // so the value is re-derived whenever either one changes.
          m_decReplace = UpdateReplaceNumber();
          NotifyRuleChanged();
        }
      }
    }

    /// <summary>
    ///   Gets or sets the string format of the new value or value portion
    ///   (depending on the action being performed).
    /// </summary>
    public string NumberReplaceName
    {
      get
      {
        return m_strNumberReplace;
      }
      set
      {
        if (!Object.Equals(m_strNumberReplace, value))
        {
          m_strNumberReplace = value;
          // Parsed with FormatRegionCulture; changing FormatRegionName later parses it again.
          m_decReplace = UpdateReplaceNumber();
          NotifyRuleChanged();
        }
      }
    }

    /// <summary>
    ///   Gets the numeric value for the numbers replacement of the match.
    /// </summary>
    public decimal? NumberReplace
    {
      get { return m_decReplace; }
    }

    /// <summary>
    ///   Gets or sets the number of number digits to use.
    /// </summary>
    public int Digits
    {
      get
      {
        return m_nDigits;
      }
      set
      {
        if (!Object.Equals(m_nDigits, value))
        {
          m_nDigits = value;
          NotifyRuleChanged();
        }
      }
    }

    /// <summary>
    ///   Gets or sets the number of decimal places to use.
    /// </summary>
    public int DecimalPlaces
    {
      get
      {
        return m_nDecimalPlaces;
      }
      set
      {
        if (!Object.Equals(m_nDecimalPlaces, value))
        {
          m_nDecimalPlaces = value;
          NotifyRuleChanged();
        }
      }
    }

    /// <summary>
    ///   Gets or sets the number format to use with the new number.
    /// </summary>
    public NumberFormat FormatReplace {
      get
      {
        return m_formatReplace;
      }
      set
      {
        if (!Object.Equals(m_formatReplace, value))
        {
          m_formatReplace = value;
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
            // An unresolvable or null name falls back to the current culture, and the stored name
            // follows it.
            m_ciFormatRegion = CultureInfo.GetCultureInfo(value);
          }
          catch (Exception)
          {
            m_ciFormatRegion = CultureInfo.CurrentCulture;
          }

          m_strFormatRegion = m_ciFormatRegion.Name;
          m_decReplace = UpdateReplaceNumber();
          NotifyRuleChanged();
        }
      }
    }
    /// <summary>
    ///   Gets the region to use for the new format.
    /// </summary>
    public CultureInfo FormatRegion
    {
      get
      {
        return m_ciFormatRegion;
      }
    }
    /// <summary>
    ///   Gets the culture info for the new format.
    /// </summary>
    public CultureInfo FormatRegionCulture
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
      switch (m_roAction)
      {
        case ReplaceOperation.Keep_Match:
          sbTarget.Append("Format ");
          break;
        case ReplaceOperation.Replace:
        case ReplaceOperation.Add:
        case ReplaceOperation.Subtract:
        case ReplaceOperation.Multiply:
        case ReplaceOperation.Divide:
          // The enum name is the verb, for example "Multiply all numbers by '2'".
          sbTarget.Append(m_roAction);
          break;
      }
      switch (m_rmMatch)
      {
        case ReplaceMatch.Number:
          sbTarget.Append(" '");
          sbTarget.Append(m_strNumberFind);
          sbTarget.Append("'");
          break;
        case ReplaceMatch.Offset:
          sbTarget.Append(" number ");
          sbTarget.Append(m_intOffset);
          sbTarget.Append(" from ");
          sbTarget.Append(m_opOffsetAnchor);
          break;
        case ReplaceMatch.All:
          sbTarget.Append(" all numbers");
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
          sbTarget.Append(" ");
          break;
        case ReplaceOperation.Multiply:
        case ReplaceOperation.Divide:
          sbTarget.Append(" by ");
          break;
      }
      switch (m_roAction)
      {
        case ReplaceOperation.Keep_Match:
          break;
        case ReplaceOperation.Replace:
        case ReplaceOperation.Add:
        case ReplaceOperation.Subtract:
        case ReplaceOperation.Multiply:
        case ReplaceOperation.Divide:
          sbTarget.Append("'");
          // Shows the raw replace text, even when it did not parse as a number.
          sbTarget.Append(m_strNumberReplace);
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
      return new Processor_NumbersReplace(rfcFiles, this);
    }

    /// <summary>
    ///   Update <see cref="NumberReplace"/> with the current value of
    ///   <see cref="NumberReplaceName"/>.
    /// </summary>
    /// <returns>An updated value.</returns>
    private decimal? UpdateReplaceNumber()
    {
      decimal decTemp;

      // NumberStyles.Number allows sign, group separators and decimal point in that culture. For
      // example, "1,234.5" under en-US gives 1234.5; under de-DE the comma is the decimal
      // separator, so the same text does not parse as 1234.5.
      if (Decimal.TryParse(m_strNumberReplace, NumberStyles.Number,
        FormatRegionCulture, out decTemp))
        return decTemp;

      // For Add, Subtract, Multiply and Divide, empty text counts as 0; under Replace it gives
      // null.
      if (String.IsNullOrEmpty(m_strNumberReplace) &&
        m_roAction != ReplaceOperation.Replace)
        return 0;

      // Text that is not a number gives null, whatever the action.
      return null;
    }
    #endregion
  }
}
