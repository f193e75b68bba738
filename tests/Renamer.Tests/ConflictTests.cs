/*
 * Builds a folder of a1.txt, a2.txt and b3.txt and applies a regular-expression replace of a digit
 * with nothing, so a1 and a2 both want a.txt while b3 becomes b.txt. The tests check how the clash
 * is flagged and renamed with and without resolution, that unmarking one side frees the other, and
 * that clearing RenameFileConflict resets its count.
 */
using System.Linq;
using Xunit;

using WelmeLio.Core.Architecture.Threading.Background;
using WelmeLio.Renamer.Engine;
using WelmeLio.Renamer.Engine.Rules;
using Welmelio.Renamer.Engine.Shared;

namespace Renamer.Tests
{
	/// <summary>Job 4: files given the same new name are flagged and left alone unless clashes are resolved.</summary>
	public class ConflictTests
	{
		/// <summary>
		/// Shared setup; resolve goes to SessionRun.Prepare and decides whether clashing names are
		/// given suffixes.
		/// </summary>
		private static Session Prepare(TempFolder t, bool resolve)
		{
			foreach (string file in new[] { "a1.txt", "a2.txt", "b3.txt" })
				t.File(file);
			var digits = new Rule_TextReplace { SearchFor = @"\d", SearchType = SearchOptions.Regular_Expression };
			return SessionRun.Prepare(t.Path, SessionRun.Rules(digits), resolve: resolve);
		}

		private static RenameFile Find(Session session, string name)
		{
			// Files are read by index up to Count; Single throws if no file, or more than one, has
			// the name.
			return Enumerable.Range(0, session.RenameFiles.Count).Select(i => session.RenameFiles[i]).Single(f => f.CurrentName == name);
		}

		/// <summary>
		/// Without resolve both files keep a.txt as their new name, are flagged Changed_Conflict
		/// and are not renamed; with resolve they get a_v1.txt and a_v2.txt and are renamed. b3.txt
		/// has no clash in either case.
		/// </summary>
		[Theory]
		[InlineData(false, "a.txt|a.txt", RenameFile.Status.Changed_Conflict, "a1.txt|a2.txt|b.txt")]
		[InlineData(true, "a_v1.txt|a_v2.txt", RenameFile.Status.Changed_Resolve, "a_v1.txt|a_v2.txt|b.txt")]
		public void SameNewNameIsFlaggedAndRenamedOnlyWhenResolved(bool resolve, string newNames, RenameFile.Status state, string expected)
		{
			using (var t = new TempFolder())
			{
				Session session = Prepare(t, resolve);
				// New names read before the states still follow the states.
				Assert.Equal(newNames, string.Join("|", new[] { "a1.txt", "a2.txt" }.Select(n => Find(session, n).NewName).OrderBy(n => n, System.StringComparer.Ordinal)));
				Assert.Equal(state, Find(session, "a2.txt").NewNameState);
				Assert.Equal(RenameFile.Status.Changed, Find(session, "b3.txt").NewNameState);
				session.GetRenameJobList().RenameFiles(Monitor.Empty);
				Assert.Equal(expected, string.Join("|", t.Names()));
			}
		}

		[Fact]
		public void OnlyMarkedFileOfAClashIsRenamed()
		{
			using (var t = new TempFolder())
			{
				Session session = Prepare(t, false);
				// With a2.txt unmarked, a1.txt is the one marked file wanting a.txt, so it becomes
				// Changed_Single and is renamed while a2.txt keeps its name.
				Find(session, "a2.txt").Marked = false;
				Assert.Equal(RenameFile.Status.Changed_Single, Find(session, "a1.txt").NewNameState);
				session.GetRenameJobList().RenameFiles(Monitor.Empty);
				Assert.Equal("a.txt|a2.txt|b.txt", string.Join("|", t.Names()));
			}
		}

		[Fact]
		public void ClearedConflictTableCountsClashesAnew()
		{
			var conflicts = new RenameFileConflict();
			// Each pass adds the same name twice; Clear between passes must reset the table, so
			// the count is 1, not 2.
			for (int intPass = 0; intPass < 2; intPass++)
			{
				conflicts.Clear();
				conflicts.AddFile("a.txt", null);
				conflicts.AddFile("a.txt", null);
			}
			Assert.Equal(1, conflicts.TotalConflicts);
		}
	}
}
