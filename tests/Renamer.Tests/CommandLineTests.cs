/*
 * Runs the built command-line renamer under mono on a temporary folder and checks that, with no
 * licence, it says so and leaves the files as they were. It then checks CommandLineExport, which
 * copies the binaries, a saved rule set and a one-line batch file into a named subfolder of the
 * target. A third test copies every binary but the last into a folder used as the executable
 * directory and expects the export to throw FileNotFoundException and write nothing. Each test
 * works in its own TempFolder instances, disposed at the end.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

using WelmeLio.Renamer.Engine;
using WelmeLio.Renamer.Engine.Rules;
using Welmelio.Renamer.Engine.StartMethod;

namespace Renamer.Tests
{
	/// <summary>The command-line program refuses without a licence, and the batch-script export packages it.</summary>
	public class CommandLineTests
	{
		/// <summary>
		/// The test assembly's output folder, without a trailing separator, is where the
		/// command-line executable and its libraries are looked for.
		/// </summary>
		private static readonly string OutputFolder = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);

		/// <summary>
		/// Files the export must copy; the expected listing is built from this list, and the
		/// failure test leaves out its last entry so that one binary is missing.
		/// </summary>
		private static readonly string[] Binaries = {
			"Renamer.CommandLine.exe", "Renamer.Engine.dll", "WelmeLio.ApplicationCore.Common.dll", "WelmeLio.ApplicationCore.Console.dll",
			"WelmeLio.Core.dll", "WelmeLio.Core.IO.dll", "WelmeLio.Core.Text.dll", "WelmeLio.Windows.API.dll", "ExifLib.dll", "UltraID3Lib.dll",
			"MimeTypesMap.dll", "TagLibSharp.dll", "MetadataExtractor.dll", "XmpCore.dll" };

		[Fact]
		public void ProgramRefusesWithoutLicenceAndRenamesNothing()
		{
			using (var t = new TempFolder())
			{
				t.File("files/a.txt", "a");
				t.File("files/b.txt", "b");
				string rules = Path.Combine(t.Path, "add.ruleset");
				// The rule set adds "x_", so any rename would turn a.txt into x_a.txt and fail the
				// name check below.
				SessionRun.Rules(new Rule_TextAdd { Text = "x_" }).SaveAs(rules);
				string[] before = t.Names();

				// Arguments are the executable, the folder to rename, the rule set file and
				// /ROLLBACK, with each path quoted so spaces survive; output is redirected so it
				// can be read.
				var start = new ProcessStartInfo("mono", "\"" + Path.Combine(OutputFolder, "Renamer.CommandLine.exe") + "\" \"" + Path.Combine(t.Path, "files") + "\" \"" + rules + "\" /ROLLBACK")
				{ UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
				using (Process p = Process.Start(start))
				{
					// Output is read to its end before the wait, so a full pipe cannot hold the
					// process up.
					string output = p.StandardOutput.ReadToEndAsync().Result;
					Assert.True(p.WaitForExit(60000), "the program did not end");
					Assert.Contains("Checking license...", output);
					Assert.Contains("No license detected", output);
				}
				// Unchanged names and unchanged content show that nothing was renamed or
				// rewritten.
				Assert.Equal(before, t.Names());
				Assert.Equal("a", File.ReadAllText(Path.Combine(t.Path, "files", "a.txt")));
			}
		}

		[Theory]
		[InlineData(PhysicalFileCollection.FileSystemFilter.Files, "/FILES")]
		[InlineData(PhysicalFileCollection.FileSystemFilter.Directories, "/DIRECTORIES")]
		public void ExportWritesBinariesRuleSetAndBatchFile(PhysicalFileCollection.FileSystemFilter entities, string entitySwitch)
		{
			using (var source = new TempFolder())
			using (var target = new TempFolder())
			{
				source.File("a.txt");
				// Filter "*.txt", the entity kind and depth 2 are passed to the session; they
				// reappear in the batch line as /FILTER, /FILES or /DIRECTORIES, and /DEPTH:2.
				Session session = SessionRun.Prepare(source.Path, SessionRun.Rules(new Rule_TextAdd { Text = "x_" }), "*.txt", entities, 2);
				// CreateSubDir puts all output under target/Job, and Rollback adds /ROLLBACK to
				// the command line.
				new CommandLineExport(session) { Name = "Job", ExeDirectory = OutputFolder, DestDirectory = target.Path, CreateSubDir = true, Rollback = true }.ExportToCommandLine();

				// The target holds exactly the binaries plus Job.bat and Job.ruleset, all under
				// Job/, compared in ordinal order.
				Assert.Equal(Binaries.Concat(new[] { "Job.bat", "Job.ruleset" }).Select(n => "Job/" + n).OrderBy(n => n, StringComparer.Ordinal), target.Names());
				// The program is named without its extension and the rule set by its bare file
				// name, e.g. Renamer.CommandLine "<source>" "Job.ruleset" /FILES /DEPTH:2
				// /FILTER:"*.txt" /ROLLBACK.
				Assert.Equal("Renamer.CommandLine \"" + source.Path + "\" \"Job.ruleset\" " + entitySwitch + " /DEPTH:2 /FILTER:\"*.txt\" /ROLLBACK",
					File.ReadAllText(Path.Combine(target.Path, "Job", "Job.bat")));
				Assert.Equal("Rule_TextAdd", RuleSet.FromFile(Path.Combine(target.Path, "Job", "Job.ruleset")).Rules.Single().GetType().Name);
			}
		}

		[Fact]
		public void ExportWithMissingBinaryLeavesNothingAndRaises()
		{
			using (var bin = new TempFolder())
			using (var target = new TempFolder())
			{
				// All binaries except the last are copied, so the export finds one missing.
				foreach (string name in Binaries.Take(Binaries.Length - 1))
					File.Copy(Path.Combine(OutputFolder, name), Path.Combine(bin.Path, name));
				Session session = SessionRun.Prepare(bin.Path, SessionRun.Rules(new Rule_TextAdd { Text = "x_" }));

				var export = new CommandLineExport(session) { Name = "Job", ExeDirectory = bin.Path, DestDirectory = target.Path };
				Assert.Throws<FileNotFoundException>(() => export.ExportToCommandLine());
				// The target is still empty after the failure: not even a partial Job folder is
				// left.
				Assert.Empty(target.Names());
			}
		}
	}
}
