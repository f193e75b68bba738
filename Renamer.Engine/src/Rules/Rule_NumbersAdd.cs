using System;
using System.Text;
using Welmelio.Renamer.Engine.Bits;
using WelmeLio.Renamer.Engine.RuleProcessors;

using Welmelio.Renamer.Engine.Shared;


namespace WelmeLio.Renamer.Engine.Rules
{
	/// <summary>
	/// Rule that adds sequential numbers to one or more files.
	/// </summary>
	public class Rule_NumbersAdd : Rule_Base
	{
		#region State Var
		/// <summary>
		/// Created lazily by EnsureSorter with a default sort, so it can be null until first read.
		/// </summary>
		private Welmelio.Renamer.Engine.Bits.MemberComparer<RenameFile> m_mcSorter;
		private bool m_bResetOnDirChange;
		private NumberType m_numberType;
		private AddTextAction m_ataAdd;
		private Int32 m_nStart = 1;
		private Int32 m_nStep = 1;
		/// <summary>
		/// With a value of 1, numbers get no leading zeros.
		/// </summary>
		private Int32 m_nZeroPadding = 1;
		private string m_strTextPadding = " - ";
		#endregion

		#region Public Methods
		/// <summary>
		/// Initialises a new NumberAdd rule.
		/// </summary>
		public Rule_NumbersAdd()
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
			get { return "Add Numbers"; }
		}

		/// <summary>
		/// How to sort the files before numbering them.
		/// </summary>
		public Welmelio.Renamer.Engine.Bits.MemberComparer<RenameFile> Sorter
		{
			get
			{
				EnsureSorter();
				// Resolve is run on every read against the session's sortable members, so the
				// returned comparer matches the current session.
				m_mcSorter.Resolve( Session.RenameFileSortMembers );
				return m_mcSorter;
			}
			set
			{
				// The handler is unhooked from the old comparer so it no longer raises rule
				// changes after it is replaced.
				if (m_mcSorter != null) m_mcSorter.ComparerChanged -= Sorter_ComparerChanged;
				m_mcSorter = value;
				// Assigning null is allowed; the next read or description builds the default
				// sorter again.
				if (m_mcSorter != null) m_mcSorter.ComparerChanged += Sorter_ComparerChanged;
			}
		}
		/// <summary>
		/// Whether to apply this re-naming action to all directories individually.
		/// </summary>
		public Boolean ResetOnDirChange
		{
			get { return m_bResetOnDirChange; }
			set
			{
				if (!Object.Equals( m_bResetOnDirChange, value ))
				{
					m_bResetOnDirChange = value;
					NotifyRuleChanged();
				}
			}
		}
		/// <summary>
		/// The base to upon which to count.
		/// </summary>
		public NumberType NumberType
		{
			get { return m_numberType; }
			set
			{
				if (!Object.Equals( m_numberType, value ))
				{
					m_numberType = value;
					NotifyRuleChanged();
				}
			}
		}

		/// <summary>
		/// The number which starts the numbering sequence.
		/// </summary>
		public Int32 Start
		{
			get { return m_nStart; }
			set
			{
				if (!Object.Equals( m_nStart, value ))
				{
					m_nStart = value;
					NotifyRuleChanged();
				}
			}
		}
		/// <summary>
		/// The amount to increment the number by, for each file.
		/// </summary>
		public Int32 Step
		{
			get { return m_nStep; }
			set
			{
				if (!Object.Equals( m_nStep, value ))
				{
					m_nStep = value;
					NotifyRuleChanged();
				}
			}
		}
		/// <summary>
		/// The minimum number of digits to generated.
		/// </summary>
		public Int32 ZeroPadding
		{
			get { return m_nZeroPadding; }
			set
			{
				if (!Object.Equals( m_nZeroPadding, value ))
				{
					m_nZeroPadding = value;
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
			set { m_ataAdd = value;  m_ataAdd.Owner = this; }
		}
		#endregion

		#region Overrides
		/// <summary>
		/// This rule depends on the whole list of files being renamed.
		/// </summary>
		protected internal override bool FileListDependent { get { return true; } }

		/// <summary>
		/// Compile a human readable description of this rule.
		/// </summary>
		/// <param name="sbTarget">StringBuilder to recieve the description.</param>
		protected override void CompileDescription( StringBuilder sbTarget )
		{
			EnsureSorter();
			// Resolved before ToString so the "sorted by" text matches the members the session
			// knows.
			m_mcSorter.Resolve( Session.RenameFileSortMembers );
			EnsureTextAction();
			m_ataAdd.CompileDescriptionPrefix( sbTarget );
			sbTarget.Append( "number starting " ); sbTarget.Append( m_nStart );
			sbTarget.Append( " stepping " ); sbTarget.Append( m_nStep );
			// Step is shown as it stands, so a negative step reads as "stepping -1".
			sbTarget.Append( " sorted by " ); sbTarget.Append( m_mcSorter.ToString() );
			m_ataAdd.CompileDescriptionSufix( sbTarget );
		}

		/// <summary>
		/// Create a Numbers Add Processor.
		/// </summary>
		/// <param name="rfcFiles">Queue of files on which to insert numbers.</param>
		/// <returns>Blank NumbersAdd Processor.</returns>
		protected override Processor_Base CreateProcessor( RenameFileCollection rfcFiles )
		{
			return new Processor_NumbersAdd( rfcFiles, this );
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Handles comparer being changed by relying the change upwards to the user.
		/// </summary>
		/// <param name="sender">Comparer that was changed.</param>
		/// <param name="e">Not Used.</param>
		void Sorter_ComparerChanged(object sender, EventArgs e)
		{
			NotifyRuleChanged();
		}
		/// <summary>
		/// Ensure that there is a valid member comparer set up for file sorting.
		/// </summary>
		private void EnsureSorter()
		{
			if (m_mcSorter == null)
			{
				m_mcSorter = new MemberComparer<RenameFile>();
				// The default sort is by current name, then by last-modified time for files with
				// equal names.
				m_mcSorter.Add( "CurrentName", Welmelio.Renamer.Engine.Bits.MemberComparer<RenameFile>.Direction.Ascending );
				m_mcSorter.Add( "Physical.LastModified", Welmelio.Renamer.Engine.Bits.MemberComparer<RenameFile>.Direction.Ascending );
				// Fully qualified in case same named property exists.
				m_mcSorter.ComparerChanged += Sorter_ComparerChanged;
			}
		}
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
