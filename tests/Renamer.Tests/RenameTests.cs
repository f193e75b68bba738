/*
 * Builds rename jobs for three files and deletes one before renaming, so that one rename fails. It
 * then checks the error count, which job failed, the rollback count and the names left on disk,
 * with and without rollback.
 */
using System.IO;
using System.Linq;
using Xunit;

using WelmeLio.Core.Architecture.Threading.Background;
using WelmeLio.Renamer.Engine.Job;
using WelmeLio.Renamer.Engine.Rules;

namespace Renamer.Tests
{
	/// <summary>Job 5: a failed rename counts as an error, and rollback undoes the renames that worked.</summary>
	public class RenameTests
	{
		[Theory]
		[InlineData(false, 0, "x_a.txt|x_c.txt")]
		[InlineData(true, 2, "a.txt|c.txt")]
		public void FailedRenameIsCountedAndRollbackUndoesTheRest(bool rollback, int rolledBack, string expected)
		{
			using (var t = new TempFolder())
			{
				foreach (string file in new[] { "a.txt", "b.txt", "c.txt" })
					t.File(file);
				RenameJobCollection jobs = SessionRun.Prepare(t.Path, SessionRun.Rules(new Rule_TextAdd { Text = "x_" })).GetRenameJobList();
				// The jobs were built while b.txt existed, so its rename fails on disk.
				File.Delete(Path.Combine(t.Path, "b.txt"));

				jobs.RenameFiles(Monitor.Empty);
				// Rollback runs only in the row that asks for it, and only after a failure.
				if (jobs.ErroredCount > 0 & rollback)
					jobs.RollbackFiles(Monitor.Empty);

				Assert.Equal(1, jobs.ErroredCount);
				Assert.Equal("b.txt", Enumerable.Range(0, jobs.Count).Select(i => jobs[i]).Single(j => j.Error != null).NameFrom);
				Assert.Equal(rolledBack, jobs.RolledBackCount);
				// Without rollback, x_a.txt and x_c.txt stay; with rollback, both get their old
				// names back.
				Assert.Equal(expected, string.Join("|", t.Names()));
			}
		}
	}
}
