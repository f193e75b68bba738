using System;
using System.Xml.Serialization;
using WelmeLio.Renamer.Engine.RuleProcessors;
using Welmelio.Renamer.Engine.Shared;
using System.Text;

namespace WelmeLio.Renamer.Engine.Rules
{
  /// <summary>
  ///   Provides a base class for all rules.
  /// </summary>
  [XmlInclude(typeof(Rule_SplitName))]
  [XmlInclude(typeof(Rule_ChangeExtension))]
  [XmlInclude(typeof(Rule_ChangeCase))]
  [XmlInclude(typeof(Rule_DateTimeAdd))]
  [XmlInclude(typeof(Rule_DateTimeReplace))]
  [XmlInclude(typeof(Rule_FileTagAdd))]
  [XmlInclude(typeof(Rule_NumbersAdd))]
  [XmlInclude(typeof(Rule_NumbersRemove))]
  [XmlInclude(typeof(Rule_NumbersReplace))]
  [XmlInclude(typeof(Rule_PathNameAdd))]
  [XmlInclude(typeof(Rule_SpaceAdd))]
  [XmlInclude(typeof(Rule_SpaceRemove))]
  [XmlInclude(typeof(Rule_TextAdd))]
  [XmlInclude(typeof(Rule_TextRemove))]
  [XmlInclude(typeof(Rule_TextReplace))]
  [XmlInclude(typeof(Rule_TextReplaceBulk))]
  [XmlInclude(typeof(Rule_TextReverse))]
  [XmlInclude(typeof(LookupEntry))]
  public class Rule_Base
  {
    #region Enumerations
    /// <summary>
    ///   Names part of the file to which a rule applies.
    /// </summary>
    public enum FileNamePart : int
    {
      /// <summary>
      /// Apply to the file name portion only.
      /// </summary>
      File_Name,
      /// <summary>
      /// Apply to the extension portion only.
      /// </summary>
      Extension,
      /// <summary>
      /// Applies to the combined name and extension.
      /// </summary>
      Combined,
      /// <summary>
      /// Applies to each name and extension (for verb rules only).
      /// </summary>
      Each
    }

    /// <summary>
    ///   Types of text anchor.
    /// </summary>
    public enum TextAnchor
    {
      /// <summary>
      ///   The front of the text.
      /// </summary>
      Front,
      /// <summary>
      ///   The end of the text.
      /// </summary>
      End
    }
    #endregion

    #region Private constants
    /// <summary>
    /// Stores the lock object used to make this a thead-safe object.
    /// </summary>
    private readonly object _objLock = new object();
    #endregion

    #region Private fields
    /// <summary>
    /// Set only through SetOwner; XmlIgnore on Owner keeps it out of saved files.
    /// </summary>
    private RuleCollection _rcOwner;
    private string _strName = String.Empty;
    private bool _bEnabled = true;
    private FileNamePart _apApplies = FileNamePart.Combined;
    /// <summary>
    /// Cached processor; it is cleared under _objLock whenever the rule or the file list changes.
    /// </summary>
    private Processor_Base _pbProcessor;
    /// <summary>
    /// One buffer is reused by every MakeDescription call; it has no lock, so concurrent calls
    /// would mix output.
    /// </summary>
    private readonly StringBuilder _sbBuffer = new StringBuilder();
    #endregion

    #region Properties
    /// <summary>
    ///   Gets the collection to which this rule belongs.
    /// </summary>
    [XmlIgnore]
    public RuleCollection Owner
    {
      get
      {
        return _rcOwner;
      }
    }

    /// <summary>
    ///   Gets the type of this rule.
    /// </summary>
    /// <returns>The type of this rule.</returns>
    public virtual string TypeName
    {
      get
      {
        return "Undefined";
      }
    }

    /// <summary>
    ///   Gets or sets the name of this rule.
    /// </summary>
    /// <value>The name of this rule.</value>
    public string Name
    {
      get
      {
        // An empty name is replaced on first read and stored, with no change notice, for example
        // "New Change Case Rule".
        if (String.IsNullOrEmpty(_strName))
          _strName = "New " + TypeName + " Rule";

        return _strName;
      }
      set
      {
        if (!Equals(_strName, value))
        {
          _strName = value;
          NotifyRuleChanged();
        }
      }
    }

