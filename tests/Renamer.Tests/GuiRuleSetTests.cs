/*
 * Drives the rule list and rule-set commands of Form_Main: new, save as, save, open, and the
 * prompt on closing, with a title that gains " *" while changes are unsaved; every add command in
 * the menu and the toolbar; the list's columns, check boxes, label editing and selection; and the
 * move, select, enable and delete commands. Mono's file dialog and the list's label edit box are
 * reached through their controls and private fields. The saved rule set gets a unique name in the
 * context's rule-set folder and is deleted in finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using WelmeLio.Core.IO.FileTags;
using WelmeLio.Renamer.Engine;
using WelmeLio.Renamer.Engine.Rules;
using Welmelio.Renamer.Engine.Shared;
using Welmelio.Renamer.WinGUI;
using Xunit;

namespace Renamer.Tests
{
	public class GuiRuleSetTests
	{
		/// <summary>
		/// The session's rule set, which the list and the rename preview follow.
		/// </summary>
		private static RuleSet Set(Form_Main form) => FormRun.SessionOf(form).RuleSet;
		private static ListView List(Form_Main form) => FormRun.Control<ListView>(form, "lvRules");
		private static string Title(Form_Main form) => FormRun.Control<Label>(form, "lblRuleSetTitle").Text;
		private static string[] NewNames(Form_Main form) => GuiStartTests.Rows(form, "NewName");
		/// <summary>
		/// Indices of the selected rows in the rule list, in list order.
		/// </summary>
		private static int[] Selected(Form_Main form) => List(form).SelectedIndices.Cast<int>().ToArray();

		/// <summary>Answers the save dialog with the given file (Mono's file dialogs are managed forms).</summary>
		private static IDisposable SaveAs(string file)
		{
			return FormRun.OnDialog(d =>
			{
				// Every nested control of the dialog is searched; the file is typed into the first
				// drop-down-style combo box and the button whose text, less its & accelerator, is
				// Save is pressed.
				var controls = d.Controls.Cast<Control>().SelectMany(Walk).ToList();
				controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
				controls.OfType<Button>().First(b => b.Text.Replace("&", "") == "Save").PerformClick();
			});
		}

		/// <summary>
		/// The control followed by all its descendants, each parent before its children.
		/// </summary>
		private static Control[] Walk(Control c) => new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(Walk)).ToArray();

		[Fact]
		public void RuleSetsNewSaveOpenAndClosingAsks()
		{
			using (var dir = new TempFolder())
			{
				dir.File("alpha.txt");
				// A GUID in the name keeps the file from meeting sets already saved in the shared
				// folder.
				string name = "test-" + Guid.NewGuid().ToString("N");
				string file = Path.Combine(FormRun.Context.RuleSetPath, name + ".ruleset");
				var form = FormRun.Open(dir.Path);
				try
				{
					Assert.Equal("New Rule Set", Title(form));
					// Adding a rule marks the set as changed, which the title shows with " *".
					FormRun.Click(form, "tsmiRuleChangeCase");
					Assert.Equal("New Rule Set *", Title(form));

					// Save As asks for a name; the set then carries it.
					using (SaveAs(file))
						FormRun.Click(form, "tsbRuleSetSaveSaveAs");
					Assert.True(File.Exists(file));
					// After saving, the title is the file name without its extension and without "
					// *".
					Assert.Equal(name, Title(form));

					FormRun.Click(form, "tsmiNewRuleSet");
					// New Rule Set empties both the set and the list, so the name goes back to
					// alpha.txt.
					Assert.Equal(("New Rule Set", 0, 0), (Title(form), Set(form).Rules.Count, List(form).Items.Count));
					Assert.Equal(new[] { "alpha.txt" }, NewNames(form));
					// The current-rule panel lets go of the old set's rule.
					var panel = FormRun.Control<SplitContainer>(form, "scRules").Panel2;
					Assert.DoesNotContain(panel.Controls.Cast<Control>(), c => c.Visible);

					// The open button lists the saved sets; choosing one attaches it and re-applies it.
					var open = FormRun.Control<ToolStripDropDownButton>(form, "tsbRuleSetOpen");
					open.ShowDropDown();
					// The saved set is chosen by its title among the drop-down's items.
					open.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == name).PerformClick();
					open.HideDropDown();
					FormRun.Settle(form);
					// The opened set keeps its file path, which Save uses later.
					Assert.Equal((name, file), (Title(form), Set(form).FileName));
					Assert.Equal(new[] { "Alpha.txt" }, NewNames(form));
					Assert.DoesNotContain(panel.Controls.Cast<Control>(), c => c.Visible);
					// A rule of the opened set, once selected, is edited in the panel.
					List(form).Items[0].Selected = true;
					((Rule_ChangeCase)panel.Controls.OfType<PropertyGrid>().Single(g => g.Visible).SelectedObject).NewCase = CaseChange.Upper;
					FormRun.Settle(form);
					Assert.Equal(new[] { "ALPHA.txt" }, NewNames(form));

					// Save writes to the set's own file without asking.
					FormRun.Click(form, "tsbReverseText");
					Assert.Equal(name + " *", Title(form));
					FormRun.Click(form, "tsbRuleSetSaveNow");
					Assert.Equal(name, Title(form));
					Assert.Equal(2, RuleSet.FromFile(file).Rules.Count);

					// Closing with changes asks: Cancel keeps the form, Yes saves and closes.
					FormRun.Click(form, "tsbAddSpace");
					using (FormRun.OnDialog(d => d.DialogResult = DialogResult.Cancel))
						form.Close();
					// Cancel stops the close, so the form stays open.
					Assert.False(form.IsDisposed);
					using (FormRun.OnDialog(d => d.DialogResult = DialogResult.Yes))
						form.Close();
					Assert.True(form.IsDisposed);
					// Yes saved the set before closing, so the file now holds three rules.
					Assert.Equal(3, RuleSet.FromFile(file).Rules.Count);
				}
				finally
				{
					// The form is closed here only if the test did not close it; the file is
					// deleted either way.
					if (!form.IsDisposed)
						FormRun.Close(form);
					File.Delete(file);
				}
			}
		}

		[Fact]
		public void AddRuleFromMenuAndToolbarSelectsIt()
		{
			// Each command pair and the rule type it must add; the music and image tag commands
			// both add Rule_FileTagAdd and are told apart by Category below.
			var commands = new (string menu, string button, Type rule)[]
			{
				("tsmiRuleAddSpace", "tsbAddSpace", typeof(Rule_SpaceAdd)),
				("tsmiRuleTtextAdd", "tsbAddText", typeof(Rule_TextAdd)),
				("tsmiRuleAddNumbers", "tsbAddNumbers", typeof(Rule_NumbersAdd)),
				("tsmiRuleDateTimeAdd", "tsbAddDateTime", typeof(Rule_DateTimeAdd)),
				("tsmiRulePathNameAdd", "tsbAddPathName", typeof(Rule_PathNameAdd)),
				("tsmiRuleAddMusicTag", "tsbAddTagMusic", typeof(Rule_FileTagAdd)),
				("tsmiRuleAddImageTag", "tsbAddTagImage", typeof(Rule_FileTagAdd)),
				("tsmiRuleRemoveSpace", "tsbRemoveSpace", typeof(Rule_SpaceRemove)),
				("tsmiRuleTextRemove", "tsbRemoveText", typeof(Rule_TextRemove)),
				("tsmiRuleRemoveNumbers", "tsbRemoveNumbers", typeof(Rule_NumbersRemove)),
				("tsmiRuleReplaceText", "tsbReplaceText", typeof(Rule_TextReplace)),
				("tsmiRuleReplaceTextBulk", "tsbReplaceTextBulk", typeof(Rule_TextReplaceBulk)),
				("tsmiRuleNumbersReplace", "tsbReplaceNumbers", typeof(Rule_NumbersReplace)),
				("tsmiRuleDateTimeReplace", "tsbReplaceDateTime", typeof(Rule_DateTimeReplace)),
				("tsmiRuleExtensionChange", "tsbChangeExtension", typeof(Rule_ChangeExtension)),
				("tsmiRuleChangeCase", "tsbChangeCase", typeof(Rule_ChangeCase)),
				("tsmiRuleSplitName", "tsbSplitName", typeof(Rule_SplitName)),
				("tsmiRuleTextReverse", "tsbReverseText", typeof(Rule_TextReverse)),
			};
			using (var dir = new TempFolder())
			{
				dir.File("alpha.txt");
				var form = FormRun.Open(dir.Path);
				try
				{
					// The file list shows each new rule's effect.
					FormRun.Click(form, "tsmiRuleChangeCase");
					// Change Case gives Alpha.txt, and Reverse Text then reverses the stem only:
					// ahplA.txt.
					Assert.Equal(new[] { "Alpha.txt" }, NewNames(form));
					FormRun.Click(form, "tsbReverseText");
					Assert.Equal(new[] { "ahplA.txt" }, NewNames(form));

					// A new set, so the rules below are added to an empty list.
					FormRun.Click(form, "tsmiNewRuleSet");
					foreach (var command in commands)
					{
						foreach (string control in new[] { command.menu, command.button })
						{
							// An add command may open the new rule's editor; it is closed unchanged.
							using (FormRun.OnDialog(d => d.DialogResult = DialogResult.Cancel))
								FormRun.Click(form, control);
							// The new rule is appended at the end and is the single selected row.
							int last = Set(form).Rules.Count - 1;
							Assert.IsType(command.rule, Set(form).Rules[last]);
							Assert.Equal(new[] { last }, Selected(form));
						}
					}
					var tags = Set(form).Rules.OfType<Rule_FileTagAdd>().Select(r => r.Category).ToArray();
					// The table runs the two music commands before the two image ones, so the
					// categories come in that order.
					Assert.Equal(new[] { FileDisposition.Music, FileDisposition.Music, FileDisposition.Images, FileDisposition.Images }, tags);
				}
				finally { FormRun.Close(form); }
			}
		}

		[Fact]
		public void RuleListRowsCheckBoxLabelAndSelection()
		{
			using (var dir = new TempFolder())
			{
				dir.File("alpha.txt");
				var form = FormRun.Open(dir.Path);
				try
				{
					FormRun.Click(form, "tsmiRuleChangeCase");
					var rule = Set(form).Rules[0];
					var row = List(form).Items[0];
					// Columns are the rule's name, its type name, the part it applies to (File
					// Name here) and its description.
					Assert.Equal(new[] { rule.Name, rule.TypeName, "File Name", rule.MakeDescription() }, row.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
					Assert.True(row.Checked);

					// A change to the rule, even from another thread, shows in its row.
					var worker = new Thread(() => rule.AppliesTo = Rule_Base.FileNamePart.Combined);
					worker.Start();
					worker.Join();
					FormRun.Settle(form);
					Assert.Equal("Combined", List(form).Items[0].SubItems[2].Text);

					// The check box is the rule's Enabled.
					List(form).Items[0].Checked = false;
					FormRun.Settle(form);
					Assert.False(rule.Enabled);
					Assert.Equal(new[] { "alpha.txt" }, NewNames(form));
					List(form).Items[0].Checked = true;
					FormRun.Settle(form);
					// With the rule applied to the combined name, the extension is capitalised
					// too: Alpha.Txt.
					Assert.Equal(new[] { "Alpha.Txt" }, NewNames(form));

					// Editing the label renames the rule (Mono's edit box is found through its ListView).
					var lvRules = List(form);
					lvRules.Items[0].BeginEdit();
					const BindingFlags field = BindingFlags.NonPublic | BindingFlags.Instance;
					// Mono keeps the edit box in a private field of the ListView's item control;
					// raising its LostFocus ends the edit and commits the text.
					object items = typeof(ListView).GetField("item_control", field).GetValue(lvRules);
					var box = (TextBox)items.GetType().GetField("edit_text_box", field).GetValue(items);
					box.Text = "Capitals";
					typeof(Control).GetMethod("OnLostFocus", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { EventArgs.Empty });
					FormRun.Settle(form);
					Assert.Equal(("Capitals", "Capitals"), (rule.Name, lvRules.Items[0].Text));

					// Selecting one row shows its rule; several show none.
					FormRun.Click(form, "tsbReverseText");
					// The selection is cleared first so that the row chosen next is the only one
					// selected.
					lvRules.SelectedItems.Clear();
					var panel = FormRun.Control<SplitContainer>(form, "scRules").Panel2;
					Func<object> shown = () => panel.Controls.OfType<PropertyGrid>().Where(g => g.Visible).Select(g => g.SelectedObject).SingleOrDefault();
					lvRules.Items[0].Selected = true;
					Assert.Same(rule, shown());
					lvRules.Items[1].Selected = true;
					Assert.Equal(new[] { 0, 1 }, Selected(form));
					// With two rows selected no grid is visible, so nothing is shown.
					Assert.Null(shown());
				}
				finally { FormRun.Close(form); }
			}
		}

		[Fact]
		public void RuleListCommandsAndMoves()
		{
			using (var dir = new TempFolder())
			{
				dir.File("alpha.txt");
				var form = FormRun.Open(dir.Path);
				try
				{
					FormRun.Click(form, "tsmiRuleChangeCase");
					FormRun.Click(form, "tsmiRuleTextReverse");
					Assert.Equal(new[] { "ahplA.txt" }, NewNames(form));
					// The rule order as a comma-joined list of type names, to compare before and
					// after moves.
					Func<string> order = () => string.Join(",", Set(form).Rules.Select(r => r.TypeName));
					string caseFirst = order();

					// Moving the selected reverse rule up changes the order and the names; it stays selected.
					FormRun.Click(form, "tsbRuleMoveUp");
					Assert.NotEqual(caseFirst, order());
					Assert.Equal(new[] { 0 }, Selected(form));
					Assert.Equal(new[] { "Ahpla.txt" }, NewNames(form));
					Assert.Equal("Reverse Text", List(form).Items[0].SubItems[1].Text);
					// At the top, Move Up again leaves it at row 0.
					FormRun.Click(form, "tsbRuleMoveUp");
					Assert.Equal(new[] { 0 }, Selected(form));
					// Move Down restores the first order and the name ahplA.txt.
					FormRun.Click(form, "tsbRuleMoveDown");
					Assert.Equal(caseFirst, order());
					Assert.Equal(new[] { "ahplA.txt" }, NewNames(form));

					// Select all / none, enable none / all, from the context menu and the Rule Set menu.
					var menu = FormRun.Control<ContextMenuStrip>(form, "cmsRules");
					// With both rules enabled Enable All is disabled, while Select All is offered.
					menu.Show(List(form), System.Drawing.Point.Empty);
					Assert.True(FormRun.Control<ToolStripMenuItem>(form, "tsmiRuleSelectAll").Enabled);
					Assert.False(FormRun.Control<ToolStripMenuItem>(form, "tsmiRuleEnableAll").Enabled);
					menu.Close();
					FormRun.Click(form, "tsmiRuleSelectAll");
					Assert.Equal(new[] { 0, 1 }, Selected(form));
					FormRun.Click(form, "tsbRuleSetSelectNone");
					Assert.Empty(Selected(form));
					// Enable None unchecks both rows and the name goes back to alpha.txt.
					FormRun.Click(form, "tsmiRuleEnableNone");
					Assert.Equal(new[] { false, false }, List(form).Items.Cast<ListViewItem>().Select(i => i.Checked));
					Assert.Equal(new[] { "alpha.txt" }, NewNames(form));
					FormRun.Click(form, "tsbRuleSetEnableAll");
					Assert.Equal(new[] { "ahplA.txt" }, NewNames(form));

					// Delete the selected rule, then all.
					List(form).Items[0].Selected = true;
					FormRun.Click(form, "tsbRuleDelete");
					Assert.Equal(("Reverse Text", 1), (Set(form).Rules[0].TypeName, List(form).Items.Count));
					Assert.Equal(new[] { "ahpla.txt" }, NewNames(form));
					// Delete All empties the set and the list, and the name goes back to
					// alpha.txt.
					FormRun.Click(form, "tsbRuleSetDeleteAll");
					Assert.Equal((0, 0), (Set(form).Rules.Count, List(form).Items.Count));
					Assert.Equal(new[] { "alpha.txt" }, NewNames(form));
				}
				finally { FormRun.Close(form); }
			}
		}
	}
}
