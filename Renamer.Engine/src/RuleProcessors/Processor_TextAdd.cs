/*
 * Inserts the rule's fixed text into each name. The AddTextAction built from the rule's position
 * decides where the text goes and does the insertion.
 */
using Welmelio.Renamer.Engine.Shared;

using WelmeLio.Core;

namespace WelmeLio.Renamer.Engine.RuleProcessors
{
	public class Processor_TextAdd : Processor_Base
	{
		private readonly string                m_strText;
		private readonly Rules.AddTextAction                         m_ataAdd;

		public Processor_TextAdd(RenameFileCollection rfcFiles, Rules.Rule_TextAdd rbBuild) : base(rfcFiles, rbBuild)
		{
			m_strText = rbBuild.Text;
			m_ataAdd = new Rules.AddTextAction(rbBuild.Position);
		}

		protected override string ProcessString(ProcessorContext fiFile, string strSource)
		{
			return m_ataAdd.Process(strSource, m_strText);
		}
	}
}
