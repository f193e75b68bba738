using System;
using System.Globalization;
using System.Text;
using WelmeLio.Renamer.Engine.RuleProcessors;
using Welmelio.Renamer.Engine.Shared;


namespace WelmeLio.Renamer.Engine.Rules
{
	/// <summary>
	/// Rule that removes existing numbers from files.
	/// </summary>
	public class Rule_NumbersRemove : Rule_Base
	{
		#region RemoveCentre Enum
		/// <summary>
		/// Actions for centeral numbers.  Choices are Remove, Collapse and Leave.
		/// </summary>
		public enum RemoveCentre
		{
			Remove,
			Collapse,
			Leave
		}
		#endregion

		#region State Vars
		/// <summary>
		/// No initial value is given, so this starts at the enum's default member.
		/// </summary>
		private Welmelio.Renamer.Engine.Shared.NumberFormat m_numberFormat;
		private String m_strParseRegion = CultureInfo.CurrentCulture.Name;
		private	Boolean m_bRemoveFront = true;
		private	Boolean m_bRemoveEnd = true;
		private RemoveCentre m_teAction = RemoveCentre.Leave;
		private	String m_strCollapseTo = " ";
		private Boolean m_bIncludeNonChars = true;
		/// <summary>
		/// Kept as a pair with m_strParseRegion; only ParseRegionName updates both.
		/// </summary>
		CultureInfo m_ciParseRegion = CultureInfo.CurrentCulture;
		#endregion

		#region Public Methods
		/// <summary>
		/// Initialises a new Numbers Remove rule.
		/// </summary>
		public Rule_NumbersRemove()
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
			get { return "Remove Numbers"; }
		}
		/// <summary>
		/// What sort of characters are perceived to be numbers.
		/// </summary>
		public Welmelio.Renamer.Engine.Shared.NumberFormat NumberFormat
		{
			get { return m_numberFormat; }
			set
			{
				if (!Object.Equals( m_numberFormat, value ))
				{
					m_numberFormat = value;
					NotifyRuleChanged();
				}
			}
		}
		/// <summary>
		/// Name of the region to determine the format of numbers.
		/// </summary>
		public String ParseRegionName
		{
			get { return m_strParseRegion; }
			set
			{
				if (!Object.Equals( m_strParseRegion, value ))
				{
					try
					{	// Hunt down the region, if not found, use current.
						// An unknown or null name falls back to the current culture rather than
						// throwing.
						m_ciParseRegion = CultureInfo.GetCultureInfo( value );
					}
					catch (Exception) { m_ciParseRegion = CultureInfo.CurrentCulture; }
					// Stored from the resolved culture, so casing is normalised and a bad name
					// becomes the current culture's name.
					m_strParseRegion = m_ciParseRegion.Name; // Set for case invariance.
					NotifyRuleChanged();
				}
			}
		}
		/// <summary>
		/// Region (culture) to use when attempting to decipher numeric characters.
		/// </summary>
		public CultureInfo ParseRegion
		{
			get { return m_ciParseRegion; }
		}
		/// <summary>
		/// Region (culture) to use when attempting to decipher numeric characters.
		/// </summary>
		public CultureInfo ParseRegionCulture
		{
			// Returns the same culture as ParseRegion.
			get { return m_ciParseRegion; }
		}
		/// <summary>
		/// Whether the rule should try and remove numbers from the front.
		/// </summary>
		public Boolean RemoveFront
		{
			get { return m_bRemoveFront; }
			set
			{
				if (!Object.Equals( m_bRemoveFront, value ))
				{
					m_bRemoveFront = value;
					NotifyRuleChanged();
				}
			}
		}
		/// <summary>
		/// Whether the rule should try and remove numbers from the end.
		/// </summary>
		public Boolean RemoveEnd
		{
			get { return m_bRemoveEnd; }
			set
			{
				if (!Object.Equals( m_bRemoveEnd, value ))
				{
					m_bRemoveEnd = value;
					NotifyRuleChanged();
				}
			}
		}
		/// <summary>
		/// What action to take to deal with numbers in the middle.
		/// </summary>
		public RemoveCentre CentreAction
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
		/// The letters that numbers in the centre can be collapsed to.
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
		/// <summary>
		/// Whether numbers in the middle should be treated as not a number,
		/// i.e. whether they should be left alone or considered in the
		/// centre action.
		/// </summary>
		public Boolean IncludeNonChars
		{
			get { return m_bIncludeNonChars; }
			set
			{
				if (!Object.Equals( m_bIncludeNonChars, value ))
				{
					m_bIncludeNonChars = value;
					NotifyRuleChanged();
				}
			}
		}
		#endregion

		#region Overrides
		/// <summary>
		/// Compile a human readable description of this rule.
		/// </summary>
		protected override void CompileDescription( StringBuilder sbTarget )
		{
			// Check if center action is to remove
			Boolean fRemoveCentre = m_teAction == RemoveCentre.Remove;
			// Counts the parts written so far, so commas and " and " are only added after an
			// earlier part.
			int nParts = 0; // Count how many parts of action
			// With the default Leave action and front and end turned off, nothing is written and
			// the description is empty.
			if (m_bRemoveFront || m_bRemoveEnd || fRemoveCentre)
			{ // Building = 'Remove numbers from the [parts, parts, parts]'.
				sbTarget.Append( "Remove numbers from the " );
				// Check if front needed
				if (m_bRemoveFront)
				{
					sbTarget.Append( "front" );
					nParts++;
				}
				// Check if center needed
				if (fRemoveCentre)
				{
					// A comma is added only if front was already written, giving "front, center,
					// end".
					sbTarget.Append( (nParts > 0) ? ", " : String.Empty );
					sbTarget.Append( "center" );
					nParts++;
				}
				// Check if end needed
				if (m_bRemoveEnd)
				{
					sbTarget.Append( (nParts > 0) ? ", " : String.Empty );
					sbTarget.Append( "end" );
					nParts++;
				}
			}
			// Check if the center is to be collapsed
			if (m_teAction == RemoveCentre.Collapse)
			{
				// Joins to the removal text only when some part was written; otherwise collapse
				// starts the description.
				if (nParts > 0) sbTarget.Append( " and " );
				sbTarget.Append( "colapse numbers to " );
				// Check if empty string
				if (String.IsNullOrEmpty( m_strCollapseTo ))
					// Building = sb << 'and collapse numbers to nothing'.
					sbTarget.Append( "nothing" );
				else
				{	// Building = sb << 'and collapse numbers to 'letters''.
					sbTarget.Append( "'" );
					sbTarget.Append( m_strCollapseTo );
					sbTarget.Append( "'" );
				}
			}
		}

		/// <summary>
		/// Create a numbers remove processor.
		/// </summary>
		/// <param name="rfcFiles">Collection of files to remove numbers from.</param>
		/// <returns>New processor.</returns>
		protected override Processor_Base CreateProcessor( RenameFileCollection rfcFiles )
		{
			return new Processor_NumbersRemove( rfcFiles, this );
		}
		#endregion
	}
}
