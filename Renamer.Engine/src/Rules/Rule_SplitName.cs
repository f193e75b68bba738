using System;
using System.Text;
using WelmeLio.Renamer.Engine.RuleProcessors;
using Welmelio.Renamer.Engine.Shared;

namespace WelmeLio.Renamer.Engine.Rules
{
	/// <summary>
	/// Rule that splits the file name.
	/// </summary>
	public class Rule_SplitName : Rule_Base
	{
		#region State Vars
		/// <summary>
		/// No initial value is given, so the action starts at the enum's default member.
		/// </summary>
		private SplitAction m_saAction;
		private	Int32 m_nPosition1;
		private String m_strSplitOn = "-";
		/// <summary>
		/// Position1 starts at 0 and Position2 at 1, so the defaults name two different groups.
		/// </summary>
		private Int32 m_nPosition2 = 1;
		#endregion

		#region Public Methods
		/// <summary>
		/// Initialises a new split name rule.
		/// </summary>
		public Rule_SplitName()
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
			get { return "Split Name"; }
		}
		/// <summary>
		/// Text to split the file name parts on.
		/// </summary>
		public String SplitOn
		{
			get { return m_strSplitOn; }
			set
			{
				if (!Object.Equals( m_strSplitOn, value ))
				{
					m_strSplitOn = value;
					NotifyRuleChanged();
				}
			}
		}
		/// <summary>
		/// What should be done to the split parts.
		/// </summary>
		public SplitAction Action
		{
			get { return m_saAction; }
			set
			{
				if (!Object.Equals( m_saAction, value ))
				{
					m_saAction = value;
					NotifyRuleChanged();
				}
			}
		}
		/// <summary>
		/// First split group position, used for all actions.
		/// </summary>
		public int Position1
		{
			get { return m_nPosition1; }
			set
			{
				if (!Object.Equals( m_nPosition1, value ))
				{
					m_nPosition1 = value;
					NotifyRuleChanged();
				}
			}
		}
		/// <summary>
		/// Second split group position, used by some actions for
		/// different results when used for a different position.
		/// </summary>
		public int Position2
		{
			get { return m_nPosition2; }
			set
			{
				if (!Object.Equals( m_nPosition2, value ))
				{
					m_nPosition2 = value;
					NotifyRuleChanged();
				}
			}
		}
		#endregion

		#region Overrides
		/// <summary>
		/// Compiles a human readable description of this rule.
		/// </summary>
		/// <param name="sbTarget">Target String builder to create description in.</param>
		protected override void CompileDescription( StringBuilder sbTarget )
		{
			// Build = 'Break on '-' (-) move (-) position 1 with position 1 to position 1'
			sbTarget.Append( "Breaking on " );
			// An empty or null separator is shown as "nothing" and is not quoted.
			if (String.IsNullOrEmpty( m_strSplitOn ))
				sbTarget.Append( "nothing " );
			else
			{
				// Build = 'Break on '-' TYPE position 1 with position 1 to position 1'
				sbTarget.Append( "'" );
				sbTarget.Append( m_strSplitOn );
				sbTarget.Append( "' " );
			}
			// Build = 'Break on '-' TYPE' << 'position 1 <DETAIL1> position 1 <DETAIL2> position 1'
			sbTarget.Append( m_saAction );
			sbTarget.Append( " position " );
			sbTarget.Append( m_nPosition1 );
			// Swap reads "with", Move and Copy read "to", and other actions add nothing.
			switch (m_saAction)
			{
				case SplitAction.Swap:
					sbTarget.Append( " with" );
					break;
				case SplitAction.Move:
				case SplitAction.Copy:
					sbTarget.Append( " to" );
					break;
			}
			switch (m_saAction)
			{
				case SplitAction.Delete:
					// Delete only uses Position1, so the second position is never shown.
					return;
				case SplitAction.Swap:
				case SplitAction.Move:
				case SplitAction.Copy:
					// Equal positions are flagged in the text instead of showing the number twice.
					if (m_nPosition1 == m_nPosition2)
						// Build = 'Break on '-' TYPE position 1 <DETAIL1> SAME POSITION'
						sbTarget.Append( " SAME POSITION" );
					else
					{	// Build = 'Break on '-' TYPE position 1 <DETAIL1> position 1 <DETAIL2> position 1'.
						sbTarget.Append( " position " );
						sbTarget.Append( m_nPosition2 );
					}
					break;
			}
		}

		/// <summary>
		/// Create a name split processor.
		/// </summary>
		/// <param name="rfcFiles">Collection of files split.</param>
		/// <returns>Name splitting processor.</returns>
		protected override Processor_Base CreateProcessor( RenameFileCollection rfcFiles )
		{
			return new Processor_SplitName( rfcFiles, this );
		}
		#endregion
	}
}
