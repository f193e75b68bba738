/*
 * Saves a rule set built with non-default settings across several rule types, and loads it back.
 * For each rule it compares the type, name, enabled flag, part and description, and it compares
 * the lookup entries. It then renames files with the loaded set to show the loaded settings take
 * effect.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

using WelmeLio.Renamer.Engine;
using WelmeLio.Renamer.Engine.Rules;
using Welmelio.Renamer.Engine.Bits;
using Welmelio.Renamer.Engine.Shared;

using Act = WelmeLio.Renamer.Engine.Rules.AddTextAction.Action;
using DTR = WelmeLio.Renamer.Engine.Rules.Rule_DateTimeReplace;

namespace Renamer.Tests
{
	/// <summary>Job 2: a saved rule set reads back with every rule and setting, and renames the same way.</summary>
	public class RuleSetTests
	{
		private static RuleSet MakeRules()
		{
			// Counts by 5 with three digits, restarts in each folder, orders by current name
			// descending and adds at the end.
			var numbers = new Rule_NumbersAdd { Step = 5, ZeroPadding = 3, ResetOnDirChange = true, Position = new AddTextAction { TextAction = Act.AddEnd } };
			numbers.Sorter = new MemberComparer<RenameFile>();
			numbers.Sorter.Add("CurrentName", MemberComparer<RenameFile>.Direction.Descending);
			return SessionRun.Rules(
				new DTR { MatchRegionName = "en-US", MatchIncludeTime = true, Action = DTR.ReplaceOperation.Add, ActionTimeSpan = TimeSpan.FromHours(25), OutputFormat = DTR.Format.Custom, FormatCustom = "yyyy-MM-dd HH.mm" },
				new Rule_TextReplaceBulk { WholeWord = true, LookupList = { new LookupEntry("one", "1"), new LookupEntry("two", "2") } },
				new Rule_TextAdd { Text = "_", Position = new AddTextAction { TextAction = Act.AddEnd, Offset = 1 } },
				numbers,
				new Rule_ChangeCase { NewCase = CaseChange.Upper, AppliesTo = Rule_Base.FileNamePart.Each, Enabled = false },
				new Rule_ChangeExtension { Change = Rule_ChangeExtension.ExtensionChange.Set, NewExtension = "text" });
		}

		private static string Describe(Rule_Base rule)
		{
			// Joins the compared values into one string, so the two rule lists are compared rule
			// by rule on these values.
			return rule.GetType().Name + "|" + rule.Name + "|" + rule.Enabled + "|" + rule.AppliesTo + "|" + rule.MakeDescription();
		}

		[Fact]
		public void SavedRuleSetKeepsEveryRuleAndRenamesTheSame()
		{
			using (var t = new TempFolder())
			{
				RuleSet saved = MakeRules();
				saved.Save(Path.Combine(t.Path, "set.xml"));
				// The test expects the set saved as set.xml to be found under the .ruleset name.
				RuleSet loaded = RuleSet.FromFile(Path.Combine(t.Path, "set.ruleset"));

				Assert.Equal(saved.Rules.Select(Describe), loaded.Rules.Select(Describe));
				Assert.Equal(new[] { "one=1", "two=2" },
					((Rule_TextReplaceBulk)loaded.Rules[1]).LookupList.Cast<LookupEntry>().Select(e => e.Find + "=" + e.Replace));

				foreach (string file in new[] { "a/one-two 2021-03-07 10.30.txt", "a/two.txt", "b/one.txt" })
					t.File(file);
				// Deleted so the run and the name listing cover only the three created files.
				File.Delete(Path.Combine(t.Path, "set.ruleset"));
				SessionRun.Run(t.Path, loaded, depth: 1);
				// For the first file, 25 hours move 2021-03-07 10.30 to 2021-03-08 11.30, the
				// lookup makes one-two into 1-2, and the underscore goes in one character before
				// the end, giving 11.3_0. The disabled upper case rule changes nothing. In folder
				// a, "two.txt" sorts before "one-two..." in descending order and gets 001, so the
				// other file gets 001 + 5 = 006. Folder b restarts at 001.
				Assert.Equal(new[] { "a/1-2 2021-03-08 11.3_0 - 006.text", "a/_2 - 001.text", "b/_1 - 001.text" }, t.Names());
			}
		}
	}
}
