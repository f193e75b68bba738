using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using WelmeLio.Core.Architecture.Threading.Background;
using WelmeLio.Core.IO.FileTags;
using WelmeLio.Renamer.Engine;
using WelmeLio.Renamer.Engine.Job;
using WelmeLio.Renamer.Engine.Rules;
using WelmeLio.Renamer.WinGUI;
using Welmelio.Renamer.Engine.Events;
using Welmelio.Renamer.Engine.StartMethod;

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
			m_flvcFiles.Files = m_fsSession;
			m_flvcFiles.FileMarkedChanged += Files_FileMarkedChanged;
			m_fsSession.RuleSet = new RuleSet();

			dgvFiles.AutoGenerateColumns = false;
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
			BeginInvoke((MethodInvoker)FileList_Changed);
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

		#region Rule sets and the rule list (issue 6)
		private void Session_RuleSetAttatched(object sender, RuleSetChangedEventArgs e)
		{
			lblRuleSetTitle.Text = e.Item.Name;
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

		private void AddRule(Rule_Base rbNew)
		{
			m_fsSession.RuleSet.Rules.Add(rbNew);
		}

		private void FormMain_FormClosing(object sender, FormClosingEventArgs e) { }
		private void tsmiNewRuleSet_Click(object sender, EventArgs e) { }
		private void tsbRuleSetSaveSave_Click(object sender, EventArgs e) { }
		private void tsbRuleSetSaveSaveAs_Click(object sender, EventArgs e) { }
		private void tsbRuleSetSaveNow_Click(object sender, EventArgs e) { }
		private void tsmiManageRuleSets_Click(object sender, EventArgs e) { }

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
		private void tsmiRuleReplaceTextBulk_Click(object sender, EventArgs e) { AddRule(new Rule_TextReplaceBulk()); }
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

		private void lvRules_AfterLabelEdit(object sender, LabelEditEventArgs e) { }
		private void lvRules_ItemCheck(object sender, ItemCheckEventArgs e) { }
		private void lvRules_ItemChecked(object sender, ItemCheckedEventArgs e) { }
		private void lvRules_SelectedIndexChanged(object sender, EventArgs e) { }
		private void cmsRules_Opening(object sender, CancelEventArgs e) { }
		private void tsmiRuleSelectAll_Click(object sender, EventArgs e) { }
		private void tsmiRuleSelectNone_Click(object sender, EventArgs e) { }
		private void tsmiRuleEnableAll_Click(object sender, EventArgs e) { }
		private void tsmiRuleEnableNone_Click(object sender, EventArgs e) { }
		private void tsmiRuleDeleteAll_Click(object sender, EventArgs e) { }
		private void tsbRuleSetSelectAll_Click(object sender, EventArgs e) { }
		private void tsbRuleSetSelectNone_Click(object sender, EventArgs e) { }
		private void tsbRuleSetEnableAll_Click(object sender, EventArgs e) { }
		private void tsbRuleSetEnableNone_Click(object sender, EventArgs e) { }
		private void tsbRuleSetDeleteAll_Click(object sender, EventArgs e) { }
		private void tsbRuleDelete_Click(object sender, EventArgs e) { }
		private void tsbRuleMoveUp_Click(object sender, EventArgs e) { }
		private void tsbRuleMoveDown_Click(object sender, EventArgs e) { }
		#endregion

		#region Current rule and lookup list (issue 7)
		private void tsbToolsConsolidateReplace_Click(object sender, EventArgs e) { }
		#endregion

		#region Marking and file actions (issue 8)
		private void tsbFileMarkManual_Click(object sender, EventArgs e) { }
		private void tsbFileMarkChanged_Click(object sender, EventArgs e) { }
		private void tsbFileMarkSelected_Click(object sender, EventArgs e) { }
		private void tsbFileListCopyNames_Click(object sender, EventArgs e) { }
		private void tsbFileListSelectAll_Click(object sender, EventArgs e) { }
		private void tsbFileListSelectNone_Click(object sender, EventArgs e) { }
		private void tsbFileListMarkAll_Click(object sender, EventArgs e) { }
		private void tsbFileListUnmarkAll_Click(object sender, EventArgs e) { }
		private void tsbFileListMarkSelected_Click(object sender, EventArgs e) { }
		private void tsbFileListUnmarkSelected_Click(object sender, EventArgs e) { }
		private void tsbFileListMarkChanged_Click(object sender, EventArgs e) { }
		private void tsbFileActionRefresh_Click(object sender, EventArgs e) { }
		private void tsbFileActionOpenFile_Click(object sender, EventArgs e) { }
		private void tsbFileActionOpenFolder_Click(object sender, EventArgs e) { }
		private void tsbFileActionRename_Click(object sender, EventArgs e) { }
		private void tsbFileActionMove_Click(object sender, EventArgs e) { }
		private void tsbFileActionCopy_Click(object sender, EventArgs e) { }
		private void tsbFileActionDelete_Click(object sender, EventArgs e) { }
		private void tssbAutoSize_ButtonClick(object sender, EventArgs e) { }
		private void tsmAutoSize_Click(object sender, EventArgs e) { }
		private void tsmAutoSizeAfterRename_Click(object sender, EventArgs e) { }
		private void tsmAutoSizeAfterRefresh_Click(object sender, EventArgs e) { }
		private void tsmiFileSelectAll_Click(object sender, EventArgs e) { }
		private void tsmiFileSelectNone_Click(object sender, EventArgs e) { }
		private void tsmiFileMarkAll_Click(object sender, EventArgs e) { }
		private void tsmiFileUnmarkAll_Click(object sender, EventArgs e) { }
		private void tsmiFileMarkSelected_Click(object sender, EventArgs e) { }
		private void tsmiFileUnmarkSelected_Click(object sender, EventArgs e) { }
		private void tsmiFileMarkChanged_Click(object sender, EventArgs e) { }
		private void tsmiFileCopyNames_Click(object sender, EventArgs e) { }
		private void tsmiFileRefresh_Click(object sender, EventArgs e) { }
		private void tsmiFileOpen_Click(object sender, EventArgs e) { }
		private void tsmiFolderOpen_Click(object sender, EventArgs e) { }
		private void tsmiFileRename_Click(object sender, EventArgs e) { }
		private void tsmiFileDelete_Click(object sender, EventArgs e) { }
		private void cmsFiles_Opening(object sender, CancelEventArgs e) { }
		private void dgvFiles_CellClick(object sender, DataGridViewCellEventArgs e) { }
		private void dgvFiles_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e) { }
		private void dgvFiles_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e) { }
		private void dgvFiles_CellValueChanged(object sender, DataGridViewCellEventArgs e) { }
		private void dgvFiles_ColumnDividerDoubleClick(object sender, DataGridViewColumnDividerDoubleClickEventArgs e) { }
		private void dgvFiles_SelectionChanged(object sender, EventArgs e) { }
		private void dgvFiles_MouseDown(object sender, MouseEventArgs e) { }
		private void cmsRootPath_Opening(object sender, CancelEventArgs e) { }
		private void tsmiPathCopy_Click(object sender, EventArgs e) { }
		private void tsmiPathPaste_Click(object sender, EventArgs e) { }
		#endregion

		#region Tools, help and about (issue 9)
		private void tsbToolsCreateBatch_Click(object sender, EventArgs e) { }
		private void tsbToolsCreateShortcut_Click(object sender, EventArgs e) { }
		private void tsbToolsOptions_Click(object sender, EventArgs e) { }
		private void tsbAboutAbout_Click(object sender, EventArgs e) { ExecutionContext.Current.ShowAbout(this); }
		private void tsbAboutLicenses_Click(object sender, EventArgs e) { ExecutionContext.Current.ShowLicenses(this); }
		private void tsbAboutCheckLicense_Click(object sender, EventArgs e) { ExecutionContext.Current.ShowLicenseCheck(this); }
		private void tsbAboutCheckForUpdates_Click(object sender, EventArgs e) { }
		private void tsbHelp_Click(object sender, EventArgs e) { }
		private void Form_Main_MouseDown(object sender, MouseEventArgs e) { }
		#endregion
	}
}
