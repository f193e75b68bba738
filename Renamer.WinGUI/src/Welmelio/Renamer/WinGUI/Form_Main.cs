using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Text;
using Microsoft.VisualBasic.FileIO;

using WelmeLio.Core.Architecture.Threading.Background;
using WelmeLio.Core.IO.FileTags;
using WelmeLio.Renamer.Engine;
using WelmeLio.Renamer.Engine.Job;
using WelmeLio.Renamer.Engine.Rules;
using WelmeLio.Renamer.WinGUI;
using Welmelio.Renamer.Engine.Events;
using Welmelio.Renamer.Engine.StartMethod;
using Welmelio.Renamer.Engine.Bits;
using Welmelio.Renamer.Engine.Shared;
using Welmelio.Renamer.WinGUI.RuleGUI;
using Welmelio.Renamer.WinGUI.RuleGUI.Editors;
using Welmelio.Renamer.Engine.Constants;

namespace Welmelio.Renamer.WinGUI
{
	/// <summary>
	/// The main window: one rename location (a threaded Session with its RuleSet) shown in the file
	/// grid through a FileListViewCollection.
	/// </summary>
	public partial class Form_Main : Form
	{
		private readonly Session m_fsSession = new Session(true, true);
		private readonly FileListViewCollection m_flvcFiles = new FileListViewCollection();
		private bool m_bFilesLoading;		// True while the background thread refills the collection; the grid is unbound meanwhile
		private bool m_bRenaming;			// True from the Rename press until its jobs have all run
		private bool m_bFilterEdited;		// True when the filter box holds typed text not yet applied
		private readonly ConditionalWeakTable<Icon, Bitmap> m_cwtIconImages = new ConditionalWeakTable<Icon, Bitmap>();

		public Form_Main()
		{
			InitializeComponent();

			// Refreshes and rule passes wait for FormMain_Load, so the window handle exists before
			// any background event has to reach this thread.
			m_fsSession.RefreshHold();
			m_fsSession.ApplyRulesHold();

			// The form's handlers go on before the collection's: at a refresh the grid lets go of the
			// collection before the collection clears itself on the background thread.
			m_fsSession.FileRefreshBegin += Session_FileRefreshBegin;
			m_fsSession.FileRefreshEnd += Session_FileRefreshEnd;
			m_fsSession.RulesApplyNamesBegin += Session_RulesApplyNamesBegin;
			m_fsSession.RulesApplyNamesEnd += Session_RulesApplyNamesEnd;
			m_fsSession.RuleSetAttatched += Session_RuleSetAttatched;
			tsbRuleSetOpen.DropDownOpening += tsbRuleSetOpen_DropDownOpening;
			m_flvcFiles.Files = m_fsSession;
			m_flvcFiles.FileMarkedChanged += Files_FileMarkedChanged;
			m_fsSession.RuleSet = new RuleSet();

			dgvFiles.AutoGenerateColumns = false;
			// The Mark cell is ticked by dgvFiles_CellClick alone; the check box cell does not toggle itself too.
			dgvhMarkRename.ReadOnly = true;
			dgvFiles.DataSource = m_flvcFiles;
			cbAppyTo.SelectedIndex = (int)m_fsSession.PhysicalFiles.EntityFilter;
			nudSubDirDeapth.Enabled = cbIncludeSubDirs.Checked;
		}

		#region Location
		/// <summary>
		/// Opens a shortcut's folder with its depth, entity filter, file filter and rule set.
		/// </summary>
		public void OpenShortCut(ShortCut scOpen)
		{
			// Held so the settings below end in one physical refresh rather than one each.
			m_fsSession.RefreshHold();
			if (scOpen.EntityFilter.HasValue)
				cbAppyTo.SelectedIndex = (int)scOpen.EntityFilter.Value;
			if (scOpen.DirectoryDepth.HasValue)
			{
				// A depth of 0 or less lists the root level only, which is what the unticked box gives.
				if (scOpen.DirectoryDepth.Value > 0)
					nudSubDirDeapth.Value = Math.Min(nudSubDirDeapth.Maximum, scOpen.DirectoryDepth.Value);
				cbIncludeSubDirs.Checked = scOpen.DirectoryDepth.Value > 0;
			}
			if (scOpen.HaveFilter())
				ApplyFileFilter(scOpen.FileFilter.Filter);
			if (!string.IsNullOrEmpty(scOpen.RuleSet))
				OpenRuleSet(scOpen.RuleSet);
			SetRootDirectory(scOpen.DirectoryPath);
			m_fsSession.RefreshRelease();
		}

		/// <summary>
		/// True when this window shows the given folder (ignoring case and a trailing separator).
		/// </summary>
		public bool IsCurrentLocation(string strTestPath)
		{
			string strRoot = m_fsSession.PhysicalFiles.RootDirectory;
			if (string.IsNullOrEmpty(strRoot) || string.IsNullOrEmpty(strTestPath))
				return false;
			return string.Equals(NormalisePath(strRoot), NormalisePath(strTestPath), StringComparison.OrdinalIgnoreCase);
		}

		private static string NormalisePath(string strPath)
		{
			return Path.GetFullPath(strPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
		}

		/// <summary>
		/// The root is kept with a trailing separator, so file paths below it are relative to it.
		/// </summary>
		private void SetRootDirectory(string strPath)
		{
			string strRoot = NormalisePath(strPath) + Path.DirectorySeparatorChar;
			llblPath.Text = strRoot;
			m_fsSession.PhysicalFiles.RootDirectory = strRoot;
		}

		private void BrowseRootDirectory()
		{
			folderBrowserDialog.SelectedPath = m_fsSession.PhysicalFiles.RootDirectory;
			if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
				SetRootDirectory(folderBrowserDialog.SelectedPath);
		}

		private void ApplyFileFilter(string strFilter)
		{
			if (cbFileFilter.Text != strFilter)
				cbFileFilter.Text = strFilter;
			m_bFilterEdited = false;
			// Filters used are kept in the drop-down for choosing again.
			if (!string.IsNullOrEmpty(strFilter) && !cbFileFilter.Items.Contains(strFilter))
				cbFileFilter.Items.Add(strFilter);
			m_fsSession.FileFilter.Filter = strFilter;
		}

		private void UpdateDepth()
		{
			nudSubDirDeapth.Enabled = cbIncludeSubDirs.Checked;
			m_fsSession.PhysicalFiles.SubDirectoryDeapth = cbIncludeSubDirs.Checked ? (int)nudSubDirDeapth.Value : -1;
		}

		private void tsbOpenRenameLocation_Click(object sender, EventArgs e)
		{
			BrowseRootDirectory();
		}

		private void btnBrowse_Click(object sender, EventArgs e)
		{
			BrowseRootDirectory();
		}

		private void btnRefreshFiles_Click(object sender, EventArgs e)
		{
			m_fsSession.PhysicalRefreshStart();
		}

		private void llblPath_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (Directory.Exists(m_fsSession.PhysicalFiles.RootDirectory))
				Process.Start(new ProcessStartInfo(m_fsSession.PhysicalFiles.RootDirectory) { UseShellExecute = true });
		}

		private void llblPath_TextChanged(object sender, EventArgs e)
		{
			// The label cuts long paths short, so its tooltip carries the whole path.
			toolTip.SetToolTip(llblPath, "The current root directory" + Environment.NewLine + llblPath.Text);
		}

		private void cbAppyTo_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The items are in the order of FileSystemFilter: Files, Directories.
			if (cbAppyTo.SelectedIndex >= 0)
				m_fsSession.PhysicalFiles.EntityFilter = (PhysicalFileCollection.FileSystemFilter)cbAppyTo.SelectedIndex;
		}

		private void cbFileFilter_SelectionChangeCommitted(object sender, EventArgs e)
		{
			if (cbFileFilter.SelectedItem != null)
				ApplyFileFilter((string)cbFileFilter.SelectedItem);
		}

