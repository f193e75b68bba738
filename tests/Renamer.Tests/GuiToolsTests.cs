/*
 * Exercises the main window's tools that open dialogs: batch script export, shortcut saving,
 * options, the license and update checks, and handing a start to a program already running. Modal
 * dialogs block the calling code, so each test first arms Answer with a list of actions and then
 * clicks the tool button. A Windows Forms timer polls the open forms and hands each new modal
 * dialog to the next action in turn. Dialogs raised while a window closes are answered No through
 * Close, and the last test also starts the program as separate mono processes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using WelmeLio.Renamer.Engine.Rules;
using Welmelio.Renamer.Engine.Shared;
using Welmelio.Renamer.WinGUI;
using Xunit;

namespace Renamer.Tests
{
	public class GuiToolsTests
	{
		/// <summary>Answers the modal windows that open next, one action each, in order.</summary>
		private static IDisposable Answer(params Action<Form>[] answers)
		{
			// Answers are used in order: the first dialog seen gets the first action, and once the
			// queue is empty any further dialog is left alone.
			var queue = new Queue<Action<Form>>(answers);
			// Holds the dialogs already handled. A dialog can still be open and visible on the
			// tick after its action ran, and without this set it would take a second answer.
			var answered = new HashSet<Form>();
			// A Windows Forms timer ticks on the UI thread, and the nested message loop of a modal
			// dialog keeps it ticking, so the actions run while the dialog waits; every 100 ms the
			// timer looks for a dialog.
			var timer = new Timer { Interval = 100 };
			timer.Tick += (sender, e) =>
			{
				Form open = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible && !answered.Contains(f));
				if (open == null || queue.Count == 0)
					return;
				answered.Add(open);
				queue.Dequeue()(open);
			};
			timer.Start();
			// Returned as the IDisposable so the caller's using block disposes the timer once the
			// clicked action returns, which ends the polling.
			return timer;
		}

		private static Action<Form> Reply(DialogResult result) => d => d.DialogResult = result;

		/// <summary>Types the file into Mono's (managed) save dialog and presses Save.</summary>
		private static Action<Form> SaveAs(string file) => d =>
		{
			var controls = Walk(d).ToList();
			// The exact type check skips ComboBox subclasses, and a drop-down list cannot take
			// typed text, so the path goes into the first plain editable combo box.
			controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle != ComboBoxStyle.DropDownList).Text = file;
			// Ampersands are removed because they mark the mnemonic in a button's text.
			controls.OfType<Button>().First(b => b.Text.Replace("&", "") == "Save").PerformClick();
		};

		/// <summary>Reads a message box's text, then closes it.</summary>
		private static Action<Form> Read(List<string> messages) => d =>
		{
			// Reads the private msgbox_text field of the dialog's runtime type by reflection; on a
			// dialog without that field GetField returns null and the call throws.
			messages.Add((string)d.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(d));
			d.DialogResult = DialogResult.OK;
		};

		/// <summary>
		/// Yields the control first and then all its descendants, depth first, so searches also
		/// find controls nested in panels.
		/// </summary>
		private static IEnumerable<Control> Walk(Control c) => new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(Walk));

		private static void Close(Form_Main form)
		{
			// Any dialog raised while the window closes is answered No.
			using (FormRun.OnDialog(Reply(DialogResult.No)))
				form.Close();
		}

		[Fact]
		public void BatchScriptIsExportedFromTheGuiFolderOrLeavesNothing()
		{
			using (var dir = new TempFolder())
			using (var dest = new TempFolder())
			{
				dir.File("a1.txt");
				var form = FormRun.Open(dir.Path);
				try
				{
					// The four answers go, in order, to the save dialog, two questions answered
					// Yes and a closing message answered OK. The export writes a tidy folder next
					// to the chosen tidy.bat, holding the program, the engine and the rule set.
					using (Answer(SaveAs(Path.Combine(dest.Path, "tidy.bat")), Reply(DialogResult.Yes), Reply(DialogResult.Yes), Reply(DialogResult.OK)))
						FormRun.Click(form, "tsbToolsCreateBatch");
					string[] written = dest.Names();
					Assert.Contains("tidy/Renamer.CommandLine.exe", written);
					Assert.Contains("tidy/Renamer.Engine.dll", written);
					Assert.Contains("tidy/tidy.ruleset", written);
					string script = File.ReadAllText(Path.Combine(dest.Path, "tidy", "tidy.bat"));
					Assert.Contains(dir.Path, script);
					// The script names the listed folder and ends with the rollback switch.
					Assert.EndsWith(" /ROLLBACK", script);

					// A failure part way (the rule set cannot be written) shows an error and removes what was copied.
					Directory.CreateDirectory(Path.Combine(dest.Path, "fail", "fail.ruleset"));
					var messages = new List<string>();
					// This time both questions are answered No, and the final message box is read
					// instead of just closed.
					using (Answer(SaveAs(Path.Combine(dest.Path, "fail", "fail.bat")), Reply(DialogResult.No), Reply(DialogResult.No), Read(messages)))
						FormRun.Click(form, "tsbToolsCreateBatch");
					Assert.StartsWith("The batch script 'fail' could not be created.", messages.Single());
					// The listing still holds the fail folder and the blocking folder inside it,
					// both made before the export, and the earlier tidy output; the next line
					// checks that no file was left in fail.
					Assert.Equal(new[] { "fail", "fail/fail.ruleset", "tidy" }, dest.Names(true));
					Assert.Empty(Directory.GetFiles(Path.Combine(dest.Path, "fail")));
				}
				finally { Close(form); }
			}
		}

		[Fact]
		public void SavedShortcutReopensLocationAndSettings()
		{
			using (var dir = new TempFolder())
			using (var sets = new TempFolder())
			{
				string file = dir.File("alpha.txt");
				dir.File("box/inner.txt/beta.txt");	// a folder at depth 1, named to pass the filter taken from alpha.txt
				string rules = Path.Combine(sets.Path, "upper.ruleset");
				SessionRun.Rules(new Rule_ChangeCase { NewCase = CaseChange.Upper }).Save(rules);
				string link = Path.Combine(sets.Path, "place.bfrlnk");

				var context = FormRun.Context;
				// Starting with alpha.txt and the rule set opens the folder with filter *.txt and
				// the upper case rule loaded.
				context.ProcessFileList(new[] { file, rules }, null);
				var form = (Form_Main)context.Forms[context.Forms.Count - 1];
				try
				{
					// Subfolders to depth 1, together with index 1, which lists folders, are the
					// settings the shortcut has to carry.
					FormRun.Control<CheckBox>(form, "cbIncludeSubDirs").Checked = true;
					FormRun.Control<NumericUpDown>(form, "nudSubDirDeapth").Value = 1;
					FormRun.Control<ComboBox>(form, "cbAppyTo").SelectedIndex = 1;
					FormRun.Settle(form);
					using (Answer(SaveAs(link)))
						FormRun.Click(form, "tsbToolsCreateShortcut");
				}
				finally { Close(form); }

				// Opening the shortcut file as a start argument opens exactly one new window.
				Assert.Equal(1, context.ProcessFileList(new[] { link }, null));
				form = (Form_Main)context.Forms[context.Forms.Count - 1];
				try
				{
					FormRun.Settle(form);
					Assert.True(form.IsCurrentLocation(dir.Path));
					Assert.True(FormRun.Control<CheckBox>(form, "cbIncludeSubDirs").Checked);
					Assert.Equal(1, FormRun.Control<NumericUpDown>(form, "nudSubDirDeapth").Value);
					Assert.Equal(1, FormRun.Control<ComboBox>(form, "cbAppyTo").SelectedIndex);
					Assert.Equal("*.txt", FormRun.Control<ComboBox>(form, "cbFileFilter").Text);
					Assert.Equal(rules, FormRun.SessionOf(form).RuleSet.FileName);
					// Only inner.txt is listed: box fails the filter. For this folder the rule
					// upper-cases the whole name, .TXT included.
					Assert.Equal(new[] { "INNER.TXT" }, GuiStartTests.Rows(form, "NewName"));
				}
				finally { Close(form); }
			}
		}

		[Fact]
		public void OptionsResolveConflictsVersionsClashingNames()
		{
			using (var dir = new TempFolder())
			{
				dir.File("a1.txt");
				dir.File("a2.txt");
				var form = FormRun.Open(dir.Path);
				try
				{
					// The rule as set removes each digit, so a1.txt and a2.txt both become a.txt.
					FormRun.SessionOf(form).RuleSet.Rules.Add(new Rule_TextReplace { SearchFor = @"\d", SearchType = SearchOptions.Regular_Expression });
					FormRun.Settle(form);
					Assert.Equal(new[] { "a.txt", "a.txt" }, GuiStartTests.Rows(form, "NewName"));

					using (Answer(d =>
					{
						// Single throws unless the options dialog holds exactly one check box.
						Walk(d).OfType<CheckBox>().Single().Checked = true;
						d.DialogResult = DialogResult.OK;
					}))
						FormRun.Click(form, "tsbToolsOptions");
					Assert.True(FormRun.SessionOf(form).ResolveConflicts);
					// With conflicts resolved, the two clashing names get _v1 and _v2 before the
					// extension.
					Assert.Equal(new[] { "a_v1.txt", "a_v2.txt" }, GuiStartTests.Rows(form, "NewName"));
				}
				finally { Close(form); }
			}
		}

		[Fact]
		public void LicenseCheckRefusesAndUpdateCheckSaysWhichIsNewer()
		{
			// The update check's message below reports the 99.0 written to version.txt in the
			// program folder; the finally block deletes the file again.
			string versionFile = Path.Combine(FormRun.Context.ExeDirectory, "version.txt");
			// Opens a window with no folder.
			var form = FormRun.Open(null);
			try
			{
				var messages = new List<string>();
				using (Answer(Read(messages)))
					FormRun.Click(form, "tsbAboutCheckLicense");
				File.WriteAllText(versionFile, "99.0");
				using (Answer(Read(messages)))
					FormRun.Click(form, "tsbAboutCheckForUpdates");
				// Messages are read in click order: the license answer first, then the update
				// answer.
				Assert.Equal("No license detected", messages[0]);
				Assert.StartsWith("Version 99.0 is available", messages[1]);
			}
			finally
			{
				File.Delete(versionFile);
				Close(form);
			}
		}

		[Fact]
		public void SecondStartHandsItsFolderToTheRunningProgram()
		{
			using (var config = new TempFolder())
			using (var first = new TempFolder())
			using (var second = new TempFolder())
			{
				Func<string, Process> start = folder =>
				{
					// Runs the built GUI under mono with the folder as its argument.
					// XDG_CONFIG_HOME points at a temporary folder, so both copies share that
					// config folder and no other running copy is found.
					var info = new ProcessStartInfo("mono", "\"" + Path.Combine(FormRun.Context.ExeDirectory, "Renamer.WinGUI.exe") + "\" \"" + folder + "\"") { UseShellExecute = false };
					info.EnvironmentVariables["XDG_CONFIG_HOME"] = config.Path;
					return Process.Start(info);
				};
				// The test waits for this file under the temporary config folder before starting
				// the second copy.
				string portFile = Path.Combine(config.Path, "WelmeLio", "RENAM", "Renamer.WinGUI.instance");
				using (Process running = start(first.Path))
				{
					try
					{
						var watch = Stopwatch.StartNew();
						// Polls every 100 ms for up to 60 seconds.
						while (!File.Exists(portFile) && watch.Elapsed < TimeSpan.FromSeconds(60))
							System.Threading.Thread.Sleep(100);
						Assert.True(File.Exists(portFile));
						using (Process later = start(second.Path))
						{
							// The second copy has to exit on its own within 30 seconds with code 0
							// while the first keeps running.
							Assert.True(later.WaitForExit(30000));
							Assert.Equal(0, later.ExitCode);
						}
						Assert.False(running.HasExited);
					}
					finally
					{
						// Kills the first copy if it is still running, so no process outlives the
						// test.
						if (!running.HasExited)
							running.Kill();
					}
				}
			}

			// What the running program does with the arguments it is handed: a folder is opened in
			// a new window, and again it goes to the window already showing it.
			using (var dir = new TempFolder())
			{
				var context = FormRun.Context;
				// Forms opened from here on sit past this count, and the finally block closes
				// exactly those.
				int before = context.Forms.Count;
				try
				{
					// Calls directly what the running program does with arguments it is handed:
					// one new window opens on the folder.
					Assert.Equal(1, context.ApplicationStartInstance(new[] { dir.Path }));
					var form = (Form_Main)context.Forms[context.Forms.Count - 1];
					FormRun.Settle(form);
					Assert.True(form.IsCurrentLocation(dir.Path));
					context.ApplicationStartInstance(new[] { dir.Path });
					// After the second hand-over of the same folder, exactly one window shows it,
					// and it is still the first one.
					Assert.Same(form, context.Forms.Cast<Form_Main>().Single(f => f.IsCurrentLocation(dir.Path)));
				}
				finally
				{
					foreach (Form opened in context.Forms.Skip(before).ToList())
						opened.Close();
				}
			}
		}
	}
}
