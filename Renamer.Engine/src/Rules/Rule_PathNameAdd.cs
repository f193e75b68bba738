using System;
using System.Text;
using WelmeLio.Renamer.Engine.RuleProcessors;


namespace WelmeLio.Renamer.Engine.Rules
{
	/// <summary>
	/// Rule that adds a portion of the directory name to the file name.
	/// </summary>
	public class Rule_PathNameAdd : Rule_Base
	{
		#region State Var
		/// <summary>
		/// Offset starts at 0 and Length at 1, so by default one folder name is added from the end
		/// of the path.
		/// </summary>
		private Int32 m_nOffset;
		private AddTextAction m_ataAdd;
		private Int32 m_nLength = 1;
		private TextAnchor m_ancPathAnchor = TextAnchor.End;
		private string m_strTextPadding = " - ";
		#endregion

		#region Public Methods
		/// <summary>
		/// Initialises a new path name add rule.
		/// </summary>
		public Rule_PathNameAdd()
		{
			AppliesTo = FileNamePart.File_Name;
		}
		#endregion

		#region Properties
		/// <summary>
		/// The type of rule this is.
		/// </summary>
		public override String TypeName
		{
			get { return "Add Path Name"; }
		}
		/// <summary>
		/// Part of the path name you want to include to the file name.
		/// </summary>
		public Rule_Base.TextAnchor ApplyTo
		{
			get { return m_ancPathAnchor; }
			set
			{
				if (!Object.Equals( m_ancPathAnchor, value ))
				{
					m_ancPathAnchor = value;
					NotifyRuleChanged();
				}
			}
		}
		/// <summary>
		/// How many letters to offset from the the start of the path portion being added.
		/// Without range checking.  Useful for obtaining letters which are common for an
		/// entire group of directories.
		/// </summary>
		public Int32 Offset
		{
			get { return m_nOffset; }
			set
			{
				if (!Object.Equals( m_nOffset, value ))
				{
					m_nOffset = value;
					NotifyRuleChanged();
				}
			}
		}
		/// <summary>
		/// How many letters to fetch from the path portion being added.
		/// Without range checking.
		/// </summary>
		public Int32 Length
		{
			get { return m_nLength; }
			set
			{
				if (!Object.Equals( m_nLength, value ))
				{
					m_nLength = value;
					NotifyRuleChanged();
				}
			}
		}
		/// <summary>
		/// Any text which should be used to separate this text created from
		/// any other text already existing in its position.
		/// </summary>
		public String TextPadding
		{
			get { return m_strTextPadding; }
			set
			{
				if (!Object.Equals( m_strTextPadding, value ))
				{
					m_strTextPadding = value;
					NotifyRuleChanged();
				}
			}
		}

		/// <summary>
		/// How and where to place the added text.
		/// </summary>
		public AddTextAction Position
		{
			get { EnsureTextAction();  return m_ataAdd; }
			// Assigning null throws, because Owner is set on the new value.
			set { m_ataAdd = value;  m_ataAdd.Owner = this; }
		}
		#endregion

		#region Overrides
		/// <summary>
		/// Compile a human readable description of this rule.
		/// </summary>
		/// <param name="sbTarget">StringBuilder to recieve the description.</param>
		protected override void CompileDescription( StringBuilder sbTarget )
		{
			EnsureTextAction();
			m_ataAdd.CompileDescriptionPrefix( sbTarget );
			sbTarget.Append( m_nLength );
			// The plural depends on Length alone: 1 gives "folder name", 3 gives "folder names",
			// and 0 or less stays singular.
			sbTarget.Append( " folder name" + (m_nLength > 1 ? "s" : String.Empty) );
			// A zero or negative offset is left out of the description.
			if (m_nOffset > 0)
			{
				sbTarget.Append( " at " );
				sbTarget.Append( m_nOffset );
			}
			sbTarget.Append( " from the " );
			// The enum name is written as it stands, for example "End".
			sbTarget.Append( m_ancPathAnchor );
			sbTarget.Append( " of the path" );
			m_ataAdd.CompileDescriptionSufix( sbTarget );
		}

		/// <summary>
		/// Create a path name add processor.
		/// </summary>
		/// <param name="rfcFiles">Collection of files to modify.</param>
		/// <returns>New path name add processor.</returns>
		protected override Processor_Base CreateProcessor( RenameFileCollection rfcFiles )
		{
			return new Processor_PathNameAdd( rfcFiles, this );
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Ensure there is a text Action to work with.
		/// </summary>
		private void EnsureTextAction()
		{
			if (m_ataAdd == null)
				m_ataAdd = new AddTextAction(){ Owner = this };
        }
		#endregion
	}
}
