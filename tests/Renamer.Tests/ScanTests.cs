/*
 * Builds a fixed tree of six files in a temporary folder, runs the engine with a rule that adds
 * "x_" to names, and checks which entries were renamed for each mix of entity kind, sub-folder
 * depth and filter. A second test rescans a folder without any rule set and checks that the mark
 * count follows the files on disk.
 */
using System.IO;
using Xunit;

using WelmeLio.Renamer.Engine;
using WelmeLio.Renamer.Engine.Rules;

using Fs = WelmeLio.Renamer.Engine.PhysicalFileCollection.FileSystemFilter;

namespace Renamer.Tests
{
	/// <summary>Job 3: files or directories, sub-folder depth and name filters pick what is renamed.</summary>
	public class ScanTests
	{
		/// <summary>
		/// Names() lists files only, so a renamed folder shows up as an x_ prefix inside file
		/// paths. Results are ordinal-sorted, which puts "other" and "sub" before "x_a". For files,
		/// depth -1 touches only the root level, 1 adds sub and other, and 2 reaches sub/deeper.
		/// The "*.JPG" filter still matches b.jpg.
		/// </summary>
		[Theory]
		[InlineData(Fs.Files, -1, null, "other/f.txt|sub/d.txt|sub/deeper/e.txt|x_a.txt|x_b.jpg|x_c.doc")]
		[InlineData(Fs.Files, 1, null, "other/x_f.txt|sub/deeper/e.txt|sub/x_d.txt|x_a.txt|x_b.jpg|x_c.doc")]
		[InlineData(Fs.Files, 2, "*.txt|*.JPG", "c.doc|other/x_f.txt|sub/deeper/x_e.txt|sub/x_d.txt|x_a.txt|x_b.jpg")]
		[InlineData(Fs.Directories, -1, null, "a.txt|b.jpg|c.doc|x_other/f.txt|x_sub/d.txt|x_sub/deeper/e.txt")]
		[InlineData(Fs.Directories, 1, null, "a.txt|b.jpg|c.doc|other/f.txt|sub/d.txt|sub/x_deeper/e.txt")]
		[InlineData(Fs.Files, -1, null, "other/f.txt|sub/d.txt|sub/deeper/e.txt|x_a.txt|x_b.jpg|x_c.doc", false)]
		public void ScanPicksEntitiesByKindDepthAndFilter(Fs entities, int depth, string filter, string expected, bool longNames = true)
		{
			using (var t = new TempFolder())
			{
				foreach (string file in new[] { "a.txt", "b.jpg", "c.doc", "sub/d.txt", "sub/deeper/e.txt", "other/f.txt" })
					t.File(file);
				SessionRun.Run(t.Path, SessionRun.Rules(new Rule_TextAdd { Text = "x_" }), filter, entities, depth, longNames: longNames);
				Assert.Equal(expected, string.Join("|", t.Names()));
			}
		}

		[Fact]
		public void RescanWithoutARuleSetListsAndCountsTheFilesNowThere()
		{
			using (var t = new TempFolder())
			{
				t.File("a.txt");
				string strRemoved = t.File("b.txt");
				var session = new Session(false, true);
				session.PhysicalFiles.RootDirectory = t.Path;
				session.PhysicalRefreshDirect();
				Assert.Equal(2, session.RenameFiles.MarkCount);

				// After the delete, a fresh scan must drop b.txt rather than keep the old entry,
				// so the count falls from 2 to 1.
				File.Delete(strRemoved);
				session.PhysicalRefreshDirect();
				Assert.Equal(1, session.RenameFiles.MarkCount);
			}
		}
	}
}
