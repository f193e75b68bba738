using System.Text;
using System.Xml.Serialization;
using WelmeLio.Core.IO.FileTags;
using WelmeLio.Renamer.Engine.RuleProcessors;

namespace WelmeLio.Renamer.Engine.Rules
{
  /// <summary>
  ///   Represents a rule that will insert file tag text.
  /// </summary>
  public class Rule_FileTagAdd : Rule_Base
  {
    #region Private fields
    private TagID _tidTag;
    private AddTextAction _ataAdd;
    private FileDisposition _tcCategory = FileDisposition.Any_Type;
    /// <summary>
    /// Used when the tag has no data.
    /// </summary>
    private string _strEmptyText = "$$$";
    /// <summary>
    /// Placed between the tag text and the name text.
    /// </summary>
    private string _strTextPadding = " - ";
    #endregion

    #region Constructor(s)
    /// <summary>
    ///   Initialises a new instance of the <see cref="Rule_FileTagAdd"/>
    ///   class.
    /// </summary>
    public Rule_FileTagAdd()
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
        // Any_Type gives the general name; any other category puts the enum name in the type name,
        // which Rule_Base.Name uses for its default.
        if (_tcCategory == FileDisposition.Any_Type)
          return "Add File Tag";

        return "Add " + _tcCategory + " Tag";
      }
    }

    /// <summary>
    ///   Gets or sets the file tag category for this rule/
    /// </summary>
    public FileDisposition Category
    {
      get { return _tcCategory; }
      set
      {
        if (!Equals(_tcCategory, value))
        {
          _tcCategory = value;
          NotifyRuleChanged();
        }
      }
    }

    /// <summary>
    ///   Gets or sets the tag identifier.
    /// </summary>
    /// <remarks>
    ///   This is for when the category of file tag is item, in which case the
    ///   tag unique identifier is used and no other.
    /// </remarks>
    public TagID Tag
    {
      get { return _tidTag; }
      set
      {
        if (!Equals(_tidTag, value))
        {
          _tidTag = value;
          NotifyRuleChanged();
        }
      }
    }

    /// <summary>
    ///   Gets or sets the text to use if the file tag data is empty or does
    ///   not exist.
    /// </summary>
    /// <remarks>
    ///   Plus any padding for separating the name from any file tag text.
    /// </remarks>
    public string EmptyText
    {
      get { return _strEmptyText; }
      set
      {
        if (!Equals(_strEmptyText, value))
        {
          _strEmptyText = value;
          NotifyRuleChanged();
        }
      }
    }

    /// <summary>
    ///   Gets or sets the text padding to use between the file tag text and
    ///   the source file name text.
    /// </summary>
    public string TextPadding
    {
      get { return _strTextPadding; }
      set
      {
        if (!Equals(_strTextPadding, value))
        {
          _strTextPadding = value;
          NotifyRuleChanged();
        }
      }
    }

    /// <summary>
    ///   Gets or sets the position of the insert text.
    /// </summary>
    public AddTextAction Position
    {
      // The getter never returns null: it creates a default action the first time it is read.
      get
      {
        EnsureTextAction();
        return _ataAdd;
      }
      set
      {
        // Setting this skips NotifyRuleChanged, so a cached processor is kept. A null value throws
        // on the next line.
        _ataAdd = value;
        // The action is told its owner so it can reach back to this rule.
        _ataAdd.Owner = this;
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
      // Make sure we have an action to work with.
      EnsureTextAction();

      // Append the text the action/s.
      _ataAdd.CompileDescriptionPrefix(sbTarget);
      // The category appears under its enum name.
      sbTarget.Append(_tcCategory);
      sbTarget.Append(" tag ");
      if (_tidTag != null)
      {
        sbTarget.Append("'");
        // Needs Owner, its rule set and session to be set and the tag present in TagsAvailable; a
        // rule with no owner fails here.
        sbTarget.Append(Owner.RuleSet.Session.TagsAvailable[_tidTag].Description);
        sbTarget.Append("'");
      }
      else
      {
        sbTarget.Append("unknown");
      }
      // The action supplies the text that wraps the category and tag text; prefix and suffix must
      // stay around them.
      _ataAdd.CompileDescriptionSufix(sbTarget);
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
      return new Processor_FileTagAdd(rfcFiles, this);
    }

    /// <summary>
    ///   Ensures the text action property is not <see langword="null"/>.
    /// </summary>
    private void EnsureTextAction()
    {
      // Created lazily so that an instance restored from XML without a Position element still has
      // an action.
      if (_ataAdd == null)
      {
        _ataAdd = new AddTextAction {Owner = this};
      }
    }
    #endregion
  }
}
