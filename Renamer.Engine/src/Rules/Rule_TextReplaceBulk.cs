/*
 * Rule that stores a lookup list and search settings for bulk text replacement on the file-name
 * part. It reports changes to them and hands itself to the bulk-replace processor.
 */
using System;
using System.Text;
using Welmelio.Renamer.Engine.Shared;
using WelmeLio.Renamer.Engine.RuleProcessors;

namespace WelmeLio.Renamer.Engine.Rules
{
	public class Rule_TextReplaceBulk : Rule_Base
	{
		/// <summary>
		/// MatchCase and WholeWord notify the rule when changed, but they do not appear in the
		/// description text.
		/// </summary>
		private bool m_bMatchCase;
		private bool m_bWholeWord;
		private SearchOptions m_soOptions;
		private LookupEntryCollection m_listLookup = LookupEntryCollection.CreateList();


		//

		public Rule_TextReplaceBulk()
		{
			// Intefaces //
			base.AppliesTo = FileNamePart.File_Name;
		}
		

		//

		public override string TypeName
		{
			get { return "Replace Text Bulk"; }
		}

		//

		public LookupEntryCollection LookupList
		{
			get { return this.m_listLookup; }
			set {
				// Only replacing the list object passes through this setter; edits to the entries
				// inside it do not raise NotifyRuleChanged here.
				if (!object.Equals(this.m_listLookup, value))
				{
					this.m_listLookup = value;
					this.NotifyRuleChanged();
				}
			}
		}

		public bool MatchCase
		{
			get { return this.m_bMatchCase; }
			set {
				if (!object.Equals(this.m_bMatchCase, value))
				{
					this.m_bMatchCase = value;
					this.NotifyRuleChanged();
				}
			}
		}

		public bool WholeWord
		{
			get { return this.m_bWholeWord; }
			set {
				if (!object.Equals(this.m_bWholeWord, value))
				{
					this.m_bWholeWord = value;
					this.NotifyRuleChanged();
				}
			}
		}

		public SearchOptions SearchType
		{
			get { return this.m_soOptions; }
			set {
				if (!object.Equals(this.m_soOptions, value))
				{
					this.m_soOptions = value;
					this.NotifyRuleChanged();
				}
			}
		}

		//

		protected override void CompileDescription(StringBuilder sbTarget)
		{
			sbTarget.Append("Replace ");

			//
			if (this.m_soOptions != SearchOptions.Normal)
				sbTarget.Append(" the ");

			// With Normal the text is "Replace list"; any other option adds "the" and the option's
			// enum name before "list".
			if (this.m_soOptions != SearchOptions.Normal)
			{
				sbTarget.Append(this.m_soOptions);
				sbTarget.Append(" ");
			}

			sbTarget.Append("list");
		}


		//

		protected override Processor_Base CreateProcessor(RenameFileCollection rfcFiles)
		{
			return new Processor_TextReplaceBulk(rfcFiles, this);
		}
	}
}