    /// <summary>
    ///   Gets or sets a value indicating whether this rule is enabled.
    /// </summary>
    /// <value>
    ///   <see langword="true"/> if this rule is enabled; otherwise,
    ///   <see langword="false"/>.
    /// </value>
    public bool Enabled
    {
      get
      {
        return _bEnabled;
      }
      set
      {
        if (!Equals(_bEnabled, value))
        {
          _bEnabled = value;
          NotifyRuleChanged();
        }
      }
    }

    /// <summary>
    ///   Gets or sets which part of the file does this rule apply to.
    /// </summary>
    /// <value>The file part type.</value>
    public virtual FileNamePart AppliesTo
    {
      get
      {
        return _apApplies;
      }
      set
      {
        if (!Equals(_apApplies, value))
        {
          _apApplies = value;
          NotifyRuleChanged();
        }
      }
    }

    /// <summary>
    ///   Gets a value indicating whether this rule's <see cref="AppliesTo"/>
    ///   property can be changed.
    /// </summary>
    /// <value>
    ///   <see langword="true"/> if the property can be changed; otherwise,
    ///   <see langword="false"/>.
    /// </value>
    public virtual bool CanChangeAppliesTo
    {
      get
      {
        return true;
      }
    }

    /// <summary>
    ///   Gets a value indicates if this rule is dependent on the file list.
    /// </summary>
    /// <value>
    ///   <see langword="true"/> if this rule is file list dependent;
    ///   otherwise, <see langword="false"/>.
    /// </value>
    protected internal virtual bool FileListDependent
    {
      get
      {
        return false;
      }
    }
    #endregion

    #region Internal method
    /// <summary>
    ///   Indicates that the file list has changed in some way.
    /// </summary>
    /// <remarks>
    ///   This has the effect of nullifying any calculated rule values.
    /// </remarks>
    internal void FileListHasChanged()
    {
      // The lock keeps this reset from interleaving with GetProcessor's check-and-create.
      lock (_objLock)
      {
        // Discard the processor so that it is recreated when next needed.
        _pbProcessor = null;
      }
    }

    /// <summary>
    ///   Gets the rule processor for this rule.
    /// </summary>
    /// <returns>
    ///   <see langword="null"/> - or - an object derived from one of the rule
    ///   processors.
    /// </returns>
    internal Processor_Base GetProcessor(RenameFileCollection rfcFiles)
    {
      lock (_objLock)
      {
        // Don't retrieve or create the processor for a disabled rule.
        if (!_bEnabled)
          return null;

        // Built once and reused until NotifyRuleChanged or FileListHasChanged clears it; the files
        // passed on later calls are ignored while a processor is cached.
        if (_pbProcessor == null)
          _pbProcessor = CreateProcessor(rfcFiles);

        return _pbProcessor;
      }
    }
    #endregion

    #region Public methods
    /// <summary>
    ///   Creates a description for this rule.
    /// </summary>
    /// <returns>
    ///   <see cref="String.Empty"/> - or - the rule description.
    /// </returns>
    public string MakeDescription()
    {
      // Reset the buffer.
      _sbBuffer.Length = 0;

      // Compileds the description into the buffer.
      CompileDescription(_sbBuffer);

      // We are done.
      return _sbBuffer.ToString();
    }
    #endregion

    #region Overrideable methods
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
    protected virtual void CompileDescription(StringBuilder sbTarget)
    {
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
    protected virtual Processor_Base CreateProcessor(
      RenameFileCollection rfcFiles)
    {
      // The base rule has no processor, so GetProcessor returns null for it even when it is
      // enabled.
      return null;
    }
    #endregion

    #region Utility methods
    /// <summary>
    ///   Sets the rule's <see cref="Owner">parent rule set</see>.
    /// </summary>
    /// <param name="rcOwner">The new Owner.</param>
    internal void SetOwner(RuleCollection rcOwner)
    {
      // Does not notify; attaching a rule to a collection is not treated as a rule change.
      _rcOwner = rcOwner;
    }

    /// <summary>
    ///   Invoked when the rule is changed in some way.
    /// </summary>
    /// <remarks>
    ///   If the parent rule set is not <see langword="null"/> then it is
    ///   notified that this rule has changed.
    /// </remarks>
    protected internal void NotifyRuleChanged()
    {
      // The cache is cleared before the owner is told, so any processor the owner requests in
      // response is built from the new settings.
      lock (_objLock)
      {
        // No processing.
        _pbProcessor = null;
      }

      // The owner is called outside the lock, so a call back into this rule cannot deadlock on
      // _objLock.
      if (_rcOwner != null)
        _rcOwner.RuleHasChanged(this);
    }
    #endregion
  }
}
