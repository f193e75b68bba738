using System;
using System.Text;
using WelmeLio.Renamer.Engine.RuleProcessors;


namespace WelmeLio.Renamer.Engine.Rules
{
	/// <summary>
	/// Rule that adds a string of text to the file name.
	/// </summary>
	public class Rule_TextAdd : Rule_Base
	{
		#region State Vars
		private AddTextAction m_ataAdd;
		/// <summary>
		/// The default is placeholder text that is used as it stands if it is never changed.
		/// </summary>
		private String m_strText = "Text to Insert";
		#endregion

		#region Public Methods
		/// <summary>
		/// Initialises a new text add rule.
		/// </summary>
		public Rule_TextAdd()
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
			get { return "Add Text"; }
		}
		/// <summary>
		/// Text to insert.
		/// </summary>
		public String Text
		{
			get { return m_strText; }
			set
			{
				if (!Object.Equals( m_strText, value ))
				{
					m_strText = value;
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
		/// Compile a human readable description from this rule.
		/// </summary>
		/// <param name="sbTarget">String builder to recieve description.</param>
		protected override void CompileDescription( StringBuilder sbTarget )
		{
			EnsureTextAction();
			m_ataAdd.CompileDescriptionPrefix( sbTarget );
			// Both null and empty read as "nothing", so an empty insert is not shown as "''".
			if (String.IsNullOrEmpty( m_strText ))
				sbTarget.Append( "nothing" );
			else
			{
				sbTarget.Append( "'" );
				sbTarget.Append( m_strText );
				sbTarget.Append( "'" );
			}
			m_ataAdd.CompileDescriptionSufix( sbTarget );
		}

		/// <summary>
		/// Create a Text Add Processor.
		/// </summary>
		/// <param name="rfcFiles">Collection of files on which to insert the text.</param>
		/// <returns>Blank Text Add Processor.</returns>
		protected override Processor_Base CreateProcessor( RenameFileCollection rfcFiles )
		{
			return new Processor_TextAdd( rfcFiles, this );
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
