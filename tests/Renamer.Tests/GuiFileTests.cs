/*
 * Opens Form_Main on alpha.txt, beta.txt and Gamma.txt with a Change Case rule, which gives
 * Alpha.txt and Beta.txt and leaves Gamma.txt as it is, then drives the file grid: mark modes and
 * mark commands, the mark check box, copying names, renaming in the name cell, move, copy and
 * delete with their dialogs, size and error display, column auto-size and the path menu. Rows are
 * found by the current name of their bound FileListView, and the mark and renamed counts are read
 * from the status bar. Raise calls protected On... handlers by reflection to deliver mouse and
 * tooltip events the tests need.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using WelmeLio.Renamer.WinGUI;
using Welmelio.Renamer.WinGUI;
using Xunit;

namespace Renamer.Tests
{
	public class GuiFileTests
	{
		/// <summary>Opens the folder (alpha.txt, beta.txt, Gamma.txt) with a Change Case rule, which changes alpha and beta.</summary>
		private static Form_Main Open(TempFolder dir)
		{
			dir.File("alpha.txt");
			dir.File("beta.txt");
			dir.File("Gamma.txt");
			var form = FormRun.Open(dir.Path);
			FormRun.Click(form, "tsmiRuleChangeCase");
			return form;
		}

		/// <summary>Closes the form, leaving the rule set unsaved if it asks.</summary>
		private static void Close(Form_Main form)
		{
			using (FormRun.OnDialog(d => d.DialogResult = DialogResult.No))
				form.Close();
		}

		private static DataGridView Grid(Form_Main form)
		{
			return FormRun.Control<DataGridView>(form, "dgvFiles");
		}

		private static DataGridViewRow Row(Form_Main form, string name)
		{
			// First throws if no row has the name.
			return Grid(form).Rows.Cast<DataGridViewRow>().First(r => ((FileListView)r.DataBoundItem).CurrentName == name);
		}

		private static void Select(Form_Main form, params string[] names)
		{
			// The selection is cleared first so that only the named rows end up selected; the
			// settle lets a selection-driven mark mode react.
			Grid(form).ClearSelection();
			foreach (string name in names)
				Row(form, name).Selected = true;
			FormRun.Settle(form);
		}

		private static string[] Marked(Form_Main form)
		{
			// Marks come from the bound items, sorted ordinally, so upper case sorts first:
			// Gamma.txt comes before beta.txt.
			return Grid(form).Rows.Cast<DataGridViewRow>().Select(r => (FileListView)r.DataBoundItem).Where(f => f.Marked)
				.Select(f => f.CurrentName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
		}

		private static string Status(Form_Main form, string name)
		{
			return FormRun.Control<ToolStripStatusLabel>(form, name).Text;
		}

		private static void Raise(Control control, string method, EventArgs args)
		{
			// The handler is looked up on the System.Windows.Forms type named like the control's
			// own type, so the control must be of such a type, as DataGridView is.
			typeof(Control).Assembly.GetType("System.Windows.Forms." + control.GetType().Name).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(control, new object[] { args });
		}

		[Fact]
		public void MarkModesChooseWhatRenameTouches()
		{
			using (var dir = new TempFolder())
			{
				var form = Open(dir);
				try
				{
					// Automatic - Changed is the session's mode: the files whose names change are marked.
					Assert.True(FormRun.Control<ToolStripMenuItem>(form, "tsbFileMarkChanged").Checked);
					Assert.Equal(new[] { "alpha.txt", "beta.txt" }, Marked(form));
					Assert.Equal("2", Status(form, "tsslMarkCount"));

					// In Selected mode the selection becomes the marks: beta.txt and Gamma.txt. Of
					// these only beta.txt gets a new name, so the status reads 2 marked and 1.
					FormRun.Click(form, "tsbFileMarkSelected");
					Select(form, "beta.txt", "Gamma.txt");
					Assert.Equal(new[] { "Gamma.txt", "beta.txt" }, Marked(form));
					Assert.Equal(new[] { "2", "1" }, new[] { Status(form, "tsslMarkCount"), Status(form, "tsslRenamedCount") });

					// Manual: the selection no longer moves the marks.
					FormRun.Click(form, "tsbFileMarkManual");
					Assert.True(FormRun.Control<ToolStripMenuItem>(form, "tsbFileMarkManual").Checked);
					Assert.False(FormRun.Control<ToolStripMenuItem>(form, "tsbFileMarkSelected").Checked);
					Select(form, "alpha.txt");
					Assert.Equal(new[] { "Gamma.txt", "beta.txt" }, Marked(form));

					// Rename acts on the marks: beta.txt becomes Beta.txt, Gamma.txt keeps its
					// name and alpha.txt, unmarked, stays lower case.
					FormRun.Click(form, "btnRename");
					Assert.Equal(new[] { "Beta.txt", "Gamma.txt", "alpha.txt" }, dir.Names());
				}
				finally { Close(form); }
			}
		}

		[Fact]
		public void MarkCommandsAndTheMarkCellChooseWhatIsRenamed()
		{
			using (var dir = new TempFolder())
			{
				var form = Open(dir);
				try
				{
					// Manual mode first, so the selections made below leave the marks alone.
					FormRun.Click(form, "tsbFileMarkManual");
					FormRun.Click(form, "tsbFileListUnmarkAll");
					Assert.Equal("0", Status(form, "tsslMarkCount"));
					FormRun.Click(form, "tsmiFileMarkAll");
					Assert.Equal("3", Status(form, "tsslMarkCount"));
					FormRun.Click(form, "tsmiFileMarkChanged");
					Assert.Equal(new[] { "alpha.txt", "beta.txt" }, Marked(form));

					FormRun.Click(form, "tsbFileListSelectAll");
					Assert.Equal(3, Grid(form).SelectedRows.Count);
					// Every row is selected, so unmarking the selection clears all marks.
					FormRun.Click(form, "tsbFileListUnmarkSelected");
					Assert.Empty(Marked(form));
					FormRun.Click(form, "tsmiFileSelectNone");
					Assert.Empty(Grid(form).SelectedRows.Cast<DataGridViewRow>());

					// alpha and Gamma are marked, then Gamma unmarked again, leaving alpha alone.
					Select(form, "alpha.txt", "Gamma.txt");
					FormRun.Click(form, "tsbFileListMarkSelected");
					Select(form, "Gamma.txt");
					FormRun.Click(form, "tsmiFileUnmarkSelected");
					Assert.Equal(new[] { "alpha.txt" }, Marked(form));

					// A mouse click on the Mark cell ticks it, through the grid's own mouse handling.
					Rectangle rcCell = Grid(form).GetCellDisplayRectangle(0, Row(form, "Gamma.txt").Index, false);
					var meClick = new MouseEventArgs(MouseButtons.Left, 1, rcCell.X + rcCell.Width / 2, rcCell.Y + rcCell.Height / 2, 0);
					foreach (string method in new[] { "OnMouseDown", "OnMouseClick", "OnMouseUp" })
						Raise(Grid(form), method, meClick);
					// EditedFormattedValue shows the tick as the grid holds it, committed or not.
					Assert.True((bool)Row(form, "Gamma.txt").Cells[0].EditedFormattedValue);
					Assert.Equal(new[] { "Gamma.txt", "alpha.txt" }, Marked(form));
					// Two marks now, of which only alpha.txt has a new name.
					Assert.Equal(new[] { "2", "1" }, new[] { Status(form, "tsslMarkCount"), Status(form, "tsslRenamedCount") });

					FormRun.Click(form, "btnRename");
					// alpha.txt becomes Alpha.txt; Gamma.txt keeps its name and beta.txt,
					// unmarked, is not touched.
					Assert.Equal(new[] { "Alpha.txt", "Gamma.txt", "beta.txt" }, dir.Names());
				}
				finally { Close(form); }
			}
		}

		[Fact]
		public void CopyNamesPutsTheSelectedRowsOnTheClipboard()
		{
			using (var dir = new TempFolder())
			{
				var form = Open(dir);
				try
				{
					Select(form, "alpha.txt", "Gamma.txt");
					FormRun.Click(form, "tsbFileListCopyNames");
					// Each selected row gives a line of current name, tab, new name; splitting on
					// CR and LF with empty entries dropped makes the check independent of line
					// endings, and sorting of row order.
					string[] lines = Clipboard.GetText().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
					Assert.Equal(new[] { "Gamma.txt\tGamma.txt", "alpha.txt\tAlpha.txt" }, lines.OrderBy(l => l, StringComparer.Ordinal));
				}
				finally { Close(form); }
			}
		}

		[Fact]
		public void ManualRenameThroughTheNameCellRenamesOnDisk()
		{
			using (var dir = new TempFolder())
			{
				var form = Open(dir);
				try
				{
					Select(form, "Gamma.txt");
					// The rename command opens the selected row's name cell for editing.
					FormRun.Click(form, "tsbFileActionRename");
					var grid = Grid(form);
					Assert.True(grid.IsCurrentCellInEditMode);
					// Ending the edit renames the file on disk at once.
					grid.EditingControl.Text = "zeta.txt";
					grid.EndEdit();
					FormRun.Settle(form);

					Assert.Equal(new[] { "alpha.txt", "beta.txt", "zeta.txt" }, dir.Names());
					var row = (FileListView)Row(form, "zeta.txt").DataBoundItem;
					// The rule is applied to the renamed file, so zeta.txt shows Zeta.txt as its
					// new name and is marked.
					Assert.Equal("Zeta.txt", row.NewName);
					Assert.True(row.Marked);
				}
				finally { Close(form); }
			}
		}

		[Fact]
		public void MoveCopyAndDeleteActOnDiskAndRefreshTheList()
		{
			using (var dir = new TempFolder())
			using (var target = new TempFolder())
			{
				var form = Open(dir);
				try
				{
					// The folder browser's path is set beforehand, so answering OK chooses target.
					FormRun.Control<FolderBrowserDialog>(form, "folderBrowserDialog").SelectedPath = target.Path;
					Select(form, "alpha.txt");
					using (FormRun.OnDialog(d => d.DialogResult = DialogResult.OK))
						FormRun.Click(form, "tsbFileActionMove");
					Select(form, "beta.txt");
					using (FormRun.OnDialog(d => d.DialogResult = DialogResult.OK))
						FormRun.Click(form, "tsbFileActionCopy");
					// Move took alpha.txt away, copy left beta.txt in place, and the list shows
					// the folder's new contents.
					Assert.Equal(new[] { "Gamma.txt", "beta.txt" }, dir.Names());
					Assert.Equal(new[] { "alpha.txt", "beta.txt" }, target.Names());
					Assert.Equal(new[] { "Gamma.txt", "beta.txt" }, GuiStartTests.Rows(form, "CurrentName"));

					// The context menu offers a manual rename for one file only.
					Select(form, "beta.txt", "Gamma.txt");
					var menu = FormRun.Control<ContextMenuStrip>(form, "cmsFiles");
					// With two rows selected the manual rename is disabled while delete stays
					// enabled.
					menu.Show(form, Point.Empty);
					Assert.False(FormRun.Control<ToolStripMenuItem>(form, "tsmiFileRename").Enabled);
					Assert.True(FormRun.Control<ToolStripMenuItem>(form, "tsmiFileDelete").Enabled);
					menu.Close();

					// No on the confirmation keeps the files.
					using (FormRun.OnDialog(d => d.DialogResult = DialogResult.No))
						FormRun.Click(form, "tsmiFileDelete");
					Assert.Equal(new[] { "Gamma.txt", "beta.txt" }, dir.Names());
					Select(form, "beta.txt");
					// Yes on the confirmation deletes beta.txt from disk and from the list.
					using (FormRun.OnDialog(d => d.DialogResult = DialogResult.Yes))
						FormRun.Click(form, "tsbFileActionDelete");
					Assert.Equal(new[] { "Gamma.txt" }, dir.Names());
					Assert.Equal(new[] { "Gamma.txt" }, GuiStartTests.Rows(form, "CurrentName"));
				}
				finally { Close(form); }
			}
		}

		/// <summary>The tooltip the grid asks for on hovering over a row's name cell (Mono's grid never asks by itself).</summary>
		private static string ToolTip(DataGridView grid, int row)
		{
			// The event arguments are made through their non-public constructor with an empty
			// text, the row index and column 3.
			var args = (DataGridViewCellToolTipTextNeededEventArgs)Activator.CreateInstance(typeof(DataGridViewCellToolTipTextNeededEventArgs),
				BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { string.Empty, row, 3 }, null);
			Raise(grid, "OnCellToolTipTextNeeded", args);
			// The form's handler fills in ToolTipText.
			return args.ToolTipText;
		}

		[Fact]
		public void GridShowsErrorsAndSizesAndSelectsOnRightClick()
		{
			using (var dir = new TempFolder())
			{
				var form = Open(dir);
				try
				{
					var grid = Grid(form);
					// Gamma.txt is rewritten with 1234 characters; after the refresh its size cell
					// reads 1234 formatted with "N0", such as 1,234 in an English culture.
					dir.File("Gamma.txt", new string('x', 1234));
					FormRun.Click(form, "tsmiFileRefresh");
					var gamma = Row(form, "Gamma.txt");
					Assert.Equal(1234.ToString("N0"), gamma.Cells["dgvhSize"].FormattedValue);

					// A right click selects the row under the mouse.
					Select(form, "alpha.txt");
					Rectangle cell = grid.GetCellDisplayRectangle(3, Row(form, "Gamma.txt").Index, false);
					// A right button press two pixels inside Gamma's cell replaces the earlier
					// selection of alpha.txt.
					Raise(grid, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, cell.X + 2, cell.Y + 2, 0));
					Assert.Equal(new[] { Row(form, "Gamma.txt") }, grid.SelectedRows.Cast<DataGridViewRow>());

					// alpha.txt goes before its rename, which fails: its row's tooltip tells why.
					File.Delete(dir.Path + "/alpha.txt");
					FormRun.Click(form, "btnRename");
					var failed = (FileListView)Row(form, "alpha.txt").DataBoundItem;
					Assert.NotNull(failed.LastError);
					// The failed row's tooltip is its error message; Gamma.txt has no error, so
					// its tooltip is empty.
					Assert.Equal(failed.LastError.Message, ToolTip(grid, Row(form, "alpha.txt").Index));
					Assert.Equal(string.Empty, ToolTip(grid, Row(form, "Gamma.txt").Index));
				}
				finally { Close(form); }
			}
		}

		[Fact]
		public void AutoSizeSizesColumnsNowAndAfterARefresh()
		{
			using (var dir = new TempFolder())
			{
				var form = Open(dir);
				try
				{
					var column = Grid(form).Columns["dgvcOldFileName"];
					// Shrinking the column to 5 makes any growth proof that auto-size ran.
					column.Width = 5;
					// PerformButtonClick presses the button part of the split button, not its
					// drop-down.
					FormRun.Control<ToolStripSplitButton>(form, "tssbAutoSize").PerformButtonClick();
					Assert.True(column.Width > 5);

					// The after-refresh option toggles: the first click checks it, a refresh
					// resizes the shrunken column, and a second click unchecks it.
					FormRun.Click(form, "tsmAutoSizeAfterRefresh");
					Assert.True(FormRun.Control<ToolStripMenuItem>(form, "tsmAutoSizeAfterRefresh").Checked);
					column.Width = 5;
					FormRun.Click(form, "tsbFileActionRefresh");
					Assert.True(column.Width > 5);
					FormRun.Click(form, "tsmAutoSizeAfterRefresh");
					Assert.False(FormRun.Control<ToolStripMenuItem>(form, "tsmAutoSizeAfterRefresh").Checked);
				}
				finally { Close(form); }
			}
		}

		[Fact]
		public void PathMenuCopiesTheFolderAndPastesAnotherToOpen()
		{
			using (var dir = new TempFolder())
			using (var other = new TempFolder())
			{
				other.File("omega.txt");
				var form = FormRun.Open(dir.Path);
				try
				{
					FormRun.Click(form, "tsmiPathCopy");
					// IsCurrentLocation compares the copied text with the folder the form has
					// open.
					Assert.True(form.IsCurrentLocation(Clipboard.GetText()));

					var menu = FormRun.Control<ContextMenuStrip>(form, "cmsRootPath");
					var paste = FormRun.Control<ToolStripMenuItem>(form, "tsmiPathPaste");
					// A path that does not exist leaves Paste disabled, while the existing folder
					// enables it; the state is read while the menu is shown.
					Clipboard.SetText(other.Path + "/missing");
					menu.Show(form, Point.Empty);
					Assert.False(paste.Enabled);
					menu.Close();
					Clipboard.SetText(other.Path);
					menu.Show(form, Point.Empty);
					Assert.True(paste.Enabled);
					menu.Close();

					// Pasting opens the other folder, so the grid lists omega.txt.
					FormRun.Click(form, "tsmiPathPaste");
					Assert.True(form.IsCurrentLocation(other.Path));
					Assert.Equal(new[] { "omega.txt" }, GuiStartTests.Rows(form, "CurrentName"));
				}
				finally { Close(form); }
			}
		}
	}
}
