/*
 * Opens Form_Main on a temporary folder through FormRun and edits rules the way a user does: in
 * the Remove Numbers panel, in the property grid (a nested Position setting and a tag list limited
 * to music tags), in the lookup-list editor that opens when a bulk replace rule is added, and with
 * the consolidate-replace command. After each change FormRun.Settle waits for the session's
 * background work, so the grid rows read through GuiStartTests.Rows hold the new names. Each test
 * closes its form in finally, answering No to the save prompt.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using WelmeLio.Renamer.Engine.Rules;
using Welmelio.Renamer.Engine.Shared;
using Welmelio.Renamer.WinGUI;
using Xunit;

namespace Renamer.Tests
{
	public class GuiCurrentRuleTests
	{
		/// <summary>
		/// The last rule of type T in the session's rule set; throws when there is none.
		/// </summary>
		private static T Last<T>(Form_Main form) where T : Rule_Base
		{
			return FormRun.SessionOf(form).RuleSet.Rules.OfType<T>().Last();
		}

		/// <summary>Closes the form, leaving the rule set unsaved.</summary>
		private static void Close(Form_Main form)
		{
			using (FormRun.OnDialog(d => d.DialogResult = DialogResult.No))
				form.Close();
		}

		private static GridItem Item(GridItem parent, string label)
		{
			parent.Expanded = true;
			// Category rows are replaced by their children, so a property is found by label
			// whether or not it sits in a category; null when no item matches.
			return parent.GridItems.Cast<GridItem>().SelectMany(i => i.GridItemType == GridItemType.Category ? i.GridItems.Cast<GridItem>() : new[] { i })
				.FirstOrDefault(i => i.Label == label);
		}

		private static void Set(Form_Main form, GridItem item, object value)
		{
			// The value is set through the item's descriptor on the object the grid shows,
			// skipping the text editor, then the form is settled so the new names are in place.
			item.PropertyDescriptor.SetValue(((ITypeDescriptorContext)item).Instance, value);
			FormRun.Settle(form);
		}

		[Fact]
		public void EditingTheCurrentRuleRenamesTheFiles()
		{
			using (var dir = new TempFolder())
			{
				// The default removal takes only the leading "12 " (alpha 3 beta.txt); with centre
				// removal the " 3 " goes too, giving alphabeta.txt.
				dir.File("12 alpha 3 beta.txt");
				var form = FormRun.Open(dir.Path);
				try
				{
					// An added rule is shown at once; Remove Numbers has its own editor.
					FormRun.Click(form, "tsmiRuleRemoveNumbers");
					Assert.Equal(new[] { "alpha 3 beta.txt" }, GuiStartTests.Rows(form, "NewName"));
					var panel = FormRun.Control<SplitContainer>(form, "scRules").Panel2;
					var centre = panel.Controls.Find("rbCentreRemove", true).OfType<RadioButton>().Single();
					centre.Checked = true;
					FormRun.Settle(form);
					Assert.Equal(new[] { "alphabeta.txt" }, GuiStartTests.Rows(form, "NewName"));
					// Disabling it lets the next rule act on the original name: adding X at the
					// end gives 12 alpha 3 betaX.txt.
					Last<Rule_NumbersRemove>(form).Enabled = false;

					// Other rules are edited in the property grid, the position as nested settings.
					FormRun.Click(form, "tsmiRuleTtextAdd");
					var grid = panel.Controls.OfType<PropertyGrid>().Single(g => g.Visible);
					// The walk climbs from the selected item to the grid's root, so every property
					// can be searched from there.
					GridItem root = grid.SelectedGridItem;
					while (root.Parent != null)
						root = root.Parent;
					// Owner is not offered as an editable property.
					Assert.Null(Item(root, "Owner"));
					Set(form, Item(root, "Text"), "X");
					Set(form, Item(Item(root, "Position"), "TextAction"), AddTextAction.Action.AddEnd);
					Assert.Equal(new[] { "12 alpha 3 betaX.txt" }, GuiStartTests.Rows(form, "NewName"));

					// A music tag rule offers the music tags only.
					FormRun.Click(form, "tsmiRuleAddMusicTag");
					root = grid.SelectedGridItem;
					while (root.Parent != null)
						root = root.Parent;
					GridItem tag = Item(root, "Tag");
					// The tag's converter supplies the choices offered in the grid; each must be
					// in the Music category.
					var tags = tag.PropertyDescriptor.Converter.GetStandardValues((ITypeDescriptorContext)tag).Cast<WelmeLio.Core.IO.FileTags.TagID>().ToList();
					Assert.NotEmpty(tags);
					Assert.All(tags, t => Assert.Equal(WelmeLio.Core.IO.FileTags.FileDisposition.Music, t.Category));
					// The first tag is turned into its text and back before it is set, as a choice
					// picked in the grid would be.
					Set(form, tag, tag.PropertyDescriptor.Converter.ConvertFrom(tag as ITypeDescriptorContext, null, tag.PropertyDescriptor.Converter.ConvertToString(tag as ITypeDescriptorContext, tags[0])));
					Assert.Equal(tags[0], Last<Rule_FileTagAdd>(form).Tag);
				}
				finally { Close(form); }
			}
		}

		[Fact]
		public void LookupListRoundTripsThroughTheEditor()
		{
			using (var dir = new TempFolder())
			{
				dir.File("alpha gamma.txt");
				var form = FormRun.Open(dir.Path);
				try
				{
					// Adding the rule opens the editor: paste two pairs, then Done.
					using (FormRun.OnDialog(d =>
					{
						// Pairs are tab-separated, one per line: alpha to beta and gamma to delta,
						// so "alpha gamma.txt" becomes "beta delta.txt".
						Clipboard.SetText("alpha\tbeta\r\ngamma\tdelta\r\n");
						Click(d, "tsmiPasteAppend");
						Click(d, "btnDone");
					}))
						FormRun.Click(form, "tsmiRuleReplaceTextBulk");
					var rule = Last<Rule_TextReplaceBulk>(form);
					Assert.Equal(2, rule.LookupList.Count);
					Assert.Equal(new[] { "beta delta.txt" }, GuiStartTests.Rows(form, "NewName"));

					// It opens again with the rule's pairs; deleting the first row leaves the other.
					int shown = -1;
					using (FormRun.OnDialog(d =>
					{
						var table = (DataGridView)Field(d, "editorGridView");
						// The row count is kept to show the editor opened with both stored pairs.
						shown = table.RowCount;
						// Row 0 (alpha) is deleted and a row inserted; the inserted empty row does
						// not end up in the list, which holds only gamma afterwards.
						table.CurrentCell = table[0, 0];
						Click(d, "tsmiRowDelete");
						Click(d, "tsmiRowInsert");
						Click(d, "btnDone");
					}))
					{
						// EditLookupList is private, so it is called by reflection to reopen the
						// editor on the rule.
						typeof(Form_Main).GetMethod("EditLookupList", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { rule });
						FormRun.Settle(form);
					}
					Assert.Equal(2, shown);
					Assert.Equal("gamma", rule.LookupList.Cast<LookupEntry>().Single().Find);
					Assert.Equal(new[] { "alpha delta.txt" }, GuiStartTests.Rows(form, "NewName"));
				}
				finally { Close(form); }
			}
		}

		[Fact]
		public void ConsolidatingReplaceRulesKeepsTheNewNames()
		{
			using (var dir = new TempFolder())
			{
				dir.File("alpha beta.txt");
				var form = FormRun.Open(dir.Path);
				try
				{
					var rules = FormRun.SessionOf(form).RuleSet.Rules;
					rules.Add(new Rule_TextReplace { SearchFor = "alpha", ReplaceWith = "one" });
					// A rule with other search settings stays as it is.
					rules.Add(new Rule_TextReplace { SearchFor = "BETA", ReplaceWith = "three", MatchCase = true });
					rules.Add(new Rule_TextReplace { SearchFor = "beta", ReplaceWith = "two" });
					FormRun.Settle(form);
					// Rules run in order: alpha becomes one, the case-sensitive BETA misses the
					// lower-case beta, and beta becomes two.
					Assert.Equal(new[] { "one two.txt" }, GuiStartTests.Rows(form, "NewName"));

					// The two rules with the same search settings merge into one bulk rule placed
					// first, alpha then beta; the match-case rule stays after it and still misses,
					// so the name is the same.
					FormRun.Click(form, "tsbToolsConsolidateReplace");
					Assert.Equal(new[] { typeof(Rule_TextReplaceBulk), typeof(Rule_TextReplace) }, rules.Select(r => r.GetType()));
					Assert.Equal(new[] { "alpha", "beta" }, ((Rule_TextReplaceBulk)rules[0]).LookupList.Cast<LookupEntry>().Select(l => l.Find));
					Assert.Equal(new[] { "one two.txt" }, GuiStartTests.Rows(form, "NewName"));
				}
				finally { Close(form); }
			}
		}

		private static object Field(Form form, string name)
		{
			return form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		/// <summary>
		/// PerformClick is called through dynamic, so buttons and menu items both work with one
		/// helper; no settle follows, since it runs inside an open dialog.
		/// </summary>
		private static void Click(Form form, string name)
		{
			((dynamic)Field(form, name)).PerformClick();
		}
	}
}
