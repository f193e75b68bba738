using System;
using System.Text;
using WelmeLio.Renamer.Engine.RuleProcessors;

using WelmeLio.Core.Text.Extensions; // AddSpaces
using Welmelio.Renamer.Engine.Shared;


namespace WelmeLio.Renamer.Engine.Rules
{
	/// <summary>
	/// Rule that adds spaces between letter in the name.
	/// </summary>
	public class Rule_SpaceAdd : Rule_Base
	{
		#region State Vars
		/// <summary>
		/// No initial value is given, so placement starts at the enum's default member.
		/// </summary>
		private Placement m_pExpWhere;
		private	String m_strSpecificChars = "-";
		private CharacterClass m_ccExpSource = CharacterClass.Capital_Letters;
		/// <summary>
		/// Starts empty, so no extra characters count as spaces unless set.
		/// </summary>
		private	string m_strSpaceChars = string.Empty;
		#endregion

		#region Public Methods
		/// <summary>
		/// Initialises a new space add rule.
		/// </summary>
		public Rule_SpaceAdd()
		{
			AppliesTo = Rule_Base.FileNamePart.File_Name;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Type name.
		/// </summary>
		public override String TypeName
		{
			get { return "Add Space"; }
		}
		/// <summary>
		/// What to search for before inserting the space.
		/// </summary>
		public CharacterClass ExpandSource
		{
			get { return m_ccExpSource; }
			set
			{
				if (!Object.Equals( m_ccExpSource, value ))
				{
					m_ccExpSource = value;
					NotifyRuleChanged();
				}
			}
		}
		/// <summary>
		/// Sets the specific character to search for when the source
		/// for the space is set to such.
		/// </summary>
		public String SpecificCharacters
		{
			get { return m_strSpecificChars; }
			set
			{
				if (!Object.Equals( m_strSpecificChars, value ))
				{
					m_strSpecificChars = value;
					NotifyRuleChanged();
				}
			}
		}
		/// <summary>
		/// Where to place the space added.
		/// </summary>
		public Placement ExpandWhere
		{
			get { return m_pExpWhere; }
			set
			{
				if (!Object.Equals( m_pExpWhere, value ))
				{
					m_pExpWhere = value;
					NotifyRuleChanged();
				}
			}
		}
		/// <summary>
		/// Which characters are to be considered spaces.
		/// </summary>
		public String SpaceCharacters
		{
			get { return m_strSpaceChars; }
			set
			{
				if (!Object.Equals( m_strSpaceChars, value ))
				{
					m_strSpaceChars = value;
					NotifyRuleChanged();
				}
			}
		}
		#endregion

		#region Overrides
		/// <summary>
		/// Compiles a human readable description of this rule.
		/// </summary>
		/// <param name="sbTarget">Target for description.</param>
		protected override void CompileDescription( StringBuilder sbTarget )
		{
			sbTarget.Append( "Add space " );
			sbTarget.Append( m_pExpWhere );
			// Build = sb << 'Add space after' << m_cpXWhere.
			sbTarget.Append( " " );
			// Any class not listed here adds nothing after the placement.
			switch (m_ccExpSource)
			{
				case CharacterClass.Capital_Letters:
				case CharacterClass.Lower_Case_Letters:
				case CharacterClass.Numbers:
				case CharacterClass.Special_Characters:
				case CharacterClass.Spaces:
					// Build = sb << 'Add space after (A litte, un-needed message)'.
					sbTarget.Append( m_ccExpSource.ToString().AddSpaces() );
					break;
				case CharacterClass.Specific_Characters:
					// Build = sb << 'Add space after'' << m_sExpFromChars.
					sbTarget.Append( "'" );
					// The text is only used when the source is Specific_Characters, but it is kept
					// when the source changes.
					sbTarget.Append( m_strSpecificChars );
					sbTarget.Append( "'" );
					break;
			}
		}

		/// <summary>
		/// Create a Space Add rule processor.
		/// </summary>
		/// <param name="rfcFiles">Collection of files split.</param>
		/// <returns>Blank Space Add processor.</returns>
		protected override Processor_Base CreateProcessor( RenameFileCollection rfcFiles )
		{
			return new Processor_SpaceAdd( rfcFiles, this );
		}
		#endregion
	}
}
