using System;
using System.Text;
using WelmeLio.Renamer.Engine.RuleProcessors;
using Welmelio.Renamer.Engine.Shared;

namespace WelmeLio.Renamer.Engine.Rules
{
	/// <summary>
	/// Rule that removes spaces from file names.
	/// </summary>
	public class Rule_SpaceRemove : Rule_Base
	{
		#region State Vars
		/// <summary>
		/// The default set counts underscores, dots and square brackets as spaces, as well as the
		/// space itself.
		/// </summary>
		private String m_strTrim = " _.[]";
		private	Boolean m_bTrimFront = true;
		private	Boolean m_bTrimEnd = true;
		private TrimCentre m_teAction = TrimCentre.Collapse;
		private	String m_strCollapseTo = " ";
		#endregion

		#region Public Methods
		/// <summary>
		/// Initialises a new space remove rule.
		/// </summary>
		public Rule_SpaceRemove()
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
			get { return "Remove Space"; }
		}
		/// <summary>
		/// Characters to remove from the files.
		/// </summary>
		public String TrimCharacters
		{
			get { return m_strTrim; }
			set
			{
				if (!Object.Equals( m_strTrim, value ))
				{
					m_strTrim = value;
					NotifyRuleChanged();
				}
			}
		}
		/// <summary>
		/// Should spaces be removed from the front of the file name.
		/// </summary>
		public Boolean TrimFront
		{
			get { return m_bTrimFront; }
			set
			{
				if (!Object.Equals( m_bTrimFront, value ))
				{
					m_bTrimFront = value;
					NotifyRuleChanged();
				}
			}
		}
		/// <summary>
		/// Should spaces be removed from the end of the file name.
		/// </summary>
		public Boolean TrimEnd
		{
			get { return m_bTrimEnd; }
			set
			{
				if (!Object.Equals( m_bTrimEnd, value ))
				{
					m_bTrimEnd = value;
					NotifyRuleChanged();
				}
			}
		}
		/// <summary>
		/// What action to take on the center characters.
		/// </summary>
		public TrimCentre CentreAction
		{
			get { return m_teAction; }
			set
			{
				if (!Object.Equals( m_teAction, value ))
				{
					m_teAction = value;
					NotifyRuleChanged();
				}
			}
		}
		/// <summary>
		/// Multiple central spaces are collapsed down to this string.
		/// </summary>
		public String CentreCollapseTo
		{
			get { return m_strCollapseTo; }
			set
			{
				if (!Object.Equals( m_strCollapseTo, value ))
				{
					m_strCollapseTo = value;
					NotifyRuleChanged();
				}
			}
		}
		#endregion

		#region Overrides
		/// <summary>
		/// Compiles a human readable description of this rule.
		/// </summary>
		/// <param name="sbTarget">String building to receive the description.</param>
		protected override void CompileDescription( StringBuilder sbTarget )
		{
			// Only Remove is a removal part; Collapse adds its own clause below, and any other
			// action adds none.
			Boolean fRemoveCentre = m_teAction == TrimCentre.Remove;
			int nParts = 0; // Count how many parts of action
			// With front and end off and a centre action other than Remove or Collapse, the
			// description stays empty.
			if (m_bTrimFront || m_bTrimEnd || fRemoveCentre)
			{ // Building = 'Remove the letters 'chars' from the parts, parts, parts'.
				sbTarget.Append( "Remove the letters '" );
				sbTarget.Append( m_strTrim );
				sbTarget.Append( "' " );
				sbTarget.Append( "from the " );
				// Check if front needed
				if (m_bTrimFront)
				{
					sbTarget.Append( "front" );
					nParts++;
				}
				// Check if center needed
				if (fRemoveCentre)
				{
					// A comma only follows an earlier part, giving "front, center, end".
					sbTarget.Append( (nParts > 0) ? ", " : String.Empty );
					sbTarget.Append( "center" );
					nParts++;
				}
				// Check if end needed
				if (m_bTrimEnd)
				{
					sbTarget.Append( (nParts > 0) ? ", " : String.Empty );
					sbTarget.Append( "end" );
					nParts++;
				}
			}
			// Check if the center is to be collapsed
			if (m_teAction == TrimCentre.Collapse)
			{
				// Starts the description when no removal part was written.
				if (nParts > 0) sbTarget.Append( " and " );
				// Building = sb << 'Collapse the letters 'letters''
				sbTarget.Append( "colapse the letters '" );
				sbTarget.Append( m_strTrim );
				sbTarget.Append( "' " );
				sbTarget.Append( "to " );
				// Check if empty string
				if (String.IsNullOrEmpty( m_strCollapseTo ))
					// Building = sb << 'to nothing'.
					sbTarget.Append( "nothing" );
				else
				{	// Building = sb << 'to 'letters''.
					sbTarget.Append( "'" );
					sbTarget.Append( m_strCollapseTo );
					sbTarget.Append( "'" );
				}
			}
		}

		/// <summary>
		/// Create a trim action processor.
		/// </summary>
		/// <param name="rfcFiles">Collection of files to remove letters from.</param>
		/// <returns>New processor.</returns>
		protected override Processor_Base CreateProcessor( RenameFileCollection rfcFiles )
		{
			return new Processor_SpaceRemove( rfcFiles, this );
		}
		#endregion
	}
}
