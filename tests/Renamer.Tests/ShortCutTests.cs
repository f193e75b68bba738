/*
 * Checks that a shortcut file keeps a folder together with its depth, entity kind, file filter and
 * rule-set path, and that it still finds the folder after the whole tree is moved. A second test
 * gives FileListParser a mixed set of dropped paths and checks how folders, loose files, a saved
 * shortcut and a rule-set file are turned into shortcuts.
 */
using System.IO;
using System.Linq;
using Xunit;

using WelmeLio.Renamer.Engine;
using Welmelio.Renamer.Engine.Bits;
using Welmelio.Renamer.Engine.StartMethod;

namespace Renamer.Tests
{
	/// <summary>Job 7: shortcuts keep a folder with its settings, and dropped paths are sorted into shortcuts.</summary>
	public class ShortCutTests
	{
		/// <summary>
		/// Creates root/folder and saves its shortcut in root/links. It returns the path Save
		/// actually wrote, because Save does not keep the given .txt extension, as the next test
		/// asserts with .bfrlnk.
		/// </summary>
		private static string SaveShortCut(string root, string folder, string ruleSet, string filter)
		{
			var shortCut = new ShortCut(Directory.CreateDirectory(Path.Combine(root, folder)).FullName)
			{
				DirectoryDepth = 2,
				EntityFilter = PhysicalFileCollection.FileSystemFilter.Directories,
				RuleSet = ruleSet,
			};
			shortCut.FileFilter.Filter = filter;
			Directory.CreateDirectory(Path.Combine(root, "links"));
			shortCut.Save(Path.Combine(root, "links", folder + ".txt"));
			return shortCut.FilePath;
		}

		[Fact]
		public void SavedShortCutKeepsFolderAndSettingsWhenMoved()
		{
			using (var t = new TempFolder())
			{
				string rules = t.File("music.ruleset");
				string file = SaveShortCut(Path.Combine(t.Path, "tree"), "music", rules, "*.mp3|*.jpg");
				Assert.Equal(Path.Combine(t.Path, "tree", "links", "music.bfrlnk"), file);

				// The folder is found again through its path relative to the shortcut file.
				Directory.Move(Path.Combine(t.Path, "tree"), Path.Combine(t.Path, "moved"));
				ShortCut loaded = ShortCut.FromFile(Path.Combine(t.Path, "moved", "links", "music.bfrlnk"));

				Assert.Equal(Path.Combine(t.Path, "moved", "music"), loaded.DirectoryPath);
				Assert.Equal(2, loaded.DirectoryDepth);
				Assert.Equal(PhysicalFileCollection.FileSystemFilter.Directories, loaded.EntityFilter);
				Assert.Equal("*.mp3|*.jpg", loaded.FileFilter.Filter);
				Assert.Equal(rules, loaded.RuleSet);
			}
		}

		[Fact]
		public void DroppedPathsAreSortedIntoShortCuts()
		{
			using (var t = new TempFolder())
			{
				string link = SaveShortCut(t.Path, "linked", "own.ruleset", "*.doc");
				string rules = t.File("drop.ruleset");
				string dropped = Directory.CreateDirectory(Path.Combine(t.Path, "dropped")).FullName;
				var parser = new FileListParser();
				// The two .txt files and b.JPG share the files folder, so they become one shortcut
				// whose filter lists each extension once, lower-cased, in the order first met:
				// *.txt|*.jpg.
				foreach (string path in new[] { dropped, t.File("files/a.txt"), t.File("files/b.JPG"), t.File("files/c.txt"), link, rules })
					parser.AddPath(path);

				var shortCuts = parser.GetShortcuts().ToDictionary(s => Path.GetFileName(s.DirectoryPath));
				Assert.Equal(new[] { "dropped", "files", "linked" }, shortCuts.Keys.OrderBy(k => k));
				Assert.Equal("*.txt|*.jpg", shortCuts["files"].FileFilter.Filter);
				Assert.Equal("*.doc", shortCuts["linked"].FileFilter.Filter);
				// The dropped rule set reaches the dropped folder and the files shortcut even
				// though it is added last, while the saved shortcut keeps its own rule-set path.
				Assert.Equal(new[] { rules, rules, "own.ruleset" }, new[] { "dropped", "files", "linked" }.Select(k => shortCuts[k].RuleSet));
				Assert.Equal(rules, parser.RuleSet);
			}
		}
	}
}
