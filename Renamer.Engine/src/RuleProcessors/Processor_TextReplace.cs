/*
 * Replaces matches of the search text in each name, using a regex that
 * TextHelper.CreateFindExpression builds once from the case, whole-word and search-type settings.
 * An empty search text, or no expression, leaves the name as is.
 */
using Welmelio.Renamer.Engine.Shared;

namespace WelmeLio.Renamer.Engine.RuleProcessors
{
	public class Processor_TextReplace : Processor_Base
	{
		private readonly string							_strSearchFor;
		private readonly string							_strReplaceWith;
		private readonly bool							_bMatchCase;
		private readonly bool							_bWholeWord;
		private readonly SearchOptions					_soOptions;

		private System.Text.RegularExpressions.Regex		_reFind;

		public Processor_TextReplace(RenameFileCollection rfcFiles, Rules.Rule_TextReplace rbBuild) : base(rfcFiles, rbBuild)
		{
			_strSearchFor = rbBuild.SearchFor;
			_strReplaceWith = rbBuild.ReplaceWith;
			_bMatchCase = rbBuild.MatchCase;
			_bWholeWord = rbBuild.WholeWord;
			_soOptions = rbBuild.SearchType;

			Initialize();
		}

		protected override string ProcessString(ProcessorContext fiFile, string strSource)
		{
			string strResult = strSource;

			if (_strSearchFor.Length > 0 && _reFind != null)
			{
				// The replacement goes to Regex.Replace, so any $ sequences in it are read as
				// substitutions rather than as literal text.
				strResult = _reFind.Replace(strSource, _strReplaceWith);
			}
			return strResult;
		}

		private void Initialize()
		{
			_reFind = TextHelper.CreateFindExpression(_strSearchFor, _bMatchCase, _bWholeWord, _soOptions);
		}
	}
}
