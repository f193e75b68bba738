using System;
using System.Globalization;
using System.Text;
using System.Xml.Serialization;
using WelmeLio.Renamer.Engine.RuleProcessors;
using WelmeLio.Core.Text.Extensions; // AddSpaces


namespace WelmeLio.Renamer.Engine.Rules
{

	/// <summary>
	/// Rule that adds the time to the file name.
	/// </summary>
	public class Rule_DateTimeAdd : Rule_Base
	{
		#region AddSource Enum
		/// <summary>
		/// Source of the the time.
		/// </summary>
		[XmlType( TypeName = "DTA_Source" )]
		public enum Source
		{
			/// <summary>
			/// The Time as given by the system.
			/// </summary>
			System_Time,
			/// <summary>
			/// File Created.
			/// </summary>
			File_Created,
			/// <summary>
			/// File Modified.
			/// </summary>
			File_Modified,
			/// <summary>
			/// File Last Accessed.
			/// </summary>
			File_Last_Accessed
		}
		#endregion

		#region Format Enum
		/// <summary>
		/// How the date/time is displayed.
		/// </summary>
		[XmlType( TypeName = "DTA_Format" )]
		public enum Format
		{
			/// <summary>
			/// "6/25/10", "25/06/2010", "2010-06-25"
			/// </summary>
			Short_date,
			/// <summary>
			/// "June 25, 2010", "25 June 2010"
			/// </summary>
			Long_date,
			/// <summary>
			/// "9:15 PM", "21:15"
			/// </summary>
			Short_time,
			/// <summary>
			/// "9:15:07 PM", "21:15:07", "21.15.07"
			/// </summary>
			Long_time,
			/// <summary>
			/// "6/25/2010 9:15 PM", "2010-06-25 21:15"
			/// </summary>
			General_short_time,
			/// <summary>
			/// "6/25/2010 9:15:07 PM", "2010-06-25 21:15:07"
			/// </summary>
			General_long_time,
			/// <summary>
			/// "Friday, June 25, 2010 9:15 PM", "25 June 2010 21:15"
			/// </summary>
			Full_short_time,
			/// <summary>
			/// "Friday, June 25, 2010 9:15:07 PM", "25 June 2010 21:15:07"
			/// </summary>
			Full_long_time,

			/// <summary>
			/// "June 25"
			/// Unknown if this varies a lot from system to system.
			/// </summary>
			Month_day,
			/// <summary>
			/// "June 2010"
			/// </summary>
			Year_month,

			/// <summary>
			/// "Fri, 25 Jun 2010 21:15:07 GMT"
			/// </summary>
			Internet,
			/// <summary>
			/// "2010-06-25T21:15:07"
			/// </summary>
			Sortable,

			/// <summary>
			/// Manual specification.
			/// </summary>
			Custom
		}
		#endregion

		#region State Vars
		/// <summary>
		/// Created lazily by EnsureTextAction, so it stays null until Position or the description
		/// is first read.
		/// </summary>
		private AddTextAction m_ataAdd;
		private Source m_srcFrom = Source.File_Modified;
		private Format m_fmtDisplay = Format.General_long_time;
		private String m_strDisplay = "yyyy-MM-dd HH.mm.ss";
		/// <summary>
		/// Name and culture are kept as a pair; RegionName is the only setter and updates both
		/// together.
		/// </summary>
		private String m_strRegion = CultureInfo.CurrentCulture.Name;
		private string m_strTextPadding = " - ";
		/// <summary>
		/// Defaults to the current culture, matching m_strRegion, so a rule that never sets a
		/// region formats as the running system does.
		/// </summary>
		private CultureInfo m_ciRegion = CultureInfo.CurrentCulture;
		#endregion

		#region Public Methods
		/// <summary>
		/// Initialises a new add date/time rule.
		/// </summary>
		public Rule_DateTimeAdd()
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
			get { return "Add Date/Time"; }
		}
		/// <summary>
		/// Source of the time to be added.
		/// </summary>
		public Rule_DateTimeAdd.Source From
		{
			get { return m_srcFrom; }
			set
			{
				// Setting the same value again raises no change notification, so listeners only
				// hear of real edits.
				if (!Object.Equals( m_srcFrom, value ))
				{
					m_srcFrom = value;
					NotifyRuleChanged();
				}
			}
		}
		/// <summary>
		/// How to display or format the date/time.
		/// </summary>
		public Rule_DateTimeAdd.Format Display
		{
			get { return m_fmtDisplay; }
			set
			{
				if (!Object.Equals( m_fmtDisplay, value ))
				{
					m_fmtDisplay = value;
					NotifyRuleChanged();
				}
			}
		}
		/// <summary>
		/// Format however is manually specified.
		/// </summary>
		public String DisplayManual
		{
			get { return m_strDisplay; }
			set
			{
				if (!Object.Equals( m_strDisplay, value ))
				{
					m_strDisplay = value;
					NotifyRuleChanged();
				}
			}
		}
		/// <summary>
		/// Region name.
		/// </summary>
		public String RegionName
		{
			get { return m_strRegion; }
			set
			{
				if (!Object.Equals( m_strRegion, value ))
				{
					// Any lookup failure, including a null or unknown name, falls back to the
					// current culture instead of throwing.
					try
					{	// Hunt down the region, if no found, use current.
						m_ciRegion = CultureInfo.GetCultureInfo( value );
					}
					catch (Exception) { m_ciRegion = CultureInfo.CurrentCulture; }
					// Stored from the resolved culture, so "EN-gb" is kept as "en-GB" and a bad
					// name is kept as the current culture's name.
					m_strRegion = m_ciRegion.Name; // Set for case invariance.
					// The notification fires even when the resolved name equals the stored one,
					// for example a different casing of the same region.
					NotifyRuleChanged();
				}
			}
		}
		/// <summary>
		/// Region (culture) to format the date/time with.
		/// </summary>
		public CultureInfo Region
		{
			get { return m_ciRegion; }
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
			// Assigning null throws here, because Owner is set on the new value straight away.
			set { m_ataAdd = value;  m_ataAdd.Owner = this; }
		}
		#endregion

		#region Overrides
		/// <summary>
		/// Compiles a human readable description from this rule.
		/// </summary>
		/// <param name="sbTarget">String Builder to receive the description.</param>
		protected override void CompileDescription( StringBuilder sbTarget )
		{
			EnsureTextAction();
			m_ataAdd.CompileDescriptionPrefix( sbTarget );
			// The enum name is written as it stands, so File_Modified appears with its underscore.
			sbTarget.Append( m_srcFrom ); sbTarget.Append( " date, format '" );
			if (m_fmtDisplay == Format.Custom)
				sbTarget.Append( m_strDisplay );
			else sbTarget.Append( m_fmtDisplay.ToString().AddSpaces() );
			sbTarget.Append( "'" );
			// The region is only named when it differs from the current culture, so the default
			// description stays short.
			if ((m_ciRegion != null) && (m_ciRegion.Name != CultureInfo.CurrentCulture.Name))
			{
				sbTarget.Append( " [" ); sbTarget.Append( m_ciRegion.EnglishName ); sbTarget.Append( "]" );
			}
			m_ataAdd.CompileDescriptionSufix( sbTarget );
		}

		/// <summary>
		/// Create a DateTime Add Processor.
		/// </summary>
		/// <param name="rfcFiles">List of files on which to add the date/time.</param>
		/// <returns>Blank DateTime Add Processor.</returns>
		protected override Processor_Base CreateProcessor( RenameFileCollection rfcFiles )
		{
			return new Processor_DateTimeAdd( rfcFiles, this );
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
