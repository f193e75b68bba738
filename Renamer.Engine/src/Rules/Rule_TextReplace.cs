using System;
using System.Text;
using WelmeLio.Renamer.Engine.RuleProcessors;
using Welmelio.Renamer.Engine.Shared;


namespace WelmeLio.Renamer.Engine.Rules
{
	/// <summary>
	/// Rule that replaces all occurances of text with other text.
	/// </summary>
	public class Rule_TextReplace : Rule_Base
	{
		#region State Vars
		private String m_strSearchFor = String.Empty;
		private String m_strReplaceWith = String.Empty;
		private Boolean m_bMatchCase;
		private Boolean m_bWholeWord;
		/// <summary>
		/// No initial value is given, so the search type starts at the enum's default member.
		/// </summary>
		private SearchOptions m_soOptions;
		#endregion

		#region Public Methods
		/// <summary>
		/// Initialises a new text replace rule.
		/// </summary>
		public Rule_TextReplace()
		{
			AppliesTo = FileNamePart.File_Name;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Type name.
		/// </summary>
		public override String TypeName
		{
			get { return "Replace Text"; }
		}
		/// <summary>
		/// Text to find.
		/// </summary>
		public String SearchFor
		{
			get { return m_strSearchFor; }
			set
			{
				if (!Object.Equals( m_strSearchFor, value ))
				{
					m_strSearchFor = value;
					NotifyRuleChanged();
				}
			}
		}
		/// <summary>
		/// Text to replace it with.
		/// </summary>
		public String ReplaceWith
		{
			get { return m_strReplaceWith; }
			set
			{
				if (!Object.Equals( m_strReplaceWith, value ))
				{
					m_strReplaceWith = value;
					NotifyRuleChanged();
				}
			}
		}
		/// <summary>
		/// Whether a match needs to use the same upper/lowercase as was specified.
		/// </summary>
		public Boolean MatchCase
		{
			get { return m_bMatchCase; }
			set
			{
				if (!Object.Equals( m_bMatchCase, value ))
				{
					m_bMatchCase = value;
					NotifyRuleChanged();
				}
			}
		}
		/// <summary>
		/// Whether the found text should be a whole word.
		/// </summary>
		public Boolean WholeWord
		{
			get { return m_bWholeWord; }
			set
			{
				if (!Object.Equals( m_bWholeWord, value ))
				{
					m_bWholeWord = value;
					NotifyRuleChanged();
				}
			}
		}
		/// <summary>
		/// How the search text should be treated.
		/// </summary>
		public SearchOptions SearchType
		{
			get { return m_soOptions; }
			set
			{
				if (!Object.Equals( m_soOptions, value ))
				{
					m_soOptions = value;
					NotifyRuleChanged();
				}
			}
		}
		#endregion

		#region Overrides
		/// <summary>
		/// Compiles a human readable rule description.
		/// </summary>
		/// <param name="sbTarget">String builder to place the description.</param>
		protected override void CompileDescription( StringBuilder sbTarget )
		{
			sbTarget.Append( "Replace " );
			// Plain text searches name no type, which gives "Replace 'a'  with 'b'".
			if (m_soOptions != SearchOptions.Normal )
				sbTarget.Append( " the " );
			if (m_soOptions != SearchOptions.Normal)
			{
				// Other search types name themselves, for example "Replace  the X 'a'  with 'b'".
				sbTarget.Append( m_soOptions );
				sbTarget.Append( " " );
			}
			sbTarget.Append( "'" );
			sbTarget.Append( m_strSearchFor );
			sbTarget.Append( "' " );
			sbTarget.Append( " with '" );
			sbTarget.Append( m_strReplaceWith );
			sbTarget.Append( "'" );
		}

		/// <summary>
		/// Create a new replace text rule processor.
		/// </summary>
		/// <param name="rfcFiles">Collection of files on which to replace text.</param>
		/// <returns>Blank replace text rule processor.</returns>
		protected override Processor_Base CreateProcessor( RenameFileCollection rfcFiles )
		{
			return new Processor_TextReplace( rfcFiles, this );
		}
		#endregion
	}
}
