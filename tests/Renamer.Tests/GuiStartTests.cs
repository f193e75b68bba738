/*
 * Drives the main window through its start paths and its own controls, and checks the results by
 * reading the file grid and the status labels. Each test opens a Form_Main on a temporary folder,
 * either by handing paths to the application context as a start would or through FormRun.Open. It
 * then sets controls or sends keys, and calls FormRun.Settle before reading the grid. The window
 * is closed in a finally block, so a failed assertion still closes it.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using WelmeLio.Renamer.Engine.Rules;
using Welmelio.Renamer.Engine.Shared;
using Welmelio.Renamer.WinGUI;
using Xunit;

namespace Renamer.Tests
{
	public class GuiStartTests
	{
		/// <summary>The sorted values of the grid column bound to the given property.</summary>
		internal static string[] Rows(Form_Main form, string property)
		{
			var grid = FormRun.Control<DataGridView>(form, "dgvFiles");
			// First throws when no column is bound to the property, so a misspelt property name
			// fails the test instead of yielding an empty result.
			int column = grid.Columns.Cast<DataGridViewColumn>().First(c => c.DataPropertyName == property).Index;
			// Convert.ToString turns an empty cell into an empty string. The ordinal sort makes
			// the expected arrays independent of grid order: it puts "Beta.txt" before "alpha.txt"
			// because 'B' is 66 and 'a' is 97.
			return grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[column].Value)).OrderBy(n => n, StringComparer.Ordinal).ToArray();
		}

		private static void Key(Form_Main form, Keys keys)
		{
			// Calls the protected Control.OnKeyDown by reflection, so the form's key handling runs
			// as for a real key press without the window needing focus; Settle then lets the
			// resulting work finish before the caller reads the grid.
			typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { new KeyEventArgs(keys) });
			FormRun.Settle(form);
		}

		[Fact]
		public void StartArgumentsOpenTheirLocationOnce()
		{
			using (var dir = new TempFolder())
			using (var sets = new TempFolder())
			{
				string file = dir.File("alpha.txt");
				dir.File("beta.jpg");
				string rules = sets.Path + "/upper.ruleset";
				SessionRun.Rules(new Rule_ChangeCase { NewCase = CaseChange.Upper }).Save(rules);

				var context = FormRun.Context;
				// The file and the rule set form one start. A window opens on the file's folder,
				// the filter is taken from the file's extension and the rules load, so beta.jpg
				// drops out and alpha.txt is listed in upper case.
				Assert.Equal(1, context.ProcessFileList(new[] { file, rules }, null));
				// The window just opened is taken as the last one in the context's list.
				var form = (Form_Main)context.Forms[context.Forms.Count - 1];
				try
				{
					FormRun.Settle(form);
					Assert.True(form.IsCurrentLocation(dir.Path));
					Assert.Equal("*.txt", FormRun.Control<ComboBox>(form, "cbFileFilter").Text);
					Assert.Equal(new[] { "ALPHA.txt" }, Rows(form, "NewName"));
					// The same folder again goes to the window that shows it.
					Assert.Equal(0, context.ProcessFileList(new[] { dir.Path }, null));
					// No new window was added, so the last one is still the same form.
					Assert.Same(form, context.Forms[context.Forms.Count - 1]);
				}
				finally { FormRun.Close(form); }
			}
		}

		[Fact]
		public void LocationSettingsChooseTheListedFiles()
		{
			using (var dir = new TempFolder())
			{
				dir.File("alpha.txt");
				dir.File("beta.jpg");
				dir.File("sub/gamma.txt");
				var form = FormRun.Open(dir.Path);
				try
				{
					Assert.StartsWith(dir.Path, FormRun.Control<LinkLabel>(form, "llblPath").Text);
					Assert.Equal(new[] { "alpha.txt", "beta.jpg" }, Rows(form, "CurrentName"));

					// Index 1 lists folders instead of files, so only sub shows; index 0 goes back
					// to files before the next check.
					FormRun.Control<ComboBox>(form, "cbAppyTo").SelectedIndex = 1;
					FormRun.Settle(form);
					Assert.Equal(new[] { "sub" }, Rows(form, "CurrentName"));
					FormRun.Control<ComboBox>(form, "cbAppyTo").SelectedIndex = 0;

					FormRun.Control<CheckBox>(form, "cbIncludeSubDirs").Checked = true;
					FormRun.Settle(form);
					// With subfolders included, gamma.txt from sub joins the two top files.
					Assert.Equal(new[] { "alpha.txt", "beta.jpg", "gamma.txt" }, Rows(form, "CurrentName"));

					// Typed filter text applies on leaving the box.
					var filter = FormRun.Control<ComboBox>(form, "cbFileFilter");
					form.ActiveControl = filter;
					filter.Text = "*.txt";
					form.ActiveControl = FormRun.Control<DataGridView>(form, "dgvFiles");
					FormRun.Settle(form);
					Assert.Equal(new[] { "alpha.txt", "gamma.txt" }, Rows(form, "CurrentName"));

					dir.File("delta.txt");
					// F5 rereads the folder and picks up delta.txt, created after the listing; the
					// typed filter still holds, so beta.jpg stays out.
					Key(form, Keys.F5);
					Assert.Equal(new[] { "alpha.txt", "delta.txt", "gamma.txt" }, Rows(form, "CurrentName"));
				}
				finally { FormRun.Close(form); }
			}
		}

		[Fact]
		public void RuleShowsInNamesAndCountsAndCtrlERenames()
		{
			using (var dir = new TempFolder())
			{
				dir.File("alpha.txt");
				dir.File("Beta.txt");
				var form = FormRun.Open(dir.Path);
				try
				{
					// The menu item adds a change case rule with its default case, which turns
					// alpha.txt into Alpha.txt and leaves Beta.txt as it is.
					FormRun.Click(form, "tsmiRuleChangeCase");
					Assert.Equal(new[] { "Alpha.txt", "Beta.txt" }, Rows(form, "NewName"));
					Func<string, string> status = name => FormRun.Control<ToolStripStatusLabel>(form, name).Text;
					// Two files are listed and one of them gets a new name; reading all four
					// labels into one array shows every value when the assertion fails.
					Assert.Equal(new[] { "2", "1", "1", "1" }, new[] { status("tsslFileCount"), status("tsslNewNameCount"), status("tsslMarkCount"), status("tsslRenamedCount") });

					// Ctrl+E performs the rename on disk: the folder then holds the previewed
					// names, and the renamed count reads 0.
					Key(form, Keys.Control | Keys.E);
					Assert.Equal(new[] { "Alpha.txt", "Beta.txt" }, dir.Names());
					Assert.Equal("0", status("tsslRenamedCount"));
				}
				finally { FormRun.Close(form); }
			}
		}
	}
}
