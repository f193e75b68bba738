/*
 * Checks each rule type's settings by renaming one file per row of a theory table. Further tests
 * cover numbering order, a space rule that changes nothing, and a bulk replace with a pattern that
 * does not parse. Every test creates files in a temporary folder, runs a session with the given
 * rules and compares the names left on disk; a slash in a path puts the file in a subfolder.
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
using NR = WelmeLio.Renamer.Engine.Rules.Rule_NumbersReplace;
using DTR = WelmeLio.Renamer.Engine.Rules.Rule_DateTimeReplace;

namespace Renamer.Tests
{
	/// <summary>Job 1: every rule type renames as its settings say.</summary>
	public class RuleTests
	{
		/// <summary>
		/// Each row holds a rule, the file to create and the single name expected after the run.
		/// Examples: Offset 2 from the front puts X after "fi", giving fiXle; Offset 1 from the end
		/// puts it before the last letter, giving filXe. Each adds x to both name and extension, so
		/// abc.txt becomes xabc.xtxt. Dividing 10 by 3 with no digits gives 3. Adding 1,5 in de-DE
		/// to 7 gives 8,5. Adding one day turns 2021-03-07 into 2021-03-08, and the format "dd{MM"
		/// comes out as ???.
		/// </summary>
		public static TheoryData<Rule_Base, string, string> Settings => new TheoryData<Rule_Base, string, string>
		{
			{ new Rule_SpaceAdd(), "MyFileName.txt", "My File Name.txt" },
			{ new Rule_SpaceAdd { ExpandSource = CharacterClass.Numbers, ExpandWhere = Placement.After, SpaceCharacters = "_" }, "Track01Song.txt", "Track01_Song.txt" },
			{ new Rule_TextAdd { Text = "New " }, "file.txt", "New file.txt" },
			{ new Rule_TextAdd { Text = "_end", Position = new AddTextAction { TextAction = Act.AddEnd } }, "file.txt", "file_end.txt" },
			{ new Rule_TextAdd { Text = "X", Position = new AddTextAction { Offset = 2 } }, "file.txt", "fiXle.txt" },
			{ new Rule_TextAdd { Text = "X", Position = new AddTextAction { TextAction = Act.AddEnd, Offset = 1 } }, "file.txt", "filXe.txt" },
			{ new Rule_TextAdd { Text = "whole", Position = new AddTextAction { TextAction = Act.Replace } }, "file.txt", "whole.txt" },
			// Characters no file name may hold come out as a hyphen.
			{ new Rule_TextAdd { Text = "1/2 " }, "file.txt", "1-2 file.txt" },
			{ new Rule_TextAdd { Text = "x", AppliesTo = Rule_Base.FileNamePart.Each }, "abc.txt", "xabc.xtxt" },
			{ new Rule_TextAdd { Text = "x", Enabled = false }, "file.txt", "file.txt" },
			{ new Rule_DateTimeAdd { Display = Rule_DateTimeAdd.Format.Custom, DisplayManual = "yyyy/MM/dd HH:mm", RegionName = "en-US", Position = new AddTextAction { TextAction = Act.AddEnd } }, "file.txt", "file - 2020-05-06 07.08.txt" },
			{ new Rule_PathNameAdd(), "Album/song.txt", "Album/Album - song.txt" },
			{ new Rule_PathNameAdd { Length = 2, Position = new AddTextAction { TextAction = Act.AddEnd } }, "A/B/song.txt", "A/B/song - A-B.txt" },
			{ new Rule_SpaceRemove(), "__My__File  .txt", "My File.txt" },
			{ new Rule_SpaceRemove { CentreAction = TrimCentre.Remove }, "My_File.txt", "MyFile.txt" },
			{ new Rule_SpaceRemove { TrimFront = false, CentreAction = TrimCentre.Remove }, "__My_File.txt", "__MyFile.txt" },
			{ new Rule_TextRemove { Length = 3 }, "abcdef.txt", "def.txt" },
			{ new Rule_TextRemove { ApplyTo = Rule_Base.TextAnchor.End, Offset = 1, Length = 2 }, "abcdef.txt", "abcf.txt" },
			{ new Rule_NumbersRemove(), "01 - Song 2 Title 03.txt", "Song 2 Title.txt" },
			{ new Rule_NumbersRemove { CentreAction = Rule_NumbersRemove.RemoveCentre.Collapse }, "01 - Song 2 - Title 03.txt", "Song Title.txt" },
			{ new Rule_TextReplace { SearchFor = "old", ReplaceWith = "new" }, "Old old.txt", "new new.txt" },
			{ new Rule_TextReplace { SearchFor = "old", ReplaceWith = "new", MatchCase = true }, "Old old.txt", "Old new.txt" },
			{ new Rule_TextReplace { SearchFor = "cat", ReplaceWith = "dog", WholeWord = true }, "cat catalog.txt", "dog catalog.txt" },
			{ new Rule_TextReplace { SearchFor = "cat|mid|dog", ReplaceWith = "X", SearchType = SearchOptions.Regular_Expression, WholeWord = true }, "pyramid mid.txt", "pyramid X.txt" },
			{ new Rule_TextReplace { SearchFor = "a?c", ReplaceWith = "X", SearchType = SearchOptions.Wildcard }, "abc-adc.txt", "X-X.txt" },
			{ new Rule_TextReplace { SearchFor = @"(\d+)-(\d+)", ReplaceWith = "$2-$1", SearchType = SearchOptions.Regular_Expression }, "10-20.txt", "20-10.txt" },
			{ new Rule_TextReplaceBulk { LookupList = { new LookupEntry("one", "1"), new LookupEntry("two", "2") } }, "one two three.txt", "1 2 three.txt" },
			{ new NR { Digits = 3 }, "Track 7 of 12.txt", "Track 007 of 012.txt" },
			{ new NR { Action = NR.ReplaceOperation.Add, NumberReplaceName = "10" }, "Track 7.txt", "Track 17.txt" },
			{ new NR { Action = NR.ReplaceOperation.Add, NumberReplaceName = "1,5", FormatRegionName = "de-DE", FormatReplace = NumberFormat.Decimal, DecimalPlaces = 1 }, "Track 7.txt", "Track 8,5.txt" },
			{ new NR { Action = NR.ReplaceOperation.Divide, NumberReplaceName = "3", Digits = 0 }, "Track 10.txt", "Track 3.txt" },
			{ new NR { Action = NR.ReplaceOperation.Keep_Match, NumberReplaceName = "x" }, "Track 7.txt", "Track 7.txt" },
			{ new NR { Match = NR.ReplaceMatch.Offset, OffsetAnchor = NR.OffsetPosition.End, Action = NR.ReplaceOperation.Replace, NumberReplaceName = "9" }, "1 2 3.txt", "1 2 9.txt" },
			{ new NR { Match = NR.ReplaceMatch.Number, NumberFindName = "2", Action = NR.ReplaceOperation.Replace, NumberReplaceName = "5" }, "1 2 3.txt", "1 5 3.txt" },
			{ new DTR { MatchRegionName = "en-US", OutputFormat = DTR.Format.Custom, FormatCustom = "dd.MM.yyyy" }, "photo 2021-03-07.txt", "photo 07.03.2021.txt" },
			{ new DTR { MatchRegionName = "en-US", OutputFormat = DTR.Format.Custom, FormatCustom = "dd{MM" }, "photo 2021-03-07.txt", "photo ???.txt" },
			{ new DTR { MatchRegionName = "en-US", Action = DTR.ReplaceOperation.Add, ActionTimeSpan = TimeSpan.FromDays(1), OutputFormat = DTR.Format.Custom, FormatCustom = "yyyy-MM-dd" }, "photo 2021-03-07.txt", "photo 2021-03-08.txt" },
			// A match on a date and time leaves the same date at another time alone.
			{ new DTR { MatchRegionName = "en-US", Match = DTR.ReplaceMatch.DateTime, MatchDateTime = new DateTime(2021, 3, 7, 10, 30, 0), MatchIncludeTime = true, OutputFormat = DTR.Format.Custom, FormatCustom = "yyyyMMdd-HHmm" }, "2021-03-07 10.30 and 2021-03-07 11.00.txt", "20210307-1030 and 2021-03-07 11.00.txt" },
			{ new Rule_ChangeExtension(), "readme", "readme.txt" },
			{ new Rule_ChangeExtension { Change = Rule_ChangeExtension.ExtensionChange.Set, NewExtension = "jpg" }, "photo.jpeg", "photo.jpg" },
			{ new Rule_ChangeExtension { Change = Rule_ChangeExtension.ExtensionChange.Remove }, "notes.txt", "notes" },
			{ new Rule_ChangeCase(), "the BIG day.TXT", "The Big Day.TXT" },
			{ new Rule_ChangeCase { NewCase = CaseChange.Upper }, "abc.txt", "ABC.txt" },
			{ new Rule_ChangeCase { NewCase = CaseChange.Upper, AppliesTo = Rule_Base.FileNamePart.Extension }, "abc.txt", "abc.TXT" },
			{ new Rule_SplitName(), "Artist-Title.txt", "Title-Artist.txt" },
			{ new Rule_SplitName { Action = SplitAction.Move, Position2 = 2 }, "a-b-c.txt", "b-c-a.txt" },
			{ new Rule_SplitName { Action = SplitAction.Copy, Position2 = 3 }, "a-b-c.txt", "a-b-c-a.txt" },
			{ new Rule_SplitName { Action = SplitAction.Delete, Position1 = 1 }, "a-b-c.txt", "a-c.txt" },
			{ new Rule_TextReverse(), "abc.txt", "cba.txt" },
			{ new Rule_TextReverse { Action = ReverseAction.FromStart, Offset = 1, Length = 3 }, "abcdef.txt", "adcbef.txt" },
			{ new Rule_TextReverse { Action = ReverseAction.FromEnd, Length = 2 }, "abcdef.txt", "abcdfe.txt" },
		};

		/// <summary>
		/// Runs once for each row of Settings.
		/// </summary>
		[Theory]
		[MemberData(nameof(Settings))]
		public void EveryRuleTypeRenamesAsItsSettingsSay(Rule_Base rule, string file, string expected)
		{
			using (var t = new TempFolder())
			{
				// Fixes the file's write time, so the date row can expect 2020-05-06 07.08, with
				// its format's slashes and colon showing as hyphens and a dot.
				File.SetLastWriteTime(t.File(file), new DateTime(2020, 5, 6, 7, 8, 9));
				// Depth 2 lets rows such as A/B/song.txt be listed and renamed.
				SessionRun.Run(t.Path, SessionRun.Rules(rule), depth: 2);
				// Single also checks that the run left exactly one file.
				Assert.Equal(expected, t.Names().Single());
			}
		}

		[Theory]
		[InlineData(2, 2, false, false, "01 - a.txt|03 - b.txt|05 - c.txt|d/07 - x.txt|d/09 - y.txt")]
		[InlineData(2, 2, true, false, "01 - a.txt|03 - b.txt|05 - c.txt|d/01 - x.txt|d/03 - y.txt")]
		[InlineData(1, 1, false, true, "III - c.txt|IV - b.txt|V - a.txt|d/I - y.txt|d/II - x.txt")]
		public void AddNumbersCountsInSortedOrder(int step, int padding, bool perFolder, bool romanDescending, string expected)
		{
			using (var t = new TempFolder())
			{
				// Created out of order so the numbers show sorting rather than creation order.
				foreach (string file in new[] { "c.txt", "a.txt", "d/y.txt", "b.txt", "d/x.txt" })
					t.File(file);
				var rule = new Rule_NumbersAdd { Step = step, ZeroPadding = padding, ResetOnDirChange = perFolder };
				if (romanDescending)
				{
					// This row also sets a sorter that replaces the default order.
					rule.NumberType = NumberType.Roman_Numeral;
					rule.Sorter = new MemberComparer<RenameFile>();
					rule.Sorter.Add("CurrentName", MemberComparer<RenameFile>.Direction.Descending);
				}
				// Depth 1 lists d's two files alongside the top ones.
				SessionRun.Run(t.Path, SessionRun.Rules(rule), depth: 1);
				Assert.Equal(expected, string.Join("|", t.Names()));
			}
		}

		[Fact]
		public void AddSpaceOnAClassWithoutAPatternLeavesTheOtherRulesToApply()
		{
			using (var t = new TempFolder())
			{
				foreach (string file in new[] { "ab.txt", "colour photo.txt" })
					t.File(file);
				// With spaces as the source class, the space rule leaves both names unchanged, and
				// the text rule after it still adds its prefix.
				SessionRun.Run(t.Path, SessionRun.Rules(new Rule_SpaceAdd { ExpandSource = CharacterClass.Spaces }, new Rule_TextAdd { Text = "X_" }));
				Assert.Equal(new[] { "X_ab.txt", "X_colour photo.txt" }, t.Names());
			}
		}

		[Fact]
		public void BulkReplaceSkipsAnEntryWhosePatternDoesNotParse()
		{
			using (var t = new TempFolder())
			{
				t.File("colour photo.txt");
				// The lone parenthesis does not parse as a regular expression; that entry is
				// skipped and colour is still replaced.
				var rule = new Rule_TextReplaceBulk { SearchType = SearchOptions.Regular_Expression, LookupList = { new LookupEntry("(", "x"), new LookupEntry("colour", "color") } };
				SessionRun.Run(t.Path, SessionRun.Rules(rule));
				Assert.Equal("color photo.txt", t.Names().Single());
			}
		}
	}
}
