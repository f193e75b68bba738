using System;
using System.Text;
using WelmeLio.Renamer.Engine.RuleProcessors;


namespace WelmeLio.Renamer.Engine.Rules
{
	/// <summary>
	/// Rule for removing text from the file name.
	/// </summary>
	public class Rule_TextRemove : Rule_Base
	{
		#region State Vars
		/// <summary>
		/// All three fields start at their defaults, so a new rule removes 0 letters and reads
		/// "Remove nothing".
		/// </summary>
		private int m_nOffset;
		private int m_nLength;
		private TextAnchor m_taApplyTo;
		#endregion

		#region Public Methods
		/// <summary>
		/// Initialises a new text remove rule.
		/// </summary>
		public Rule_TextRemove()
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
			get { return "Remove Text"; }
		}
		/// <summary>
		/// End of the file name the offset and letters are relative to.
		/// </summary>
		public Rule_Base.TextAnchor ApplyTo
		{
			get { return m_taApplyTo; }
			set
			{
				if (!Object.Equals( m_taApplyTo, value ))
				{
					m_taApplyTo = value;
					NotifyRuleChanged();
				}
			}
		}
		/// <summary>
		/// Offset from the start of the characters to process.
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
		/// How many letters to process.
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
		#endregion

		#region Overrides
		/// <summary>
		/// Compiles a human readable rule description.
		/// </summary>
		/// <param name="sbTarget">String builder to receive description.</param>
		protected override void CompileDescription( StringBuilder sbTarget )
		{
			sbTarget.Append( "Remove " );
			// A zero or negative length reads as "nothing", and offset and anchor are then left
			// out.
			if (m_nLength > 0)
			{
				sbTarget.Append( m_nLength );
				sbTarget.Append( " letter"); sbTarget.Append( m_nLength > 1 ? "s " : " ");
				// Offset is written only when positive: length 3 and offset 2 give "Remove 3
				// letters 2 letters from the Start", using the anchor's enum name.
				if (m_nOffset > 0)
				{
					sbTarget.Append( m_nOffset );
					sbTarget.Append( " letter"); sbTarget.Append( m_nOffset > 1 ? "s " : " ");
				}
				sbTarget.Append( "from the " );
				sbTarget.Append( m_taApplyTo );
			}
			else sbTarget.Append( "nothing" );
		}

		/// <summary>
		/// Create a text removing processor.
		/// </summary>
		/// <param name="rfcFiles">Collection of files to work on.</param>
		/// <returns>Processor to work with.</returns>
		protected override Processor_Base CreateProcessor( RenameFileCollection rfcFiles )
		{
			return new Processor_TextRemove( rfcFiles, this );
		}
		#endregion
	}
}