		private void cbFileFilter_TextChanged(object sender, EventArgs e)
		{
			m_bFilterEdited = true;
		}

		private void cbFileFilter_Leave(object sender, EventArgs e)
		{
			if (m_bFilterEdited)
				ApplyFileFilter(cbFileFilter.Text);
		}

		private void cbIncludeSubDirs_CheckedChanged(object sender, EventArgs e)
		{
			UpdateDepth();
		}

		private void nudSubDirDeapth_ValueChanged(object sender, EventArgs e)
		{
			UpdateDepth();
		}
		#endregion

		#region Session events (background thread)
		private void Session_FileRefreshBegin(object sender, FileRefreshEventArgs e)
		{
			// Waits for this thread to unbind the grid, since the collection is cleared and
			// refilled on the background thread as soon as this returns.
			Invoke((MethodInvoker)delegate
			{
				m_bFilesLoading = true;
				dgvFiles.DataSource = null;
				UpdateStatus();
			});
		}

		private void Session_FileRefreshEnd(object sender, FileRefreshEventArgs e)
		{
			BeginInvoke((MethodInvoker)delegate
			{
				m_bFilesLoading = false;
				dgvFiles.DataSource = m_flvcFiles;
				if (tsmAutoSizeAfterRefresh.Checked)
					dgvFiles.AutoResizeColumns();
				UpdateStatus();
			});
		}

		private void Session_RulesApplyNamesBegin(object sender, EventArgs e)
		{
			// The rows show "..." for their new names until the pass ends.
			m_flvcFiles.NewNamesUpdating = true;
			BeginInvoke((MethodInvoker)dgvFiles.Invalidate);
		}

		private void Session_RulesApplyNamesEnd(object sender, EventArgs e)
		{
			m_flvcFiles.NewNamesUpdating = false;
			BeginInvoke((MethodInvoker)delegate { ApplyFileMarkMode(); FileList_Changed(); });
		}

		private void Rename_RenameEnd(object sender, EventArgs e)
		{
			((RenameJobCollection)sender).RenameEnd -= Rename_RenameEnd;
			BeginInvoke((MethodInvoker)delegate
			{
				m_bRenaming = false;
				btnRename.Enabled = true;
				if (tsmAutoSizeAfterRename.Checked)
					dgvFiles.AutoResizeColumns();
				FileList_Changed();
			});
		}
		#endregion

		#region File list and status
		private void FileList_Changed()
		{
			dgvFiles.Invalidate();
			UpdateStatus();
		}

		private void UpdateStatus()
		{
			// The counts walk the rename list, which must not be read while it is being refilled.
			if (m_bFilesLoading)
				return;
			RenameFileCollection rfcFiles = m_fsSession.RenameFiles;
			tsslFileCount.Text = rfcFiles.Count.ToString();
			tsslNewNameCount.Text = rfcFiles.ChangeCount.ToString();
			tsslMarkCount.Text = rfcFiles.MarkCount.ToString();
			tsslRenamedCount.Text = rfcFiles.RenameCount.ToString();
		}

		private void Files_FileMarkedChanged(object sender, FileListViewCollection.FileMarkedChangedEventArgs e)
		{
			UpdateStatus();
		}

		private void timBackground_Tick(object sender, EventArgs e)
		{
			IMonitored imTask = m_fsSession.CurrentTask;
			if (imTask != null && imTask.IsExecuting())
			{
				tslblBackground.Text = imTask.Message;
				tspbBackground.Value = Math.Max(tspbBackground.Minimum, Math.Min(tspbBackground.Maximum, imTask.Percent));
			}
			else
			{
				tslblBackground.Text = string.Empty;
				tspbBackground.Value = 0;
			}
		}

		private void btnRename_Click(object sender, EventArgs e)
		{
			// Names are taken only from a finished pass over a complete list.
			if (m_bRenaming || m_bFilesLoading || m_flvcFiles.NewNamesUpdating)
				return;
			RenameJobCollection rjcRename = m_fsSession.GetRenameJobList();
			if (rjcRename.Count == 0)
				return;
			m_bRenaming = true;
			btnRename.Enabled = false;
			rjcRename.RenameEnd += Rename_RenameEnd;
			m_fsSession.StartRename(rjcRename, false);
		}

