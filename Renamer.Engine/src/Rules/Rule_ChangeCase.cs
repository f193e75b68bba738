using WelmeLio.Renamer.Engine.RuleProcessors;
using Welmelio.Renamer.Engine.Shared;

using System.Text;

namespace WelmeLio.Renamer.Engine.Rules
{
  /// <summary>
  ///   Represents a rule that will perform a case change.
  /// </summary>
  public class Rule_ChangeCase : Rule_Base
  {
    #region Private fields
    /// <summary>
    /// Title case is the default for a new rule.
    /// </summary>
    private CaseChange m_ccNewCase = CaseChange.Title;
    #endregion
    
    #region Constructor(s)
    /// <summary>
    ///   Initialises a new instance of the <see cref="Rule_ChangeCase"/>
    ///   class.
    /// </summary>
    public Rule_ChangeCase()
    {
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
        return "Change Case";
      }
    }

    /// <summary>
    ///   Gets or sets the type of case change to make.
    /// </summary>
    public CaseChange NewCase
    {
      get
      {
        return m_ccNewCase;
      }
      set
      {
        if (!Equals(m_ccNewCase, value))
        {
          m_ccNewCase = value;
          NotifyRuleChanged();
        }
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
      // Only the four named cases get the "Change to ... case" wording; any other value prints
      // just its enum name.
      switch (m_ccNewCase)
      {
        case CaseChange.Lower:
        case CaseChange.Upper:
        case CaseChange.Title:
        case CaseChange.Sentence:
          sbTarget.Append("Change to ");
          break;
      }
      // The enum name is the visible text, for example "Change to Upper case".
      sbTarget.Append(m_ccNewCase);
      switch (m_ccNewCase)
      {
        case CaseChange.Lower:
        case CaseChange.Upper:
        case CaseChange.Title:
        case CaseChange.Sentence:
          sbTarget.Append(" case");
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
      return new Processor_ChangeCase(rfcFiles, this);
    }
    #endregion
  }
}