		private void dgvFiles_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			// The rows give their file icons as Icon, while image cells paint an Image; each icon is
			// drawn into a bitmap once.
			Icon icnValue = e.Value as Icon;
			if (icnValue != null)
			{
				e.Value = m_cwtIconImages.GetValue(icnValue, icnSource => icnSource.ToBitmap());
				e.FormattingApplied = true;
			}
		}

		private void dgvFiles_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			e.ThrowException = false;
		}
		#endregion

		#region Form
		private void FormMain_Load(object sender, EventArgs e)
		{
			// The designer leaves the file grid a sliver; it takes most of the window.
			scMain.SplitterDistance = scMain.Height * 3 / 5;
			timBackground.Start();
			// Rules first: the physical refresh that follows drops the queued name pass and runs
			// its own when it ends.
			m_fsSession.ApplyRulesRelease();
			m_fsSession.RefreshRelease();
		}

		private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Background events still under way find no handlers left on this form.
			timBackground.Stop();
			m_flvcFiles.FileMarkedChanged -= Files_FileMarkedChanged;
			m_flvcFiles.Files = null;
			m_fsSession.FileRefreshBegin -= Session_FileRefreshBegin;
			m_fsSession.FileRefreshEnd -= Session_FileRefreshEnd;
			m_fsSession.RulesApplyNamesBegin -= Session_RulesApplyNamesBegin;
			m_fsSession.RulesApplyNamesEnd -= Session_RulesApplyNamesEnd;
			m_fsSession.RuleSetAttatched -= Session_RuleSetAttatched;
		}

		private void Form_Main_KeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyData)
			{
				case Keys.Control | Keys.O:
					tsbRuleSetOpen.ShowDropDown();
					break;
				case Keys.Control | Keys.R:
					tsddbRuleNew.ShowDropDown();
					break;
				case Keys.Control | Keys.S:
					tsbRuleSetSaveSave.PerformClick();
					break;
				case Keys.Control | Keys.E:
					btnRename.PerformClick();
					break;
				case Keys.F5:
					btnRefreshFiles.PerformClick();
					break;
				case Keys.F2:
					tsbFileActionRename.PerformClick();
					break;
				case Keys.Enter:
					// Enter in the filter box commits the typed filter.
					if (ActiveControl != cbFileFilter)
						return;
					ApplyFileFilter(cbFileFilter.Text);
					break;
				default:
					return;
			}
			e.Handled = true;
			e.SuppressKeyPress = true;
		}
		#endregion

		#region Rule sets and the rule list
		private RuleSet m_rsShown;			// The set whose rules lvRules shows and whose change events it follows
		private bool m_bRuleListUpdating;	// True while rows are filled from the rules, so their check boxes are not read back

		private void Session_RuleSetAttatched(object sender, RuleSetChangedEventArgs e)
		{
			// The session re-applies the new set to the file list itself; the list and title follow it here.
			if (m_rsShown != null)
			{
				m_rsShown.RuleAdded -= RuleSet_RuleAdded;
				m_rsShown.RuleRemoved -= RuleSet_RuleRemoved;
				m_rsShown.RuleChanged -= RuleSet_RuleChanged;
				m_rsShown.RulesCleared -= RuleSet_RulesCleared;
			}
			m_rsShown = e.Item;
			m_rsShown.RuleAdded += RuleSet_RuleAdded;
			m_rsShown.RuleRemoved += RuleSet_RuleRemoved;
			m_rsShown.RuleChanged += RuleSet_RuleChanged;
			m_rsShown.RulesCleared += RuleSet_RulesCleared;
			RefreshRuleList();
			// Clearing the list raises no selection change under Mono, so the panel lets go of the old set's rule here.
			ShowCurrentRule(null);
		}

		private void OpenRuleSet(string strFileName)
		{
			try
			{
				m_fsSession.RuleSet = RuleSet.FromFile(strFileName);
			}
			catch (Exception exErr)
			{
				MessageBox.Show(this, "The rule set '" + strFileName + "' could not be opened." + Environment.NewLine + exErr.Message,
					Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Saves the current set to its file, or under a name the user gives when it has none (or when
		/// asked for Save As). False when the user cancelled or the file could not be written.
		/// </summary>
		private bool SaveRuleSet(bool bAskName)
		{
			RuleSet rsSave = m_fsSession.RuleSet;
			try
			{
				if (!bAskName && rsSave.CanAutoSave())
					rsSave.Save();
				else
				{
					using (SaveFileDialog sfdSave = new SaveFileDialog())
					{
						sfdSave.Title = "Save Rule Set";
						sfdSave.Filter = "Rule Sets (*.ruleset)|*.ruleset";
						sfdSave.DefaultExt = "ruleset";
						sfdSave.InitialDirectory = RuleSetFolder();
						sfdSave.FileName = rsSave.Name;
						if (sfdSave.ShowDialog(this) != DialogResult.OK)
							return false;
						rsSave.Save(sfdSave.FileName);
					}
				}
			}
			catch (Exception exErr)
			{
				MessageBox.Show(this, "The rule set '" + rsSave.Name + "' could not be saved." + Environment.NewLine + exErr.Message,
					Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			UpdateRuleSetTitle();
			return true;
		}

		private static string RuleSetFolder()
		{
			string strPath = ExecutionContext.Current.RuleSetPath;
			Directory.CreateDirectory(strPath);
			return strPath;
		}

		private void UpdateRuleSetTitle()
		{
			RuleSet rsCurrent = m_fsSession.RuleSet;
			lblRuleSetTitle.Text = rsCurrent.HasChanged() ? rsCurrent.Name + " *" : rsCurrent.Name;
		}

		private void AddRule(Rule_Base rbNew)
		{
			m_fsSession.RuleSet.Rules.Add(rbNew);
			// The new rule's row becomes the only one selected, which shows it in the current-rule panel.
			lvRules.SelectedItems.Clear();
			ListViewItem lviNew = lvRules.Items[m_fsSession.RuleSet.Rules.Count - 1];
			lviNew.Selected = true;
			lviNew.Focused = true;
			lviNew.EnsureVisible();
		}

		private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
		{
			RuleSet rsCurrent = m_fsSession.RuleSet;
			if (e.Cancel || !rsCurrent.HasChanged())
				return;
			switch (MessageBox.Show(this, "The rule set '" + rsCurrent.Name + "' has unsaved changes." + Environment.NewLine + "Save them before closing?",
				Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
			{
				case DialogResult.Yes:
					e.Cancel = !SaveRuleSet(false);
					break;
				case DialogResult.No:
					break;
				default:
					e.Cancel = true;
					break;
			}
		}

		private void tsmiNewRuleSet_Click(object sender, EventArgs e)
		{
			m_fsSession.RuleSet = new RuleSet();
		}

		private void tsbRuleSetOpen_DropDownOpening(object sender, EventArgs e)
		{
			// New Rule Set and its separator stay first; the saved sets below them are read afresh each time.
			while (tsbRuleSetOpen.DropDownItems.Count > 2)
				tsbRuleSetOpen.DropDownItems[2].Dispose();
			string[] astrFiles = Directory.GetFiles(RuleSetFolder(), "*.ruleset");
			Array.Sort(astrFiles, StringComparer.OrdinalIgnoreCase);
			foreach (string strFile in astrFiles)
			{
				ToolStripMenuItem tsmiSet = new ToolStripMenuItem(Path.GetFileNameWithoutExtension(strFile));
				tsmiSet.Tag = strFile;
				tsmiSet.Checked = string.Equals(strFile, m_fsSession.RuleSet.FileName, StringComparison.OrdinalIgnoreCase);
				tsmiSet.Click += tsmiRuleSetFile_Click;
				tsbRuleSetOpen.DropDownItems.Add(tsmiSet);
			}
		}

		private void tsmiRuleSetFile_Click(object sender, EventArgs e)
		{
			OpenRuleSet((string)((ToolStripItem)sender).Tag);
		}

		private void tsbRuleSetSaveSave_Click(object sender, EventArgs e)
		{
			SaveRuleSet(false);
		}

		private void tsbRuleSetSaveSaveAs_Click(object sender, EventArgs e)
		{
			SaveRuleSet(true);
		}

		private void tsbRuleSetSaveNow_Click(object sender, EventArgs e)
		{
			SaveRuleSet(false);
		}

		private void tsmiManageRuleSets_Click(object sender, EventArgs e)
		{
			Process.Start(new ProcessStartInfo(RuleSetFolder()) { UseShellExecute = true });
		}

		private void tsmiRuleAddSpace_Click(object sender, EventArgs e) { AddRule(new Rule_SpaceAdd()); }
		private void tsmiRuleTtextAdd_Click(object sender, EventArgs e) { AddRule(new Rule_TextAdd()); }
		private void tsmiRuleAddNumbers_Click(object sender, EventArgs e) { AddRule(new Rule_NumbersAdd()); }
		private void tsmiRuleDateTimeAdd_Click(object sender, EventArgs e) { AddRule(new Rule_DateTimeAdd()); }
		private void tsmiRulePathNameAdd_Click(object sender, EventArgs e) { AddRule(new Rule_PathNameAdd()); }
		private void tsmiRuleAddMusicTag_Click(object sender, EventArgs e) { AddRule(new Rule_FileTagAdd { Category = FileDisposition.Music }); }
		private void tsmiRuleAddImageTag_Click(object sender, EventArgs e) { AddRule(new Rule_FileTagAdd { Category = FileDisposition.Images }); }
		private void tsmiRuleRemoveSpace_Click(object sender, EventArgs e) { AddRule(new Rule_SpaceRemove()); }
		private void tsmiRuleTextRemove_Click(object sender, EventArgs e) { AddRule(new Rule_TextRemove()); }
		private void tsmiRuleRemoveNumbers_Click(object sender, EventArgs e) { AddRule(new Rule_NumbersRemove()); }
		private void tsmiRuleReplaceText_Click(object sender, EventArgs e) { AddRule(new Rule_TextReplace()); }
		private void tsmiRuleReplaceTextBulk_Click(object sender, EventArgs e) { var rtrbNew = new Rule_TextReplaceBulk(); AddRule(rtrbNew); EditLookupList(rtrbNew); }
		private void tsbReplaceTextBulk_Click(object sender, EventArgs e) { tsmiRuleReplaceTextBulk_Click(sender, e); }
		private void tsmiRuleNumbersReplaceText_Click(object sender, EventArgs e) { AddRule(new Rule_NumbersReplace()); }
		private void tsbReplaceNumbers_Click(object sender, EventArgs e) { tsmiRuleNumbersReplaceText_Click(sender, e); }
		private void tsbReplaceDateTime_Click(object sender, EventArgs e) { AddRule(new Rule_DateTimeReplace()); }
		private void tsmiRuleExtensionChange_Click(object sender, EventArgs e) { AddRule(new Rule_ChangeExtension()); }
		private void tsbChangeExtension_Click(object sender, EventArgs e) { tsmiRuleExtensionChange_Click(sender, e); }
		private void tsmiRuleChangeCase_Click(object sender, EventArgs e) { AddRule(new Rule_ChangeCase()); }
		private void tsmiRuleSplitName_Click(object sender, EventArgs e) { AddRule(new Rule_SplitName()); }
		private void tsmiRuleTextReverse_Click(object sender, EventArgs e) { AddRule(new Rule_TextReverse()); }
		private void tsbReverseText_Click(object sender, EventArgs e) { tsmiRuleTextReverse_Click(sender, e); }

		#region Rule list rows
		/// <summary>
		/// Rule set events come from whichever thread changed a rule: on this thread the row is updated in
		/// place, from another the whole list is rebuilt once this thread gets to it.
		/// </summary>
		private bool RuleListOffThread()
		{
			if (!InvokeRequired)
				return false;
			BeginInvoke((MethodInvoker)RefreshRuleList);
			return true;
		}

		private void RuleSet_RuleAdded(object sender, int e)
		{
			if (RuleListOffThread())
				return;
			m_bRuleListUpdating = true;
			lvRules.Items.Insert(e, MakeRuleItem(m_fsSession.RuleSet.Rules[e]));
			m_bRuleListUpdating = false;
			UpdateRuleSetTitle();
		}

		private void RuleSet_RuleRemoved(object sender, int e)
		{
			if (RuleListOffThread())
				return;
			lvRules.Items.RemoveAt(e);
			UpdateRuleSetTitle();
		}

		private void RuleSet_RuleChanged(object sender, int e)
		{
			if (RuleListOffThread())
				return;
			m_bRuleListUpdating = true;
			FillRuleItem(lvRules.Items[e], m_fsSession.RuleSet.Rules[e]);
			m_bRuleListUpdating = false;
			UpdateRuleSetTitle();
		}

		private void RuleSet_RulesCleared(object sender, EventArgs e)
		{
			if (RuleListOffThread())
				return;
			lvRules.Items.Clear();
			UpdateRuleSetTitle();
		}

		private void RefreshRuleList()
		{
			m_bRuleListUpdating = true;
			lvRules.BeginUpdate();
			lvRules.Items.Clear();
			foreach (Rule_Base rbRule in m_fsSession.RuleSet.Rules)
				lvRules.Items.Add(MakeRuleItem(rbRule));
			lvRules.EndUpdate();
			m_bRuleListUpdating = false;
			UpdateRuleSetTitle();
		}

		private static ListViewItem MakeRuleItem(Rule_Base rbRule)
		{
			ListViewItem lviRule = new ListViewItem(new string[4]);
			FillRuleItem(lviRule, rbRule);
			return lviRule;
		}

		private static void FillRuleItem(ListViewItem lviRule, Rule_Base rbRule)
		{
			lviRule.Tag = rbRule;
			lviRule.Text = rbRule.Name;
			lviRule.SubItems[1].Text = rbRule.TypeName;
			lviRule.SubItems[2].Text = rbRule.AppliesTo.ToString().Replace('_', ' ');
			lviRule.SubItems[3].Text = rbRule.MakeDescription();
			lviRule.Checked = rbRule.Enabled;
		}

		/// <summary>
		/// The rules of the selected rows, in list order.
		/// </summary>
		private List<Rule_Base> SelectedRules()
		{
			List<Rule_Base> lstSelected = new List<Rule_Base>();
			foreach (ListViewItem lviRule in lvRules.SelectedItems)
				lstSelected.Add((Rule_Base)lviRule.Tag);
			lstSelected.Sort((rbA, rbB) => IndexOfRule(rbA).CompareTo(IndexOfRule(rbB)));
			return lstSelected;
		}

		private int IndexOfRule(Rule_Base rbRule)
		{
			RuleCollection rcRules = m_fsSession.RuleSet.Rules;
			for (int intWalk = 0; intWalk < rcRules.Count; intWalk++)
				if (rcRules[intWalk] == rbRule)
					return intWalk;
			return -1;
		}

		private void SelectRules(ICollection<Rule_Base> colRules)
		{
			foreach (ListViewItem lviRule in lvRules.Items)
				lviRule.Selected = colRules.Contains((Rule_Base)lviRule.Tag);
		}
		#endregion

		private void lvRules_AfterLabelEdit(object sender, LabelEditEventArgs e)
		{
			// A cancelled edit gives no label.
			if (e.Label == null)
				return;
			m_fsSession.RuleSet.Rules[e.Item].Name = e.Label;
		}

		private void lvRules_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			// The rule follows the box in ItemChecked, once the new state stands.
		}

		private void lvRules_ItemChecked(object sender, ItemCheckedEventArgs e)
		{
			if (!m_bRuleListUpdating && e.Item.Tag != null)
				((Rule_Base)e.Item.Tag).Enabled = e.Item.Checked;
		}

		private void lvRules_SelectedIndexChanged(object sender, EventArgs e)
		{
			ShowCurrentRule(lvRules.SelectedItems.Count == 1 ? (Rule_Base)lvRules.SelectedItems[0].Tag : null);
		}

		private void cmsRules_Opening(object sender, CancelEventArgs e)
		{
			int intEnabled = 0;
			foreach (Rule_Base rbRule in m_fsSession.RuleSet.Rules)
				if (rbRule.Enabled)
					intEnabled++;
			int intCount = lvRules.Items.Count;
			tsmiRuleSelectAll.Enabled = lvRules.SelectedItems.Count < intCount;
			tsmiRuleSelectNone.Enabled = lvRules.SelectedItems.Count > 0;
			tsmiRuleEnableAll.Enabled = intEnabled < intCount;
			tsmiRuleEnableNone.Enabled = intEnabled > 0;
			tsmiRuleDeleteAll.Enabled = intCount > 0;
		}

		private void SelectAllRules(bool bSelect)
		{
			foreach (ListViewItem lviRule in lvRules.Items)
				lviRule.Selected = bSelect;
		}

		private void EnableAllRules(bool bEnable)
		{
			// One pass over the file list for the lot rather than one per rule.
			m_fsSession.ApplyRulesHold();
			foreach (Rule_Base rbRule in m_fsSession.RuleSet.Rules)
				rbRule.Enabled = bEnable;
			m_fsSession.ApplyRulesRelease();
		}

		private void tsmiRuleSelectAll_Click(object sender, EventArgs e)
		{
			SelectAllRules(true);
		}

		private void tsmiRuleSelectNone_Click(object sender, EventArgs e)
		{
			SelectAllRules(false);
		}

		private void tsmiRuleEnableAll_Click(object sender, EventArgs e)
		{
			EnableAllRules(true);
		}

		private void tsmiRuleEnableNone_Click(object sender, EventArgs e)
		{
			EnableAllRules(false);
		}

		private void tsmiRuleDeleteAll_Click(object sender, EventArgs e)
		{
			m_fsSession.RuleSet.Rules.Clear();
		}

		private void tsbRuleSetSelectAll_Click(object sender, EventArgs e)
		{
			SelectAllRules(true);
		}

		private void tsbRuleSetSelectNone_Click(object sender, EventArgs e)
		{
			SelectAllRules(false);
		}

		private void tsbRuleSetEnableAll_Click(object sender, EventArgs e)
		{
			EnableAllRules(true);
		}

		private void tsbRuleSetEnableNone_Click(object sender, EventArgs e)
		{
			EnableAllRules(false);
		}

		private void tsbRuleSetDeleteAll_Click(object sender, EventArgs e)
		{
			m_fsSession.RuleSet.Rules.Clear();
		}

		private void tsbRuleDelete_Click(object sender, EventArgs e)
		{
			List<Rule_Base> lstSelected = SelectedRules();
			RuleCollection rcRules = m_fsSession.RuleSet.Rules;
			m_fsSession.ApplyRulesHold();
			for (int intWalk = lstSelected.Count - 1; intWalk >= 0; intWalk--)
				rcRules.RemoveAt(IndexOfRule(lstSelected[intWalk]));
			m_fsSession.ApplyRulesRelease();
		}

		/// <summary>
		/// Moves each selected rule one place up (-1) or down (+1); a rule already at that end, or held
		/// there by selected rules that cannot move, stays. The file list is re-applied once.
		/// </summary>
		private void MoveSelectedRules(int intStep)
		{
			List<Rule_Base> lstSelected = SelectedRules();
			if (intStep > 0)
				lstSelected.Reverse();
			RuleCollection rcRules = m_fsSession.RuleSet.Rules;
			// The first place a rule may move into: past the top going up, past the bottom going down.
			int intLimit = intStep < 0 ? 0 : rcRules.Count - 1;
			m_fsSession.ApplyRulesHold();
			foreach (Rule_Base rbRule in lstSelected)
			{
				int intIndex = IndexOfRule(rbRule);
				if (intIndex == intLimit)
				{
					intLimit -= intStep;
					continue;
				}
				rcRules.RemoveAt(intIndex);
				rcRules.Insert(intIndex + intStep, rbRule);
			}
			m_fsSession.ApplyRulesRelease();
			SelectRules(lstSelected);
		}

		private void tsbRuleMoveUp_Click(object sender, EventArgs e)
		{
			MoveSelectedRules(-1);
		}

		private void tsbRuleMoveDown_Click(object sender, EventArgs e)
		{
			MoveSelectedRules(1);
		}
		#endregion

		#region Current rule and lookup list
		private RuleGUI_NumbersRemove m_rguiNumbersRemove;	// The editor of Remove Numbers rules, made when first needed
		private PropertyGrid m_pgCurrentRule;				// Every other rule type is edited here, made when first needed

		/// <summary>
		/// Shows the rule in the current-rule panel; null shows nothing.
		/// </summary>
		private void ShowCurrentRule(Rule_Base rbRule)
		{
			if (rbRule is Rule_NumbersRemove)
			{
				if (m_rguiNumbersRemove == null)
				{
					m_rguiNumbersRemove = new RuleGUI_NumbersRemove { Dock = DockStyle.Fill };
					scRules.Panel2.Controls.Add(m_rguiNumbersRemove);
				}
				m_rguiNumbersRemove.CurrentRuleBase = rbRule;
				m_rguiNumbersRemove.Visible = true;
			}
			else if (m_rguiNumbersRemove != null)
			{
				m_rguiNumbersRemove.Visible = false;
				m_rguiNumbersRemove.CurrentRuleBase = null;
			}

			if (rbRule != null && !(rbRule is Rule_NumbersRemove))
			{
				if (m_pgCurrentRule == null)
				{
					RuleTypeEditors.Register();
					m_pgCurrentRule = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false, HelpVisible = false };
					m_pgCurrentRule.PropertyValueChanged += pgCurrentRule_PropertyValueChanged;
					scRules.Panel2.Controls.Add(m_pgCurrentRule);
				}
				m_pgCurrentRule.SelectedObject = rbRule;
				m_pgCurrentRule.Visible = true;
			}
			else if (m_pgCurrentRule != null)
			{
				m_pgCurrentRule.Visible = false;
				m_pgCurrentRule.SelectedObject = null;
			}
		}

		/// <summary>
		/// A sort key is edited in place inside the rule's sorter, which does not notice; setting the
		/// sorter's keys again tells the rule, so the names follow.
		/// </summary>
		private void pgCurrentRule_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			Rule_NumbersAdd rnaRule = m_pgCurrentRule.SelectedObject as Rule_NumbersAdd;
			if (rnaRule != null && e.ChangedItem.PropertyDescriptor != null
				&& e.ChangedItem.PropertyDescriptor.ComponentType == typeof(MemberComparer<RenameFile>.SortKey))
			{
				rnaRule.Sorter.Keys = rnaRule.Sorter.Keys;
			}
			m_pgCurrentRule.Refresh();
		}

		/// <summary>
		/// Opens the lookup list editor on the rule's list; Done makes the edited list the rule's.
		/// </summary>
		private void EditLookupList(Rule_TextReplaceBulk rtrbRule)
		{
			LookupEntryCollection lecEdited = RuleTypeEditors.EditLookupList(this, rtrbRule.LookupList);
			if (lecEdited != null)
			{
				rtrbRule.LookupList = lecEdited;
				if (m_pgCurrentRule != null)
					m_pgCurrentRule.Refresh();
			}
		}

		/// <summary>
		/// The set's enabled Replace Text rules that share their search settings and the part of the
		/// name they apply to become one Replace Text (Bulk) rule with their find/replace pairs, in
		/// place of the first of them.
		/// </summary>
		private void tsbToolsConsolidateReplace_Click(object sender, EventArgs e)
		{
			RuleCollection rcRules = m_fsSession.RuleSet.Rules;
			var dictGroups = new Dictionary<string, List<Rule_TextReplace>>();
			var lstKeys = new List<string>();
			foreach (Rule_Base rbRule in rcRules)
			{
				Rule_TextReplace rtrRule = rbRule as Rule_TextReplace;
				if (rtrRule == null || !rtrRule.Enabled)
					continue;
				string strKey = rtrRule.AppliesTo + "|" + rtrRule.MatchCase + "|" + rtrRule.WholeWord + "|" + rtrRule.SearchType;
				List<Rule_TextReplace> lstGroup;
				if (!dictGroups.TryGetValue(strKey, out lstGroup))
				{
					lstGroup = new List<Rule_TextReplace>();
					dictGroups.Add(strKey, lstGroup);
					lstKeys.Add(strKey);
				}
				lstGroup.Add(rtrRule);
			}

			int intConsolidated = 0;
			// The rule list and the names are brought up to date once, after all the groups.
			m_fsSession.ApplyRulesHold();
			try
			{
				foreach (string strKey in lstKeys)
				{
					List<Rule_TextReplace> lstGroup = dictGroups[strKey];
					if (lstGroup.Count < 2)
						continue;

					Rule_TextReplace rtrFirst = lstGroup[0];
					var rtrbBulk = new Rule_TextReplaceBulk
					{
						AppliesTo = rtrFirst.AppliesTo,
						MatchCase = rtrFirst.MatchCase,
						WholeWord = rtrFirst.WholeWord,
						SearchType = rtrFirst.SearchType
					};
					var lstEntries = new List<LookupEntry>();
					foreach (Rule_TextReplace rtrRule in lstGroup)
						lstEntries.Add(new LookupEntry(rtrRule.SearchFor, rtrRule.ReplaceWith));
					rtrbBulk.LookupList = LookupEntryCollection.CreateList(lstEntries);

					int intAt = IndexOfRule(rtrFirst);
					rcRules.Insert(intAt, rtrbBulk);
					foreach (Rule_TextReplace rtrRule in lstGroup)
						rcRules.RemoveAt(IndexOfRule(rtrRule));
					intConsolidated += lstGroup.Count;
				}
			}
			finally
			{
				m_fsSession.ApplyRulesRelease();
			}

			if (intConsolidated == 0)
				MessageBox.Show(this, "There are no Replace Text rules with the same settings to consolidate.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
		#endregion

		#region Marking and file actions
		/// <summary>
		/// The rows selected in the grid, in the grid's order; none while the list is being refilled.
		/// </summary>
		private List<FileListView> SelectedFiles()
		{
			List<FileListView> lstFiles = new List<FileListView>();
			if (m_bFilesLoading)
				return lstFiles;
			foreach (DataGridViewRow dgvrRow in dgvFiles.Rows)
			{
				if (dgvrRow.Selected)
					lstFiles.Add((FileListView)dgvrRow.DataBoundItem);
			}
			return lstFiles;
		}

		/// <summary>
		/// Sets the marks of the given rows; the status is updated once at the end rather than per row.
		/// </summary>
		private void MarkFiles(IEnumerable<FileListView> ienFiles, Func<FileListView, bool> funcMark)
		{
			if (m_bFilesLoading)
				return;
			m_flvcFiles.HoldMarkChangedEvents = true;
			try
			{
				foreach (FileListView flvFile in ienFiles)
					flvFile.Marked = funcMark(flvFile);
			}
			finally
			{
				m_flvcFiles.HoldMarkChangedEvents = false;
			}
			FileList_Changed();
		}

		/// <summary>
		/// True when the rules give the file a name other than its current one.
		/// </summary>
		private static bool IsNameChanged(FileListView flvFile)
		{
			return string.CompareOrdinal(flvFile.CurrentFile.NewName, flvFile.CurrentName) != 0;
		}

		private void MarkChanged()
		{
			// New names are only read from a finished pass.
			if (!m_flvcFiles.NewNamesUpdating)
				MarkFiles(m_flvcFiles, IsNameChanged);
		}

		private void MarkSelection()
		{
			HashSet<FileListView> hsSelected = new HashSet<FileListView>(SelectedFiles());
			MarkFiles(m_flvcFiles, hsSelected.Contains);
		}

		/// <summary>
		/// Shows the session's mark mode in its menu and marks the files by it. Runs when the mode is
		/// chosen and after each rules pass, which also follows every refresh.
		/// </summary>
		private void ApplyFileMarkMode()
		{
			FileMarkMode fmmMode = m_fsSession.FileMarkMode;
			tsbFileMarkManual.Checked = fmmMode == FileMarkMode.Manual;
			tsbFileMarkChanged.Checked = fmmMode == FileMarkMode.Changed;
			tsbFileMarkSelected.Checked = fmmMode == FileMarkMode.Selected;
			if (fmmMode == FileMarkMode.Changed)
				MarkChanged();
			else if (fmmMode == FileMarkMode.Selected)
				MarkSelection();
		}

		private void SetFileMarkMode(FileMarkMode fmmMode)
		{
			m_fsSession.FileMarkMode = fmmMode;
			ApplyFileMarkMode();
		}

		private void CopyNames()
		{
			// One line per selected row: the current name and the new name, separated by a tab.
			StringBuilder sbNames = new StringBuilder();
			foreach (FileListView flvFile in SelectedFiles())
				sbNames.Append(flvFile.CurrentName).Append('\t').Append(flvFile.NewName).AppendLine();
			if (sbNames.Length > 0)
				Clipboard.SetText(sbNames.ToString());
		}

		/// <summary>
		/// Opens each path with the system's shell: files in their programs, folders in the file browser.
		/// </summary>
		private void OpenWithShell(IEnumerable<string> ienPaths)
		{
			foreach (string strPath in ienPaths)
			{
				try
				{
					Process.Start(new ProcessStartInfo(strPath) { UseShellExecute = true });
				}
				catch (Exception exErr)
				{
					MessageBox.Show(this, "'" + strPath + "' could not be opened." + Environment.NewLine + exErr.Message,
						Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		private void OpenSelectedFiles()
		{
			OpenWithShell(SelectedFiles().Select(flvFile => flvFile.CurrentFile.Physical.GetFullPath()));
		}

		private void OpenSelectedFolders()
		{
			OpenWithShell(SelectedFiles().Select(flvFile => flvFile.CurrentFile.Physical.DirectoryName).Distinct());
		}

		/// <summary>
		/// Puts the name cell of the selected (else the current) row in edit mode; committing the edit
		/// renames the file on disk.
		/// </summary>
		private void BeginManualRename()
		{
			DataGridViewRow dgvrRow = dgvFiles.SelectedRows.Count > 0 ? dgvFiles.SelectedRows[0] : dgvFiles.CurrentRow;
			if (m_bFilesLoading || dgvrRow == null)
				return;
			dgvFiles.CurrentCell = dgvrRow.Cells[dgvcOldFileName.Index];
			dgvFiles.BeginEdit(true);
		}

		/// <summary>
		/// Runs the action on each selected file or folder, then refreshes the list and reports the
		/// entries that failed.
		/// </summary>
		private void FileAction(List<FileListView> lstFiles, string strAction, Action<PhysicalFile> actFile)
		{
			StringBuilder sbErrors = new StringBuilder();
			foreach (FileListView flvFile in lstFiles)
			{
				try
				{
					actFile(flvFile.CurrentFile.Physical);
				}
				catch (Exception exErr)
				{
					sbErrors.AppendLine(flvFile.CurrentName + ": " + exErr.Message);
				}
			}
			m_fsSession.PhysicalRefreshStart();
			if (sbErrors.Length > 0)
				MessageBox.Show(this, "These could not be " + strAction + ":" + Environment.NewLine + sbErrors,
					Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private void MoveOrCopySelected(bool bCopy)
		{
			List<FileListView> lstFiles = SelectedFiles();
			if (lstFiles.Count == 0 || folderBrowserDialog.ShowDialog(this) != DialogResult.OK)
				return;
			string strTarget = folderBrowserDialog.SelectedPath;
			FileAction(lstFiles, bCopy ? "copied" : "moved", pfFile =>
			{
				string strSource = pfFile.GetFullPath();
				string strDest = Path.Combine(strTarget, pfFile.FileName);
				if (bCopy)
				{
					if (pfFile.IsFile())
						File.Copy(strSource, strDest);
					else
						CopyDirectory(strSource, strDest);
				}
				else if (pfFile.IsFile())
					File.Move(strSource, strDest);
				else
					Directory.Move(strSource, strDest);
			});
		}

		private static void CopyDirectory(string strSource, string strDest)
		{
			Directory.CreateDirectory(strDest);
			foreach (string strFile in Directory.GetFiles(strSource))
				File.Copy(strFile, Path.Combine(strDest, Path.GetFileName(strFile)));
			foreach (string strDir in Directory.GetDirectories(strSource))
				CopyDirectory(strDir, Path.Combine(strDest, Path.GetFileName(strDir)));
		}

		private void DeleteSelected()
		{
			List<FileListView> lstFiles = SelectedFiles();
			if (lstFiles.Count == 0)
				return;
			if (MessageBox.Show(this, "Delete the " + lstFiles.Count + " selected file(s) and folder(s)?", Text,
				MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
				return;
			FileAction(lstFiles, "deleted", pfFile =>
			{
				if (pfFile.IsFile())
					FileSystem.DeleteFile(pfFile.GetFullPath(), UIOption.OnlyErrorDialogs, RecycleOption.SendToRecycleBin);
				else
					FileSystem.DeleteDirectory(pfFile.GetFullPath(), UIOption.OnlyErrorDialogs, RecycleOption.SendToRecycleBin);
			});
		}

		/// <summary>
		/// The folder named by the clipboard's text, or null when the text names no existing folder.
		/// </summary>
		private static string ClipboardFolder()
		{
			if (!Clipboard.ContainsText())
				return null;
			string strPath = Clipboard.GetText().Trim();
			return strPath.Length > 0 && Directory.Exists(strPath) ? strPath : null;
		}

		private void tsbFileMarkManual_Click(object sender, EventArgs e) { SetFileMarkMode(FileMarkMode.Manual); }
		private void tsbFileMarkChanged_Click(object sender, EventArgs e) { SetFileMarkMode(FileMarkMode.Changed); }
		private void tsbFileMarkSelected_Click(object sender, EventArgs e) { SetFileMarkMode(FileMarkMode.Selected); }
		private void tsbFileListCopyNames_Click(object sender, EventArgs e) { CopyNames(); }
		private void tsbFileListSelectAll_Click(object sender, EventArgs e) { dgvFiles.SelectAll(); }
		private void tsbFileListSelectNone_Click(object sender, EventArgs e) { dgvFiles.ClearSelection(); }
		private void tsbFileListMarkAll_Click(object sender, EventArgs e) { MarkFiles(m_flvcFiles, flvFile => true); }
		private void tsbFileListUnmarkAll_Click(object sender, EventArgs e) { MarkFiles(m_flvcFiles, flvFile => false); }
		private void tsbFileListMarkSelected_Click(object sender, EventArgs e) { MarkFiles(SelectedFiles(), flvFile => true); }
		private void tsbFileListUnmarkSelected_Click(object sender, EventArgs e) { MarkFiles(SelectedFiles(), flvFile => false); }
		private void tsbFileListMarkChanged_Click(object sender, EventArgs e) { MarkChanged(); }
		private void tsbFileActionRefresh_Click(object sender, EventArgs e) { m_fsSession.PhysicalRefreshStart(); }
		private void tsbFileActionOpenFile_Click(object sender, EventArgs e) { OpenSelectedFiles(); }
		private void tsbFileActionOpenFolder_Click(object sender, EventArgs e) { OpenSelectedFolders(); }
		private void tsbFileActionRename_Click(object sender, EventArgs e) { BeginManualRename(); }
		private void tsbFileActionMove_Click(object sender, EventArgs e) { MoveOrCopySelected(false); }
		private void tsbFileActionCopy_Click(object sender, EventArgs e) { MoveOrCopySelected(true); }
		private void tsbFileActionDelete_Click(object sender, EventArgs e) { DeleteSelected(); }
		private void tssbAutoSize_ButtonClick(object sender, EventArgs e) { dgvFiles.AutoResizeColumns(); }
		private void tsmAutoSize_Click(object sender, EventArgs e) { dgvFiles.AutoResizeColumns(); }
		private void tsmAutoSizeAfterRename_Click(object sender, EventArgs e) { tsmAutoSizeAfterRename.Checked = !tsmAutoSizeAfterRename.Checked; }
		private void tsmAutoSizeAfterRefresh_Click(object sender, EventArgs e) { tsmAutoSizeAfterRefresh.Checked = !tsmAutoSizeAfterRefresh.Checked; }
		private void tsmiFileSelectAll_Click(object sender, EventArgs e) { tsbFileListSelectAll_Click(sender, e); }
		private void tsmiFileSelectNone_Click(object sender, EventArgs e) { tsbFileListSelectNone_Click(sender, e); }
		private void tsmiFileMarkAll_Click(object sender, EventArgs e) { tsbFileListMarkAll_Click(sender, e); }
		private void tsmiFileUnmarkAll_Click(object sender, EventArgs e) { tsbFileListUnmarkAll_Click(sender, e); }
		private void tsmiFileMarkSelected_Click(object sender, EventArgs e) { tsbFileListMarkSelected_Click(sender, e); }
		private void tsmiFileUnmarkSelected_Click(object sender, EventArgs e) { tsbFileListUnmarkSelected_Click(sender, e); }
		private void tsmiFileMarkChanged_Click(object sender, EventArgs e) { MarkChanged(); }
		private void tsmiFileCopyNames_Click(object sender, EventArgs e) { CopyNames(); }
		private void tsmiFileRefresh_Click(object sender, EventArgs e) { m_fsSession.PhysicalRefreshStart(); }
		private void tsmiFileOpen_Click(object sender, EventArgs e) { OpenSelectedFiles(); }
		private void tsmiFolderOpen_Click(object sender, EventArgs e) { OpenSelectedFolders(); }
		private void tsmiFileRename_Click(object sender, EventArgs e) { BeginManualRename(); }
		private void tsmiFileDelete_Click(object sender, EventArgs e) { DeleteSelected(); }

		private void cmsFiles_Opening(object sender, CancelEventArgs e)
		{
			bool bRows = !m_bFilesLoading && dgvFiles.Rows.Count > 0;
			int intSelected = SelectedFiles().Count;
			tsmiFileSelectAll.Enabled = bRows;
			tsmiFileSelectNone.Enabled = bRows;
			tsmiFileMarkAll.Enabled = bRows;
			tsmiFileUnmarkAll.Enabled = bRows;
			tsmiFileMarkChanged.Enabled = bRows;
			tsmiFileMarkSelected.Enabled = intSelected > 0;
			tsmiFileUnmarkSelected.Enabled = intSelected > 0;
			tsmiFileCopyNames.Enabled = intSelected > 0;
			tsmiFileOpen.Enabled = intSelected > 0;
			tsmiFolderOpen.Enabled = intSelected > 0;
			tsmiFileDelete.Enabled = intSelected > 0;
			// A name is typed for one file at a time.
			tsmiFileRename.Enabled = intSelected == 1;
		}

		private void dgvFiles_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex < 0 || m_bFilesLoading)
				return;
			FileListView flvFile = (FileListView)dgvFiles.Rows[e.RowIndex].DataBoundItem;
			// The grid edits only by code, so a click on the Mark cell ticks it here; while marks follow
			// the selection the click has already marked the row.
			if (e.ColumnIndex == dgvhMarkRename.Index && m_fsSession.FileMarkMode != FileMarkMode.Selected)
			{
				flvFile.Marked = !flvFile.Marked;
				dgvFiles.InvalidateCell(e.ColumnIndex, e.RowIndex);
			}
			else if (e.ColumnIndex == dgvhCurrentPath.Index)
				OpenWithShell(new[] { flvFile.CurrentFile.Physical.DirectoryName });
		}

		private void dgvFiles_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.RowIndex < 0 || e.Button != MouseButtons.Left || m_bFilesLoading || e.ColumnIndex == dgvhMarkRename.Index)
				return;
			OpenWithShell(new[] { ((FileListView)dgvFiles.Rows[e.RowIndex].DataBoundItem).CurrentFile.Physical.GetFullPath() });
		}

		private void dgvFiles_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
		{
			if (e.RowIndex < 0 || m_bFilesLoading)
				return;
			Exception exErr = ((FileListView)dgvFiles.Rows[e.RowIndex].DataBoundItem).LastError;
			if (exErr != null)
				e.ToolTipText = exErr.Message;
		}

		private void dgvFiles_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			// A committed name edit has renamed the file on disk and recomputed its new name.
			if (e.RowIndex < 0 || m_bFilesLoading || e.ColumnIndex != dgvcOldFileName.Index)
				return;
			if (m_fsSession.FileMarkMode == FileMarkMode.Changed)
				MarkFiles(new[] { (FileListView)dgvFiles.Rows[e.RowIndex].DataBoundItem }, IsNameChanged);
			if (tsmAutoSizeAfterRename.Checked)
				dgvFiles.AutoResizeColumns();
			FileList_Changed();
		}

		private void dgvFiles_ColumnDividerDoubleClick(object sender, DataGridViewColumnDividerDoubleClickEventArgs e)
		{
			if (e.ColumnIndex < 0)
				return;
			dgvFiles.AutoResizeColumn(e.ColumnIndex);
			e.Handled = true;
		}

		private void dgvFiles_SelectionChanged(object sender, EventArgs e)
		{
			if (m_fsSession.FileMarkMode == FileMarkMode.Selected)
				MarkSelection();
		}

		private void dgvFiles_MouseDown(object sender, MouseEventArgs e)
		{
			// A right click acts on the row under the mouse, unless that row is already part of the selection.
			if (e.Button != MouseButtons.Right || m_bFilesLoading)
				return;
			DataGridView.HitTestInfo htiHit = dgvFiles.HitTest(e.X, e.Y);
			if (htiHit.RowIndex < 0 || dgvFiles.Rows[htiHit.RowIndex].Selected)
				return;
			dgvFiles.ClearSelection();
			dgvFiles.CurrentCell = dgvFiles.Rows[htiHit.RowIndex].Cells[htiHit.ColumnIndex >= 0 ? htiHit.ColumnIndex : dgvcOldFileName.Index];
			dgvFiles.Rows[htiHit.RowIndex].Selected = true;
		}

		private void cmsRootPath_Opening(object sender, CancelEventArgs e)
		{
			tsmiPathCopy.Enabled = !string.IsNullOrEmpty(m_fsSession.PhysicalFiles.RootDirectory);
			tsmiPathPaste.Enabled = ClipboardFolder() != null;
		}

		private void tsmiPathCopy_Click(object sender, EventArgs e)
		{
			if (!string.IsNullOrEmpty(m_fsSession.PhysicalFiles.RootDirectory))
				Clipboard.SetText(m_fsSession.PhysicalFiles.RootDirectory);
		}

		private void tsmiPathPaste_Click(object sender, EventArgs e)
		{
			string strFolder = ClipboardFolder();
			if (strFolder != null)
				SetRootDirectory(strFolder);
		}
		#endregion

		#region Tools, help and about
		private bool m_bHelpMode;			// True from a Help press until the next click on the window

		private void tsbToolsCreateBatch_Click(object sender, EventArgs e)
		{
			string strName, strDestDirectory;
			using (SaveFileDialog sfdBatch = new SaveFileDialog())
			{
				sfdBatch.Title = "Create Batch Script";
				sfdBatch.Filter = "Batch Scripts (*.bat)|*.bat";
				sfdBatch.DefaultExt = "bat";
				sfdBatch.FileName = m_fsSession.RuleSet.Name;
				if (sfdBatch.ShowDialog(this) != DialogResult.OK)
					return;
				strName = Path.GetFileNameWithoutExtension(sfdBatch.FileName);
				strDestDirectory = Path.GetDirectoryName(sfdBatch.FileName);
			}
			DialogResult drSubDir = MessageBox.Show(this, "Put the script, its rule set and the command-line program in a new sub-folder '" + strName + "'?",
				tsbToolsCreateBatch.Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			if (drSubDir == DialogResult.Cancel)
				return;
			DialogResult drRollback = MessageBox.Show(this, "Should the script undo all its renames when one of them fails?",
				tsbToolsCreateBatch.Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			if (drRollback == DialogResult.Cancel)
				return;

			// The command-line program and its libraries are copied from this program's own folder.
			CommandLineExport cleExport = new CommandLineExport(m_fsSession);
			cleExport.Name = strName;
			cleExport.ExeDirectory = ExecutionContext.Current.ExeDirectory;
			cleExport.DestDirectory = strDestDirectory;
			cleExport.CreateSubDir = drSubDir == DialogResult.Yes;
			cleExport.Rollback = drRollback == DialogResult.Yes;
			string strTarget = cleExport.CreateSubDir ? Path.Combine(strDestDirectory, strName) : strDestDirectory;
			try
			{
				cleExport.ExportToCommandLine();
			}
			catch (Exception exErr)
			{
				MessageBox.Show(this, "The batch script '" + strName + "' could not be created." + Environment.NewLine + exErr.Message,
					Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			MessageBox.Show(this, "The batch script '" + Path.Combine(strTarget, strName + ".bat") + "' was created.",
				Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private void tsbToolsCreateShortcut_Click(object sender, EventArgs e)
		{
			RuleSet rsCurrent = m_fsSession.RuleSet;
			// A shortcut names its rule set by file, so rules never saved are saved first or left out.
			if (string.IsNullOrEmpty(rsCurrent.FileName) && rsCurrent.Rules.Count > 0)
			{
				switch (MessageBox.Show(this, "The rule set has not been saved, so the shortcut cannot name it. Save the rule set first?"
					+ Environment.NewLine + "(No saves the shortcut without a rule set.)", tsbToolsCreateShortcut.Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
				{
					case DialogResult.Yes:
						tsbRuleSetSaveSave_Click(sender, e);
						if (string.IsNullOrEmpty(rsCurrent.FileName))
							return;
						break;
					case DialogResult.Cancel:
						return;
				}
			}
			using (SaveFileDialog sfdShortcut = new SaveFileDialog())
			{
				sfdShortcut.Title = "Create Shortcut";
				sfdShortcut.Filter = "Batch Renamer Shortcuts (*.bfrlnk)|*.bfrlnk";
				sfdShortcut.DefaultExt = "bfrlnk";
				sfdShortcut.FileName = Path.GetFileName(m_fsSession.PhysicalFiles.RootDirectory.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
				if (sfdShortcut.ShowDialog(this) != DialogResult.OK)
					return;
				ShortCut scSave = new ShortCut(m_fsSession.PhysicalFiles.RootDirectory);
				scSave.DirectoryDepth = m_fsSession.PhysicalFiles.SubDirectoryDeapth;
				scSave.EntityFilter = m_fsSession.PhysicalFiles.EntityFilter;
				scSave.FileFilter.Filter = m_fsSession.FileFilter.Filter;
				scSave.RuleSet = rsCurrent.FileName;
				try
				{
					scSave.Save(sfdShortcut.FileName);
				}
				catch (Exception exErr)
				{
					MessageBox.Show(this, "The shortcut '" + sfdShortcut.FileName + "' could not be saved." + Environment.NewLine + exErr.Message,
						Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		private void tsbToolsOptions_Click(object sender, EventArgs e)
		{
			// The one session setting no other control reaches.
			using (Form frmOptions = new Form())
			{
				CheckBox cbResolve = new CheckBox();
				cbResolve.Text = "Resolve conflicts: files given the same new name get numbered versions (name_v1, name_v2)";
				cbResolve.AutoSize = true;
				cbResolve.Location = new Point(12, 12);
				cbResolve.Checked = m_fsSession.ResolveConflicts;
				Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(12, 44) };
				Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(96, 44) };
				frmOptions.Text = "Options";
				frmOptions.FormBorderStyle = FormBorderStyle.FixedDialog;
				frmOptions.MinimizeBox = false;
				frmOptions.MaximizeBox = false;
				frmOptions.ShowInTaskbar = false;
				frmOptions.StartPosition = FormStartPosition.CenterParent;
				frmOptions.AutoSize = true;
				frmOptions.AutoSizeMode = AutoSizeMode.GrowAndShrink;
				frmOptions.Padding = new Padding(0, 0, 12, 12);
				frmOptions.Controls.AddRange(new Control[] { cbResolve, btnOK, btnCancel });
				frmOptions.AcceptButton = btnOK;
				frmOptions.CancelButton = btnCancel;
				if (frmOptions.ShowDialog(this) == DialogResult.OK)
					m_fsSession.ResolveConflicts = cbResolve.Checked;
			}
		}

		private void tsbAboutAbout_Click(object sender, EventArgs e) { ExecutionContext.Current.ShowAbout(this); }
		private void tsbAboutLicenses_Click(object sender, EventArgs e) { ExecutionContext.Current.ShowLicenses(this); }
		private void tsbAboutCheckLicense_Click(object sender, EventArgs e) { ExecutionContext.Current.ShowLicenseCheck(this); }

		private void tsbAboutCheckForUpdates_Click(object sender, EventArgs e)
		{
			// The published version is read from the local file named by the UpdateVersionFile setting;
			// a name without a folder is looked for beside the program.
			string strVersionFile = ConfigurationManager.AppSettings["UpdateVersionFile"];
			if (string.IsNullOrEmpty(strVersionFile))
				strVersionFile = "version.txt";
			ExecutionContext.Current.ShowUpdateCheck(this, Path.Combine(ExecutionContext.Current.ExeDirectory, strVersionFile));
		}

		private void tsbHelp_Click(object sender, EventArgs e)
		{
			// Help mode: the window takes the mouse, and the next click anywhere on it opens the help.
			m_bHelpMode = true;
			Cursor = Cursors.Help;
			Capture = true;
		}

		private void Form_Main_MouseDown(object sender, MouseEventArgs e)
		{
			if (!m_bHelpMode)
				return;
			m_bHelpMode = false;
			Capture = false;
			Cursor = Cursors.Default;
			ExecutionContext.Current.ShowHelp(this);
		}
		#endregion
	}
}
