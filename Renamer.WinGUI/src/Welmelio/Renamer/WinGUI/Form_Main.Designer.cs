namespace Welmelio.Renamer.WinGUI
{

partial class Form_Main
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Main));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tsMain = new System.Windows.Forms.ToolStrip();
            this.tsbOpenRenameLocation = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbRuleSetOpen = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmiNewRuleSet = new System.Windows.Forms.ToolStripMenuItem();
            this.tssNewRuleSet = new System.Windows.Forms.ToolStripSeparator();
            this.tsbRuleSetSave = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsbRuleSetSaveSave = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbRuleSetSaveSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiManageRuleSets = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsddbRuleNew = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmiRuleAddSpace = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRuleTtextAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRuleAddNumbers = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRuleDateTimeAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRulePathNameAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiRuleAddMusicTag = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRuleAddImageTag = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiRuleRemoveSpace = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRuleTextRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRuleRemoveNumbers = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiRuleReplaceText = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRuleReplaceTextBulk = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRuleNumbersReplace = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRuleDateTimeReplace = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiRuleExtensionChange = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRuleChangeCase = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRuleSplitName = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRuleTextReverse = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbFileAutoMark = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsbFileMarkManual = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbFileMarkChanged = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbFileMarkSelected = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbFileList = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsbFileListCopyNames = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbFileListSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbFileListSelectNone = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbFileListMarkAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbFileListUnmarkAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbFileListMarkSelected = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbFileListUnmarkSelected = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbFileListMarkChanged = new System.Windows.Forms.ToolStripMenuItem();
            this.tsddbFileAction = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsbFileActionRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbFileActionOpenFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbFileActionOpenFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbFileActionRename = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator26 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbFileActionMove = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbFileActionCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbFileActionDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.tssbAutoSize = new System.Windows.Forms.ToolStripSplitButton();
            this.tsmAutoSize = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator28 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmAutoSizeAfterRename = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmAutoSizeAfterRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbAbout = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsbAboutCheckForUpdates = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbAboutCheckLicense = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbAboutLicenses = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator24 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbAboutAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbHelp = new System.Windows.Forms.ToolStripButton();
            this.tsbTools = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsbToolsConsolidateReplace = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator27 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbToolsCreateBatch = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbToolsCreateShortcut = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator25 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbToolsOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.ssMain = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslFileCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslNewNameCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslMarkCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslRenamedCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.tslblBackground = new System.Windows.Forms.ToolStripStatusLabel();
            this.tspbBackground = new System.Windows.Forms.ToolStripProgressBar();
            this.scMain = new System.Windows.Forms.SplitContainer();
            this.dgvFiles = new System.Windows.Forms.DataGridView();
            this.dgvhMarkRename = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dgvhNewStateImage = new System.Windows.Forms.DataGridViewImageColumn();
            this.dgvcOldFileIcon = new System.Windows.Forms.DataGridViewImageColumn();
            this.dgvcOldFileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvcNewFileIcon = new System.Windows.Forms.DataGridViewImageColumn();
            this.dgchNewFileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvhSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvhLastModified = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvhCurrentPath = new System.Windows.Forms.DataGridViewLinkColumn();
            this.dgvcDepth = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmsFiles = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiFileSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFileSelectNone = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiFileMarkAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFileUnmarkAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFileMarkSelected = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFileUnmarkSelected = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFileMarkChanged = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiFileCopyNames = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFileRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiFileOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFolderOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFileRename = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFileDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.scRules = new System.Windows.Forms.SplitContainer();
            this.lvRules = new System.Windows.Forms.ListView();
            this.lvchName = new System.Windows.Forms.ColumnHeader();
            this.lvchTypeName = new System.Windows.Forms.ColumnHeader();
            this.lvchAppliesTo = new System.Windows.Forms.ColumnHeader();
            this.lvchDescription = new System.Windows.Forms.ColumnHeader();
            this.cmsRules = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiRuleSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRuleSelectNone = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRuleEnableAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRuleEnableNone = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator23 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiRuleDeleteAll = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlRules = new System.Windows.Forms.Panel();
            this.tsRules = new WelmeLio.Core.Forms.Controls.ToolStripTransparent();
            this.tsbAddSpace = new System.Windows.Forms.ToolStripButton();
            this.tsbAddText = new System.Windows.Forms.ToolStripButton();
            this.tsbAddNumbers = new System.Windows.Forms.ToolStripButton();
            this.tsbAddDateTime = new System.Windows.Forms.ToolStripButton();
            this.tsbAddPathName = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbRemoveSpace = new System.Windows.Forms.ToolStripButton();
            this.tsbRemoveText = new System.Windows.Forms.ToolStripButton();
            this.tsbRemoveNumbers = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbAddTagMusic = new System.Windows.Forms.ToolStripButton();
            this.tsbAddTagImage = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbReplaceText = new System.Windows.Forms.ToolStripButton();
            this.tsbReplaceTextBulk = new System.Windows.Forms.ToolStripButton();
            this.tsbReplaceNumbers = new System.Windows.Forms.ToolStripButton();
            this.tsbReplaceDateTime = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbChangeExtension = new System.Windows.Forms.ToolStripButton();
            this.tsbChangeCase = new System.Windows.Forms.ToolStripButton();
            this.tsbSplitName = new System.Windows.Forms.ToolStripButton();
            this.tsbReverseText = new System.Windows.Forms.ToolStripButton();
            this.pnlHeader = new WelmeLio.Core.Forms.Controls.ShadedPanel();
            this.tsRulesEdit = new WelmeLio.Core.Forms.Controls.ToolStripTransparent();
            this.tsbRuleSet = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsbRuleSetSaveNow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbRuleSetSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbRuleSetSelectNone = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbRuleSetEnableAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbRuleSetEnableNone = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbRuleSetDeleteAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbRuleDelete = new System.Windows.Forms.ToolStripButton();
            this.tsbRuleMoveUp = new System.Windows.Forms.ToolStripButton();
            this.tsbRuleMoveDown = new System.Windows.Forms.ToolStripButton();
            this.lblRuleSetTitle = new System.Windows.Forms.Label();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.llblPath = new System.Windows.Forms.LinkLabel();
            this.cmsRootPath = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiPathCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPathPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.cbFileFilter = new System.Windows.Forms.ComboBox();
            this.cbAppyTo = new System.Windows.Forms.ComboBox();
            this.btnRefreshFiles = new System.Windows.Forms.Button();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.btnRename = new System.Windows.Forms.Button();
            this.timBackground = new System.Windows.Forms.Timer(this.components);
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlLocation = new WelmeLio.Core.Forms.Controls.ShadedPanel();
            this.tlpHeader = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblDirDepth = new System.Windows.Forms.Label();
            this.nudSubDirDeapth = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.cbIncludeSubDirs = new System.Windows.Forms.CheckBox();
            this.tsMain.SuspendLayout();
            this.ssMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scMain)).BeginInit();
            this.scMain.Panel1.SuspendLayout();
            this.scMain.Panel2.SuspendLayout();
            this.scMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFiles)).BeginInit();
            this.cmsFiles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scRules)).BeginInit();
            this.scRules.Panel1.SuspendLayout();
            this.scRules.SuspendLayout();
            this.cmsRules.SuspendLayout();
            this.pnlRules.SuspendLayout();
            this.tsRules.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.tsRulesEdit.SuspendLayout();
            this.cmsRootPath.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlLocation.SuspendLayout();
            this.tlpHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSubDirDeapth)).BeginInit();
            this.SuspendLayout();
            // 
            // tsMain
            // 
            this.tsMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbOpenRenameLocation,
            this.toolStripSeparator16,
            this.tsbRuleSetOpen,
            this.tsbRuleSetSave,
            this.toolStripSeparator1,
            this.tsddbRuleNew,
            this.tsbFileAutoMark,
            this.toolStripSeparator2,
            this.tsbFileList,
            this.tsddbFileAction,
            this.tssbAutoSize,
            this.toolStripSeparator6,
            this.tsbAbout,
            this.tsbHelp,
            this.tsbTools});
            this.tsMain.Location = new System.Drawing.Point(0, 0);
            this.tsMain.Name = "tsMain";
            this.tsMain.Padding = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.tsMain.Size = new System.Drawing.Size(846, 40);
            this.tsMain.TabIndex = 0;
            // 
            // tsbOpenRenameLocation
            // 
            this.tsbOpenRenameLocation.AutoToolTip = false;
            this.tsbOpenRenameLocation.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.NewFolderHS;
            this.tsbOpenRenameLocation.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOpenRenameLocation.Name = "tsbOpenRenameLocation";
            this.tsbOpenRenameLocation.Size = new System.Drawing.Size(89, 35);
            this.tsbOpenRenameLocation.Text = "Open Location";
            this.tsbOpenRenameLocation.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbOpenRenameLocation.ToolTipText = "Open a different location for renaming";
            this.tsbOpenRenameLocation.Click += new System.EventHandler(this.tsbOpenRenameLocation_Click);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            this.toolStripSeparator16.Size = new System.Drawing.Size(6, 38);
            // 
            // tsbRuleSetOpen
            // 
            this.tsbRuleSetOpen.AutoToolTip = false;
            this.tsbRuleSetOpen.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiNewRuleSet,
            this.tssNewRuleSet});
            this.tsbRuleSetOpen.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.openHS;
            this.tsbRuleSetOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRuleSetOpen.Name = "tsbRuleSetOpen";
            this.tsbRuleSetOpen.Size = new System.Drawing.Size(105, 35);
            this.tsbRuleSetOpen.Text = "Choose Rule Set";
            this.tsbRuleSetOpen.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbRuleSetOpen.ToolTipText = "Open a saved Rule Set\r\nCtrl+O";
            // 
            // tsmiNewRuleSet
            // 
            this.tsmiNewRuleSet.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.NewDocumentHS;
            this.tsmiNewRuleSet.Name = "tsmiNewRuleSet";
            this.tsmiNewRuleSet.Size = new System.Drawing.Size(143, 22);
            this.tsmiNewRuleSet.Text = "New Rule Set";
            this.tsmiNewRuleSet.Click += new System.EventHandler(this.tsmiNewRuleSet_Click);
            // 
            // tssNewRuleSet
            // 
            this.tssNewRuleSet.Name = "tssNewRuleSet";
            this.tssNewRuleSet.Size = new System.Drawing.Size(140, 6);
            // 
            // tsbRuleSetSave
            // 
            this.tsbRuleSetSave.AutoToolTip = false;
            this.tsbRuleSetSave.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbRuleSetSaveSave,
            this.tsbRuleSetSaveSaveAs,
            this.toolStripSeparator15,
            this.tsmiManageRuleSets});
            this.tsbRuleSetSave.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.saveHS;
            this.tsbRuleSetSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRuleSetSave.Name = "tsbRuleSetSave";
            this.tsbRuleSetSave.Size = new System.Drawing.Size(89, 35);
            this.tsbRuleSetSave.Text = "Save Rule Set";
            this.tsbRuleSetSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbRuleSetSave.ToolTipText = "Save the current Rule Set";
            // 
            // tsbRuleSetSaveSave
            // 
            this.tsbRuleSetSaveSave.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.saveHS;
            this.tsbRuleSetSaveSave.Name = "tsbRuleSetSaveSave";
            this.tsbRuleSetSaveSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.tsbRuleSetSaveSave.Size = new System.Drawing.Size(179, 22);
            this.tsbRuleSetSaveSave.Text = "Save...";
            this.tsbRuleSetSaveSave.Click += new System.EventHandler(this.tsbRuleSetSaveSave_Click);
            // 
            // tsbRuleSetSaveSaveAs
            // 
            this.tsbRuleSetSaveSaveAs.Name = "tsbRuleSetSaveSaveAs";
            this.tsbRuleSetSaveSaveAs.Size = new System.Drawing.Size(179, 22);
            this.tsbRuleSetSaveSaveAs.Text = "Save As...";
            this.tsbRuleSetSaveSaveAs.Click += new System.EventHandler(this.tsbRuleSetSaveSaveAs_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new System.Drawing.Size(176, 6);
            // 
            // tsmiManageRuleSets
            // 
            this.tsmiManageRuleSets.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.Book_StackOfReportsHS;
            this.tsmiManageRuleSets.Name = "tsmiManageRuleSets";
            this.tsmiManageRuleSets.Size = new System.Drawing.Size(179, 22);
            this.tsmiManageRuleSets.Text = "Manage Rule Sets ...";
            this.tsmiManageRuleSets.Click += new System.EventHandler(this.tsmiManageRuleSets_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 38);
            // 
            // tsddbRuleNew
            // 
            this.tsddbRuleNew.AutoToolTip = false;
            this.tsddbRuleNew.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiRuleAddSpace,
            this.tsmiRuleTtextAdd,
            this.tsmiRuleAddNumbers,
            this.tsmiRuleDateTimeAdd,
            this.tsmiRulePathNameAdd,
            this.toolStripSeparator3,
            this.tsmiRuleAddMusicTag,
            this.tsmiRuleAddImageTag,
            this.toolStripSeparator9,
            this.tsmiRuleRemoveSpace,
            this.tsmiRuleTextRemove,
            this.tsmiRuleRemoveNumbers,
            this.toolStripSeparator4,
            this.tsmiRuleReplaceText,
            this.tsmiRuleReplaceTextBulk,
            this.tsmiRuleNumbersReplace,
            this.tsmiRuleDateTimeReplace,
            this.toolStripSeparator12,
            this.tsmiRuleExtensionChange,
            this.tsmiRuleChangeCase,
            this.tsmiRuleSplitName,
            this.tsmiRuleTextReverse});
            this.tsddbRuleNew.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.NewReport;
            this.tsddbRuleNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsddbRuleNew.Name = "tsddbRuleNew";
            this.tsddbRuleNew.Size = new System.Drawing.Size(68, 35);
            this.tsddbRuleNew.Text = "Add Rule";
            this.tsddbRuleNew.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsddbRuleNew.ToolTipText = "Add a new rule to the current Rule Set\r\nCtrl+R";
            // 
            // tsmiRuleAddSpace
            // 
            this.tsmiRuleAddSpace.Name = "tsmiRuleAddSpace";
            this.tsmiRuleAddSpace.Size = new System.Drawing.Size(174, 22);
            this.tsmiRuleAddSpace.Text = "Add Space";
            this.tsmiRuleAddSpace.Click += new System.EventHandler(this.tsmiRuleAddSpace_Click);
            // 
            // tsmiRuleTtextAdd
            // 
            this.tsmiRuleTtextAdd.Name = "tsmiRuleTtextAdd";
            this.tsmiRuleTtextAdd.Size = new System.Drawing.Size(174, 22);
            this.tsmiRuleTtextAdd.Text = "Add Text";
            this.tsmiRuleTtextAdd.Click += new System.EventHandler(this.tsmiRuleTtextAdd_Click);
            // 
            // tsmiRuleAddNumbers
            // 
            this.tsmiRuleAddNumbers.Name = "tsmiRuleAddNumbers";
            this.tsmiRuleAddNumbers.Size = new System.Drawing.Size(174, 22);
            this.tsmiRuleAddNumbers.Text = "Add Numbers";
            this.tsmiRuleAddNumbers.Click += new System.EventHandler(this.tsmiRuleAddNumbers_Click);
            // 
            // tsmiRuleDateTimeAdd
            // 
            this.tsmiRuleDateTimeAdd.Name = "tsmiRuleDateTimeAdd";
            this.tsmiRuleDateTimeAdd.Size = new System.Drawing.Size(174, 22);
            this.tsmiRuleDateTimeAdd.Text = "Add Date/Time";
            this.tsmiRuleDateTimeAdd.Click += new System.EventHandler(this.tsmiRuleDateTimeAdd_Click);
            // 
            // tsmiRulePathNameAdd
            // 
            this.tsmiRulePathNameAdd.Name = "tsmiRulePathNameAdd";
            this.tsmiRulePathNameAdd.Size = new System.Drawing.Size(174, 22);
            this.tsmiRulePathNameAdd.Text = "Add Path Name";
            this.tsmiRulePathNameAdd.Click += new System.EventHandler(this.tsmiRulePathNameAdd_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(171, 6);
            // 
            // tsmiRuleAddMusicTag
            // 
            this.tsmiRuleAddMusicTag.Name = "tsmiRuleAddMusicTag";
            this.tsmiRuleAddMusicTag.Size = new System.Drawing.Size(174, 22);
            this.tsmiRuleAddMusicTag.Text = "Add Music Tag";
            this.tsmiRuleAddMusicTag.Click += new System.EventHandler(this.tsmiRuleAddMusicTag_Click);
            // 
            // tsmiRuleAddImageTag
            // 
            this.tsmiRuleAddImageTag.Name = "tsmiRuleAddImageTag";
            this.tsmiRuleAddImageTag.Size = new System.Drawing.Size(174, 22);
            this.tsmiRuleAddImageTag.Text = "Add Image Tag";
            this.tsmiRuleAddImageTag.Click += new System.EventHandler(this.tsmiRuleAddImageTag_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(171, 6);
            // 
            // tsmiRuleRemoveSpace
            // 
            this.tsmiRuleRemoveSpace.Name = "tsmiRuleRemoveSpace";
            this.tsmiRuleRemoveSpace.Size = new System.Drawing.Size(174, 22);
            this.tsmiRuleRemoveSpace.Text = "Remove Space";
            this.tsmiRuleRemoveSpace.Click += new System.EventHandler(this.tsmiRuleRemoveSpace_Click);
            // 
            // tsmiRuleTextRemove
            // 
            this.tsmiRuleTextRemove.Name = "tsmiRuleTextRemove";
            this.tsmiRuleTextRemove.Size = new System.Drawing.Size(174, 22);
            this.tsmiRuleTextRemove.Text = "Remove Text";
            this.tsmiRuleTextRemove.Click += new System.EventHandler(this.tsmiRuleTextRemove_Click);
            // 
            // tsmiRuleRemoveNumbers
            // 
            this.tsmiRuleRemoveNumbers.Name = "tsmiRuleRemoveNumbers";
            this.tsmiRuleRemoveNumbers.Size = new System.Drawing.Size(174, 22);
            this.tsmiRuleRemoveNumbers.Text = "Remove Numbers";
            this.tsmiRuleRemoveNumbers.Click += new System.EventHandler(this.tsmiRuleRemoveNumbers_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(171, 6);
            // 
            // tsmiRuleReplaceText
            // 
            this.tsmiRuleReplaceText.Name = "tsmiRuleReplaceText";
            this.tsmiRuleReplaceText.Size = new System.Drawing.Size(174, 22);
            this.tsmiRuleReplaceText.Text = "Replace Text";
            this.tsmiRuleReplaceText.Click += new System.EventHandler(this.tsmiRuleReplaceText_Click);
            // 
            // tsmiRuleReplaceTextBulk
            // 
            this.tsmiRuleReplaceTextBulk.Name = "tsmiRuleReplaceTextBulk";
            this.tsmiRuleReplaceTextBulk.Size = new System.Drawing.Size(174, 22);
            this.tsmiRuleReplaceTextBulk.Text = "Replace Text (Bulk)";
            this.tsmiRuleReplaceTextBulk.Click += new System.EventHandler(this.tsmiRuleReplaceTextBulk_Click);
            // 
            // tsmiRuleNumbersReplace
            // 
            this.tsmiRuleNumbersReplace.Name = "tsmiRuleNumbersReplace";
            this.tsmiRuleNumbersReplace.Size = new System.Drawing.Size(174, 22);
            this.tsmiRuleNumbersReplace.Text = "Replace Numbers";
            this.tsmiRuleNumbersReplace.Click += new System.EventHandler(this.tsmiRuleNumbersReplaceText_Click);
            // 
            // tsmiRuleDateTimeReplace
            // 
            this.tsmiRuleDateTimeReplace.Name = "tsmiRuleDateTimeReplace";
            this.tsmiRuleDateTimeReplace.Size = new System.Drawing.Size(174, 22);
            this.tsmiRuleDateTimeReplace.Text = "Replace Date/Time";
            this.tsmiRuleDateTimeReplace.Click += new System.EventHandler(this.tsbReplaceDateTime_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(171, 6);
            // 
            // tsmiRuleExtensionChange
            // 
            this.tsmiRuleExtensionChange.Name = "tsmiRuleExtensionChange";
            this.tsmiRuleExtensionChange.Size = new System.Drawing.Size(174, 22);
            this.tsmiRuleExtensionChange.Text = "Change Extension";
            this.tsmiRuleExtensionChange.Click += new System.EventHandler(this.tsmiRuleExtensionChange_Click);
            // 
            // tsmiRuleChangeCase
            // 
            this.tsmiRuleChangeCase.Name = "tsmiRuleChangeCase";
            this.tsmiRuleChangeCase.Size = new System.Drawing.Size(174, 22);
            this.tsmiRuleChangeCase.Text = "Change Case";
            this.tsmiRuleChangeCase.Click += new System.EventHandler(this.tsmiRuleChangeCase_Click);
            // 
            // tsmiRuleSplitName
            // 
            this.tsmiRuleSplitName.Name = "tsmiRuleSplitName";
            this.tsmiRuleSplitName.Size = new System.Drawing.Size(174, 22);
            this.tsmiRuleSplitName.Text = "Split Name";
            this.tsmiRuleSplitName.Click += new System.EventHandler(this.tsmiRuleSplitName_Click);
            // 
            // tsmiRuleTextReverse
            // 
            this.tsmiRuleTextReverse.Name = "tsmiRuleTextReverse";
            this.tsmiRuleTextReverse.Size = new System.Drawing.Size(174, 22);
            this.tsmiRuleTextReverse.Text = "Reverse Text";
            this.tsmiRuleTextReverse.Click += new System.EventHandler(this.tsmiRuleTextReverse_Click);
            // 
            // tsbFileAutoMark
            // 
            this.tsbFileAutoMark.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbFileMarkManual,
            this.tsbFileMarkChanged,
            this.tsbFileMarkSelected});
            this.tsbFileAutoMark.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.List_BulletsHS1;
            this.tsbFileAutoMark.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbFileAutoMark.Name = "tsbFileAutoMark";
            this.tsbFileAutoMark.Size = new System.Drawing.Size(81, 35);
            this.tsbFileAutoMark.Text = "Mark Mode";
            this.tsbFileAutoMark.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // tsbFileMarkManual
            // 
            this.tsbFileMarkManual.Name = "tsbFileMarkManual";
            this.tsbFileMarkManual.Size = new System.Drawing.Size(189, 22);
            this.tsbFileMarkManual.Text = "Manual";
            this.tsbFileMarkManual.Click += new System.EventHandler(this.tsbFileMarkManual_Click);
            // 
            // tsbFileMarkChanged
            // 
            this.tsbFileMarkChanged.Name = "tsbFileMarkChanged";
            this.tsbFileMarkChanged.Size = new System.Drawing.Size(189, 22);
            this.tsbFileMarkChanged.Text = "Automatic - Changed";
            this.tsbFileMarkChanged.Click += new System.EventHandler(this.tsbFileMarkChanged_Click);
            // 
            // tsbFileMarkSelected
            // 
            this.tsbFileMarkSelected.Name = "tsbFileMarkSelected";
            this.tsbFileMarkSelected.Size = new System.Drawing.Size(189, 22);
            this.tsbFileMarkSelected.Text = "Follow Selection";
            this.tsbFileMarkSelected.Click += new System.EventHandler(this.tsbFileMarkSelected_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 38);
            // 
            // tsbFileList
            // 
            this.tsbFileList.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbFileListCopyNames,
            this.toolStripSeparator18,
            this.tsbFileListSelectAll,
            this.tsbFileListSelectNone,
            this.toolStripSeparator20,
            this.tsbFileListMarkAll,
            this.tsbFileListUnmarkAll,
            this.tsbFileListMarkSelected,
            this.tsbFileListUnmarkSelected,
            this.tsbFileListMarkChanged});
            this.tsbFileList.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.EditTableHS;
            this.tsbFileList.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbFileList.Name = "tsbFileList";
            this.tsbFileList.Size = new System.Drawing.Size(59, 35);
            this.tsbFileList.Text = "File List";
            this.tsbFileList.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // tsbFileListCopyNames
            // 
            this.tsbFileListCopyNames.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.CopyHS;
            this.tsbFileListCopyNames.Name = "tsbFileListCopyNames";
            this.tsbFileListCopyNames.ShortcutKeyDisplayString = "";
            this.tsbFileListCopyNames.Size = new System.Drawing.Size(163, 22);
            this.tsbFileListCopyNames.Text = "Copy Names";
            this.tsbFileListCopyNames.Click += new System.EventHandler(this.tsbFileListCopyNames_Click);
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            this.toolStripSeparator18.Size = new System.Drawing.Size(160, 6);
            // 
            // tsbFileListSelectAll
            // 
            this.tsbFileListSelectAll.Name = "tsbFileListSelectAll";
            this.tsbFileListSelectAll.Size = new System.Drawing.Size(163, 22);
            this.tsbFileListSelectAll.Text = "Select All";
            this.tsbFileListSelectAll.ToolTipText = "Select all the files in the list";
            this.tsbFileListSelectAll.Click += new System.EventHandler(this.tsbFileListSelectAll_Click);
            // 
            // tsbFileListSelectNone
            // 
            this.tsbFileListSelectNone.Name = "tsbFileListSelectNone";
            this.tsbFileListSelectNone.Size = new System.Drawing.Size(163, 22);
            this.tsbFileListSelectNone.Text = "Select None";
            this.tsbFileListSelectNone.ToolTipText = "Select none of the files in the list";
            this.tsbFileListSelectNone.Click += new System.EventHandler(this.tsbFileListSelectNone_Click);
            // 
            // toolStripSeparator20
            // 
            this.toolStripSeparator20.Name = "toolStripSeparator20";
            this.toolStripSeparator20.Size = new System.Drawing.Size(160, 6);
            // 
            // tsbFileListMarkAll
            // 
            this.tsbFileListMarkAll.Name = "tsbFileListMarkAll";
            this.tsbFileListMarkAll.Size = new System.Drawing.Size(163, 22);
            this.tsbFileListMarkAll.Text = "Mark All";
            this.tsbFileListMarkAll.ToolTipText = "Mark all the files in the list";
            this.tsbFileListMarkAll.Click += new System.EventHandler(this.tsbFileListMarkAll_Click);
            // 
            // tsbFileListUnmarkAll
            // 
            this.tsbFileListUnmarkAll.Name = "tsbFileListUnmarkAll";
            this.tsbFileListUnmarkAll.Size = new System.Drawing.Size(163, 22);
            this.tsbFileListUnmarkAll.Text = "Unmark All";
            this.tsbFileListUnmarkAll.ToolTipText = "Remove the Mark from all the files in the list";
            this.tsbFileListUnmarkAll.Click += new System.EventHandler(this.tsbFileListUnmarkAll_Click);
            // 
            // tsbFileListMarkSelected
            // 
            this.tsbFileListMarkSelected.Name = "tsbFileListMarkSelected";
            this.tsbFileListMarkSelected.Size = new System.Drawing.Size(163, 22);
            this.tsbFileListMarkSelected.Text = "Mark Selected";
            this.tsbFileListMarkSelected.ToolTipText = "Mark all the selected files in the list";
            this.tsbFileListMarkSelected.Click += new System.EventHandler(this.tsbFileListMarkSelected_Click);
            // 
            // tsbFileListUnmarkSelected
            // 
            this.tsbFileListUnmarkSelected.Name = "tsbFileListUnmarkSelected";
            this.tsbFileListUnmarkSelected.Size = new System.Drawing.Size(163, 22);
            this.tsbFileListUnmarkSelected.Text = "Unmark Selected";
            this.tsbFileListUnmarkSelected.ToolTipText = "Remove the Mark from all the selected files in the list";
            this.tsbFileListUnmarkSelected.Click += new System.EventHandler(this.tsbFileListUnmarkSelected_Click);
            // 
            // tsbFileListMarkChanged
            // 
            this.tsbFileListMarkChanged.Name = "tsbFileListMarkChanged";
            this.tsbFileListMarkChanged.Size = new System.Drawing.Size(163, 22);
            this.tsbFileListMarkChanged.Text = "Mark Changed";
            this.tsbFileListMarkChanged.ToolTipText = "Mark the files with new names";
            this.tsbFileListMarkChanged.Click += new System.EventHandler(this.tsbFileListMarkChanged_Click);
            // 
            // tsddbFileAction
            // 
            this.tsddbFileAction.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbFileActionRefresh,
            this.toolStripSeparator14,
            this.tsbFileActionOpenFile,
            this.tsbFileActionOpenFolder,
            this.tsbFileActionRename,
            this.toolStripSeparator26,
            this.tsbFileActionMove,
            this.tsbFileActionCopy,
            this.tsbFileActionDelete});
            this.tsddbFileAction.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.OpenSelectedItemHS;
            this.tsddbFileAction.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsddbFileAction.Name = "tsddbFileAction";
            this.tsddbFileAction.Size = new System.Drawing.Size(76, 35);
            this.tsddbFileAction.Text = "File Action";
            this.tsddbFileAction.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsddbFileAction.ToolTipText = "Manual file actions";
            // 
            // tsbFileActionRefresh
            // 
            this.tsbFileActionRefresh.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.RefreshDocViewHS;
            this.tsbFileActionRefresh.Name = "tsbFileActionRefresh";
            this.tsbFileActionRefresh.ShortcutKeyDisplayString = "F5";
            this.tsbFileActionRefresh.Size = new System.Drawing.Size(180, 22);
            this.tsbFileActionRefresh.Text = "Refresh";
            this.tsbFileActionRefresh.Click += new System.EventHandler(this.tsbFileActionRefresh_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(177, 6);
            // 
            // tsbFileActionOpenFile
            // 
            this.tsbFileActionOpenFile.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.document_view;
            this.tsbFileActionOpenFile.Name = "tsbFileActionOpenFile";
            this.tsbFileActionOpenFile.Size = new System.Drawing.Size(180, 22);
            this.tsbFileActionOpenFile.Text = "Open File(s)";
            this.tsbFileActionOpenFile.ToolTipText = "Open the selected file(s)";
            this.tsbFileActionOpenFile.Click += new System.EventHandler(this.tsbFileActionOpenFile_Click);
            // 
            // tsbFileActionOpenFolder
            // 
            this.tsbFileActionOpenFolder.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.openHS;
            this.tsbFileActionOpenFolder.Name = "tsbFileActionOpenFolder";
            this.tsbFileActionOpenFolder.Size = new System.Drawing.Size(180, 22);
            this.tsbFileActionOpenFolder.Text = "Open Folder(s)";
            this.tsbFileActionOpenFolder.Click += new System.EventHandler(this.tsbFileActionOpenFolder_Click);
            // 
            // tsbFileActionRename
            // 
            this.tsbFileActionRename.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.RenameFolderHS;
            this.tsbFileActionRename.Name = "tsbFileActionRename";
            this.tsbFileActionRename.ShortcutKeyDisplayString = "F2";
            this.tsbFileActionRename.Size = new System.Drawing.Size(180, 22);
            this.tsbFileActionRename.Text = "Manual Rename";
            this.tsbFileActionRename.ToolTipText = "Manually rename the selected file";
            this.tsbFileActionRename.Click += new System.EventHandler(this.tsbFileActionRename_Click);
            // 
            // toolStripSeparator26
            // 
            this.toolStripSeparator26.Name = "toolStripSeparator26";
            this.toolStripSeparator26.Size = new System.Drawing.Size(177, 6);
            // 
            // tsbFileActionMove
            // 
            this.tsbFileActionMove.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.OpenFile;
            this.tsbFileActionMove.Name = "tsbFileActionMove";
            this.tsbFileActionMove.Size = new System.Drawing.Size(180, 22);
            this.tsbFileActionMove.Text = "Move File(s)";
            this.tsbFileActionMove.ToolTipText = "Move the selected file(s) to a different location";
            this.tsbFileActionMove.Click += new System.EventHandler(this.tsbFileActionMove_Click);
            // 
            // tsbFileActionCopy
            // 
            this.tsbFileActionCopy.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.CopyHS;
            this.tsbFileActionCopy.Name = "tsbFileActionCopy";
            this.tsbFileActionCopy.Size = new System.Drawing.Size(180, 22);
            this.tsbFileActionCopy.Text = "Copy Files(s)";
            this.tsbFileActionCopy.ToolTipText = "Copy the selected file(s) to a different location";
            this.tsbFileActionCopy.Click += new System.EventHandler(this.tsbFileActionCopy_Click);
            // 
            // tsbFileActionDelete
            // 
            this.tsbFileActionDelete.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.recycle_bin_empty;
            this.tsbFileActionDelete.Name = "tsbFileActionDelete";
            this.tsbFileActionDelete.Size = new System.Drawing.Size(180, 22);
            this.tsbFileActionDelete.Text = "Delete File(s)";
            this.tsbFileActionDelete.ToolTipText = "Move the selected file(s) to the recycle bin";
            this.tsbFileActionDelete.Click += new System.EventHandler(this.tsbFileActionDelete_Click);
            // 
            // tssbAutoSize
            // 
            this.tssbAutoSize.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmAutoSize,
            this.toolStripSeparator28,
            this.tsmAutoSizeAfterRename,
            this.tsmAutoSizeAfterRefresh});
            this.tssbAutoSize.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.PageWidthHS;
            this.tssbAutoSize.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tssbAutoSize.Name = "tssbAutoSize";
            this.tssbAutoSize.Size = new System.Drawing.Size(72, 35);
            this.tssbAutoSize.Text = "Auto Size";
            this.tssbAutoSize.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tssbAutoSize.ToolTipText = "Automatically size the columns to their content";
            this.tssbAutoSize.ButtonClick += new System.EventHandler(this.tssbAutoSize_ButtonClick);
            // 
            // tsmAutoSize
            // 
            this.tsmAutoSize.Name = "tsmAutoSize";
            this.tsmAutoSize.Size = new System.Drawing.Size(205, 22);
            this.tsmAutoSize.Text = "Size Columns to Content";
            this.tsmAutoSize.ToolTipText = "Automatically size the columns to their content";
            this.tsmAutoSize.Click += new System.EventHandler(this.tsmAutoSize_Click);
            // 
            // toolStripSeparator28
            // 
            this.toolStripSeparator28.Name = "toolStripSeparator28";
            this.toolStripSeparator28.Size = new System.Drawing.Size(202, 6);
            // 
            // tsmAutoSizeAfterRename
            // 
            this.tsmAutoSizeAfterRename.Name = "tsmAutoSizeAfterRename";
            this.tsmAutoSizeAfterRename.Size = new System.Drawing.Size(205, 22);
            this.tsmAutoSizeAfterRename.Text = "After Rename";
            this.tsmAutoSizeAfterRename.ToolTipText = "Resize after a name change";
            this.tsmAutoSizeAfterRename.Click += new System.EventHandler(this.tsmAutoSizeAfterRename_Click);
            // 
            // tsmAutoSizeAfterRefresh
            // 
            this.tsmAutoSizeAfterRefresh.Name = "tsmAutoSizeAfterRefresh";
            this.tsmAutoSizeAfterRefresh.Size = new System.Drawing.Size(205, 22);
            this.tsmAutoSizeAfterRefresh.Text = "After Refresh";
            this.tsmAutoSizeAfterRefresh.ToolTipText = "Resize after refresh";
            this.tsmAutoSizeAfterRefresh.Click += new System.EventHandler(this.tsmAutoSizeAfterRefresh_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 38);
            // 
            // tsbAbout
            // 
            this.tsbAbout.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbAbout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAbout.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAboutCheckForUpdates,
            this.tsbAboutCheckLicense,
            this.tsbAboutLicenses,
            this.toolStripSeparator24,
            this.tsbAboutAbout});
            this.tsbAbout.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.About;
            this.tsbAbout.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbAbout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAbout.Name = "tsbAbout";
            this.tsbAbout.Size = new System.Drawing.Size(37, 35);
            this.tsbAbout.Text = "About";
            // 
            // tsbAboutCheckForUpdates
            // 
            this.tsbAboutCheckForUpdates.Name = "tsbAboutCheckForUpdates";
            this.tsbAboutCheckForUpdates.Size = new System.Drawing.Size(183, 22);
            this.tsbAboutCheckForUpdates.Text = "Check for Updates ...";
            this.tsbAboutCheckForUpdates.Click += new System.EventHandler(this.tsbAboutCheckForUpdates_Click);
            // 
            // tsbAboutCheckLicense
            // 
            this.tsbAboutCheckLicense.Name = "tsbAboutCheckLicense";
            this.tsbAboutCheckLicense.Size = new System.Drawing.Size(183, 22);
            this.tsbAboutCheckLicense.Text = "Check Licenses...";
            this.tsbAboutCheckLicense.Click += new System.EventHandler(this.tsbAboutCheckLicense_Click);
            // 
            // tsbAboutLicenses
            // 
            this.tsbAboutLicenses.Name = "tsbAboutLicenses";
            this.tsbAboutLicenses.Size = new System.Drawing.Size(183, 22);
            this.tsbAboutLicenses.Text = "Manage Licenses ...";
            this.tsbAboutLicenses.Click += new System.EventHandler(this.tsbAboutLicenses_Click);
            // 
            // toolStripSeparator24
            // 
            this.toolStripSeparator24.Name = "toolStripSeparator24";
            this.toolStripSeparator24.Size = new System.Drawing.Size(180, 6);
            // 
            // tsbAboutAbout
            // 
            this.tsbAboutAbout.Name = "tsbAboutAbout";
            this.tsbAboutAbout.Size = new System.Drawing.Size(183, 22);
            this.tsbAboutAbout.Text = "About";
            this.tsbAboutAbout.Click += new System.EventHandler(this.tsbAboutAbout_Click);
            // 
            // tsbHelp
            // 
            this.tsbHelp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbHelp.Image = ((System.Drawing.Image)(resources.GetObject("tsbHelp.Image")));
            this.tsbHelp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbHelp.Name = "tsbHelp";
            this.tsbHelp.Size = new System.Drawing.Size(28, 35);
            this.tsbHelp.Text = "Batch Renamer Help";
            this.tsbHelp.ToolTipText = "Batch Renamer Help\r\nClick anywhere on the window for help";
            this.tsbHelp.Visible = false;
            this.tsbHelp.Click += new System.EventHandler(this.tsbHelp_Click);
            // 
            // tsbTools
            // 
            this.tsbTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbToolsConsolidateReplace,
            this.toolStripSeparator27,
            this.tsbToolsCreateBatch,
            this.tsbToolsCreateShortcut,
            this.toolStripSeparator25,
            this.tsbToolsOptions});
            this.tsbTools.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.SaveFormDesignHS;
            this.tsbTools.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbTools.Name = "tsbTools";
            this.tsbTools.Size = new System.Drawing.Size(48, 35);
            this.tsbTools.Text = "Tools";
            this.tsbTools.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // tsbToolsConsolidateReplace
            // 
            this.tsbToolsConsolidateReplace.Name = "tsbToolsConsolidateReplace";
            this.tsbToolsConsolidateReplace.Size = new System.Drawing.Size(236, 22);
            this.tsbToolsConsolidateReplace.Text = "Consolidate Text Replace Rules";
            this.tsbToolsConsolidateReplace.ToolTipText = "Consolidate the text replace rules into a bulk text replace rule";
            this.tsbToolsConsolidateReplace.Click += new System.EventHandler(this.tsbToolsConsolidateReplace_Click);
            // 
            // toolStripSeparator27
            // 
            this.toolStripSeparator27.Name = "toolStripSeparator27";
            this.toolStripSeparator27.Size = new System.Drawing.Size(233, 6);
            // 
            // tsbToolsCreateBatch
            // 
            this.tsbToolsCreateBatch.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.cmd;
            this.tsbToolsCreateBatch.Name = "tsbToolsCreateBatch";
            this.tsbToolsCreateBatch.Size = new System.Drawing.Size(236, 22);
            this.tsbToolsCreateBatch.Text = "Create Batch Script ...";
            this.tsbToolsCreateBatch.Click += new System.EventHandler(this.tsbToolsCreateBatch_Click);
            // 
            // tsbToolsCreateShortcut
            // 
            this.tsbToolsCreateShortcut.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.GotoShortcutsHS;
            this.tsbToolsCreateShortcut.Name = "tsbToolsCreateShortcut";
            this.tsbToolsCreateShortcut.Size = new System.Drawing.Size(236, 22);
            this.tsbToolsCreateShortcut.Text = "Create Shortcut ...";
            this.tsbToolsCreateShortcut.Click += new System.EventHandler(this.tsbToolsCreateShortcut_Click);
            // 
            // toolStripSeparator25
            // 
            this.toolStripSeparator25.Name = "toolStripSeparator25";
            this.toolStripSeparator25.Size = new System.Drawing.Size(233, 6);
            // 
            // tsbToolsOptions
            // 
            this.tsbToolsOptions.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.OptionsHS;
            this.tsbToolsOptions.Name = "tsbToolsOptions";
            this.tsbToolsOptions.Size = new System.Drawing.Size(236, 22);
            this.tsbToolsOptions.Text = "Options...";
            this.tsbToolsOptions.Click += new System.EventHandler(this.tsbToolsOptions_Click);
            // 
            // ssMain
            // 
            this.ssMain.AutoSize = false;
            this.ssMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.tsslFileCount,
            this.toolStripStatusLabel2,
            this.tsslNewNameCount,
            this.toolStripStatusLabel4,
            this.tsslMarkCount,
            this.toolStripStatusLabel3,
            this.tsslRenamedCount,
            this.tslblBackground,
            this.tspbBackground});
            this.ssMain.Location = new System.Drawing.Point(0, 675);
            this.ssMain.Name = "ssMain";
            this.ssMain.Size = new System.Drawing.Size(846, 28);
            this.ssMain.TabIndex = 1;
            this.ssMain.Text = "statusStrip";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(59, 23);
            this.toolStripStatusLabel1.Text = "File count";
            // 
            // tsslFileCount
            // 
            this.tsslFileCount.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tsslFileCount.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tsslFileCount.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsslFileCount.Name = "tsslFileCount";
            this.tsslFileCount.Size = new System.Drawing.Size(16, 23);
            this.tsslFileCount.Text = "-";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(98, 23);
            this.toolStripStatusLabel2.Text = "New name count";
            // 
            // tsslNewNameCount
            // 
            this.tsslNewNameCount.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tsslNewNameCount.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tsslNewNameCount.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsslNewNameCount.Name = "tsslNewNameCount";
            this.tsslNewNameCount.Size = new System.Drawing.Size(16, 23);
            this.tsslNewNameCount.Text = "-";
            // 
            // toolStripStatusLabel4
            // 
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            this.toolStripStatusLabel4.Size = new System.Drawing.Size(73, 23);
            this.toolStripStatusLabel4.Text = "Files Marked";
            // 
            // tsslMarkCount
            // 
            this.tsslMarkCount.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tsslMarkCount.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tsslMarkCount.Name = "tsslMarkCount";
            this.tsslMarkCount.Size = new System.Drawing.Size(16, 23);
            this.tsslMarkCount.Text = "-";
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(110, 23);
            this.toolStripStatusLabel3.Text = "Files to be renamed";
            // 
            // tsslRenamedCount
            // 
            this.tsslRenamedCount.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tsslRenamedCount.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tsslRenamedCount.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsslRenamedCount.Name = "tsslRenamedCount";
            this.tsslRenamedCount.Size = new System.Drawing.Size(16, 23);
            this.tsslRenamedCount.Text = "-";
            // 
            // tslblBackground
            // 
            this.tslblBackground.Name = "tslblBackground";
            this.tslblBackground.Size = new System.Drawing.Size(325, 23);
            this.tslblBackground.Spring = true;
            this.tslblBackground.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tspbBackground
            // 
            this.tspbBackground.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tspbBackground.Name = "tspbBackground";
            this.tspbBackground.Size = new System.Drawing.Size(100, 22);
            this.tspbBackground.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // scMain
            // 
            this.scMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.scMain.Location = new System.Drawing.Point(0, 113);
            this.scMain.Name = "scMain";
            this.scMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // scMain.Panel1
            // 
            this.scMain.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.scMain.Panel1.Controls.Add(this.dgvFiles);
            this.scMain.Panel1.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.scMain.Panel1MinSize = 0;
            // 
            // scMain.Panel2
            // 
            this.scMain.Panel2.Controls.Add(this.scRules);
            this.scMain.Panel2.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.scMain.Panel2MinSize = 0;
            this.scMain.Size = new System.Drawing.Size(846, 562);
            this.scMain.SplitterDistance = 21;
            this.scMain.SplitterWidth = 8;
            this.scMain.TabIndex = 2;
            // 
            // dgvFiles
            // 
            this.dgvFiles.AllowUserToAddRows = false;
            this.dgvFiles.AllowUserToDeleteRows = false;
            this.dgvFiles.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dgvFiles.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvFiles.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle15.BackColor = System.Drawing.Color.Lavender;
            dataGridViewCellStyle15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle15.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle15.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            dataGridViewCellStyle15.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle15.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvFiles.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle15;
            this.dgvFiles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFiles.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvhMarkRename,
            this.dgvhNewStateImage,
            this.dgvcOldFileIcon,
            this.dgvcOldFileName,
            this.dgvcNewFileIcon,
            this.dgchNewFileName,
            this.dgvhSize,
            this.dgvhLastModified,
            this.dgvhCurrentPath,
            this.dgvcDepth});
            this.dgvFiles.ContextMenuStrip = this.cmsFiles;
            this.dgvFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvFiles.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvFiles.GridColor = System.Drawing.SystemColors.Control;
            this.dgvFiles.Location = new System.Drawing.Point(3, 3);
            this.dgvFiles.Name = "dgvFiles";
            this.dgvFiles.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvFiles.RowHeadersVisible = false;
            this.dgvFiles.RowHeadersWidth = 20;
            this.dgvFiles.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvFiles.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvFiles.Size = new System.Drawing.Size(840, 18);
            this.dgvFiles.TabIndex = 1;
            this.dgvFiles.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFiles_CellClick);
            this.dgvFiles.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvFiles_CellFormatting);
            this.dgvFiles.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvFiles_CellMouseDoubleClick);
            this.dgvFiles.CellToolTipTextNeeded += new System.Windows.Forms.DataGridViewCellToolTipTextNeededEventHandler(this.dgvFiles_CellToolTipTextNeeded);
            this.dgvFiles.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFiles_CellValueChanged);
            this.dgvFiles.ColumnDividerDoubleClick += new System.Windows.Forms.DataGridViewColumnDividerDoubleClickEventHandler(this.dgvFiles_ColumnDividerDoubleClick);
            this.dgvFiles.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvFiles_DataError);
            this.dgvFiles.SelectionChanged += new System.EventHandler(this.dgvFiles_SelectionChanged);
            this.dgvFiles.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvFiles_MouseDown);
            // 
            // dgvhMarkRename
            // 
            this.dgvhMarkRename.DataPropertyName = "Marked";
            this.dgvhMarkRename.Frozen = true;
            this.dgvhMarkRename.HeaderText = "Mark";
            this.dgvhMarkRename.MinimumWidth = 32;
            this.dgvhMarkRename.Name = "dgvhMarkRename";
            this.dgvhMarkRename.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dgvhMarkRename.ToolTipText = "Check to rename the file in associated row";
            this.dgvhMarkRename.Width = 56;
            // 
            // dgvhNewStateImage
            // 
            this.dgvhNewStateImage.DataPropertyName = "NewNameStateImage";
            this.dgvhNewStateImage.FillWeight = 32F;
            this.dgvhNewStateImage.Frozen = true;
            this.dgvhNewStateImage.HeaderText = "State";
            this.dgvhNewStateImage.MinimumWidth = 32;
            this.dgvhNewStateImage.Name = "dgvhNewStateImage";
            this.dgvhNewStateImage.ReadOnly = true;
            this.dgvhNewStateImage.Width = 38;
            // 
            // dgvcOldFileIcon
            // 
            this.dgvcOldFileIcon.DataPropertyName = "CurrentIcon";
            this.dgvcOldFileIcon.HeaderText = "";
            this.dgvcOldFileIcon.MinimumWidth = 32;
            this.dgvcOldFileIcon.Name = "dgvcOldFileIcon";
            this.dgvcOldFileIcon.ReadOnly = true;
            this.dgvcOldFileIcon.Width = 32;
            // 
            // dgvcOldFileName
            // 
            this.dgvcOldFileName.DataPropertyName = "CurrentName";
            this.dgvcOldFileName.HeaderText = "Current Name";
            this.dgvcOldFileName.Name = "dgvcOldFileName";
            this.dgvcOldFileName.Width = 97;
            // 
            // dgvcNewFileIcon
            // 
            this.dgvcNewFileIcon.DataPropertyName = "NewIcon";
            this.dgvcNewFileIcon.HeaderText = "";
            this.dgvcNewFileIcon.MinimumWidth = 32;
            this.dgvcNewFileIcon.Name = "dgvcNewFileIcon";
            this.dgvcNewFileIcon.ReadOnly = true;
            this.dgvcNewFileIcon.Width = 32;
            // 
            // dgchNewFileName
            // 
            this.dgchNewFileName.DataPropertyName = "NewName";
            dataGridViewCellStyle16.BackColor = System.Drawing.Color.Lavender;
            this.dgchNewFileName.DefaultCellStyle = dataGridViewCellStyle16;
            this.dgchNewFileName.HeaderText = "New Name";
            this.dgchNewFileName.Name = "dgchNewFileName";
            this.dgchNewFileName.ReadOnly = true;
            this.dgchNewFileName.Width = 85;
            // 
            // dgvhSize
            // 
            this.dgvhSize.DataPropertyName = "Size";
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle17.Format = "N0";
            dataGridViewCellStyle17.NullValue = null;
            dataGridViewCellStyle17.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvhSize.DefaultCellStyle = dataGridViewCellStyle17;
            this.dgvhSize.HeaderText = "Size";
            this.dgvhSize.Name = "dgvhSize";
            this.dgvhSize.ReadOnly = true;
            this.dgvhSize.Width = 52;
            // 
            // dgvhLastModified
            // 
            this.dgvhLastModified.DataPropertyName = "LastModified";
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle18.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvhLastModified.DefaultCellStyle = dataGridViewCellStyle18;
            this.dgvhLastModified.HeaderText = "Last Modified";
            this.dgvhLastModified.Name = "dgvhLastModified";
            this.dgvhLastModified.ReadOnly = true;
            this.dgvhLastModified.Width = 95;
            // 
            // dgvhCurrentPath
            // 
            this.dgvhCurrentPath.ActiveLinkColor = System.Drawing.Color.Indigo;
            this.dgvhCurrentPath.DataPropertyName = "CurrentPath";
            this.dgvhCurrentPath.HeaderText = "Path";
            this.dgvhCurrentPath.LinkColor = System.Drawing.Color.Indigo;
            this.dgvhCurrentPath.Name = "dgvhCurrentPath";
            this.dgvhCurrentPath.ReadOnly = true;
            this.dgvhCurrentPath.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvhCurrentPath.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dgvhCurrentPath.VisitedLinkColor = System.Drawing.Color.Indigo;
            this.dgvhCurrentPath.Width = 54;
            // 
            // dgvcDepth
            // 
            this.dgvcDepth.DataPropertyName = "Depth";
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dgvcDepth.DefaultCellStyle = dataGridViewCellStyle19;
            this.dgvcDepth.HeaderText = "Depth";
            this.dgvcDepth.Name = "dgvcDepth";
            this.dgvcDepth.ReadOnly = true;
            this.dgvcDepth.Width = 61;
            // 
            // cmsFiles
            // 
            this.cmsFiles.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFileSelectAll,
            this.tsmiFileSelectNone,
            this.toolStripSeparator21,
            this.tsmiFileMarkAll,
            this.tsmiFileUnmarkAll,
            this.tsmiFileMarkSelected,
            this.tsmiFileUnmarkSelected,
            this.tsmiFileMarkChanged,
            this.toolStripSeparator5,
            this.tsmiFileCopyNames,
            this.tsmiFileRefresh,
            this.toolStripSeparator13,
            this.tsmiFileOpen,
            this.tsmiFolderOpen,
            this.tsmiFileRename,
            this.tsmiFileDelete});
            this.cmsFiles.Name = "cmsFiles";
            this.cmsFiles.Size = new System.Drawing.Size(164, 308);
            this.cmsFiles.Opening += new System.ComponentModel.CancelEventHandler(this.cmsFiles_Opening);
            // 
            // tsmiFileSelectAll
            // 
            this.tsmiFileSelectAll.Name = "tsmiFileSelectAll";
            this.tsmiFileSelectAll.Size = new System.Drawing.Size(163, 22);
            this.tsmiFileSelectAll.Text = "Select All";
            this.tsmiFileSelectAll.Click += new System.EventHandler(this.tsmiFileSelectAll_Click);
            // 
            // tsmiFileSelectNone
            // 
            this.tsmiFileSelectNone.Name = "tsmiFileSelectNone";
            this.tsmiFileSelectNone.Size = new System.Drawing.Size(163, 22);
            this.tsmiFileSelectNone.Text = "Select None";
            this.tsmiFileSelectNone.Click += new System.EventHandler(this.tsmiFileSelectNone_Click);
            // 
            // toolStripSeparator21
            // 
            this.toolStripSeparator21.Name = "toolStripSeparator21";
            this.toolStripSeparator21.Size = new System.Drawing.Size(160, 6);
            // 
            // tsmiFileMarkAll
            // 
            this.tsmiFileMarkAll.Name = "tsmiFileMarkAll";
            this.tsmiFileMarkAll.Size = new System.Drawing.Size(163, 22);
            this.tsmiFileMarkAll.Text = "Mark All";
            this.tsmiFileMarkAll.Click += new System.EventHandler(this.tsmiFileMarkAll_Click);
            // 
            // tsmiFileUnmarkAll
            // 
            this.tsmiFileUnmarkAll.Name = "tsmiFileUnmarkAll";
            this.tsmiFileUnmarkAll.Size = new System.Drawing.Size(163, 22);
            this.tsmiFileUnmarkAll.Text = "Unmark All";
            this.tsmiFileUnmarkAll.Click += new System.EventHandler(this.tsmiFileUnmarkAll_Click);
            // 
            // tsmiFileMarkSelected
            // 
            this.tsmiFileMarkSelected.Name = "tsmiFileMarkSelected";
            this.tsmiFileMarkSelected.Size = new System.Drawing.Size(163, 22);
            this.tsmiFileMarkSelected.Text = "Mark Selected";
            this.tsmiFileMarkSelected.Click += new System.EventHandler(this.tsmiFileMarkSelected_Click);
            // 
            // tsmiFileUnmarkSelected
            // 
            this.tsmiFileUnmarkSelected.Name = "tsmiFileUnmarkSelected";
            this.tsmiFileUnmarkSelected.Size = new System.Drawing.Size(163, 22);
            this.tsmiFileUnmarkSelected.Text = "Unmark Selected";
            this.tsmiFileUnmarkSelected.Click += new System.EventHandler(this.tsmiFileUnmarkSelected_Click);
            // 
            // tsmiFileMarkChanged
            // 
            this.tsmiFileMarkChanged.Name = "tsmiFileMarkChanged";
            this.tsmiFileMarkChanged.Size = new System.Drawing.Size(163, 22);
            this.tsmiFileMarkChanged.Text = "Mark Changed";
            this.tsmiFileMarkChanged.Click += new System.EventHandler(this.tsmiFileMarkChanged_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(160, 6);
            // 
            // tsmiFileCopyNames
            // 
            this.tsmiFileCopyNames.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.CopyHS;
            this.tsmiFileCopyNames.Name = "tsmiFileCopyNames";
            this.tsmiFileCopyNames.Size = new System.Drawing.Size(163, 22);
            this.tsmiFileCopyNames.Text = "Copy Names";
            this.tsmiFileCopyNames.Click += new System.EventHandler(this.tsmiFileCopyNames_Click);
            // 
            // tsmiFileRefresh
            // 
            this.tsmiFileRefresh.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.RefreshDocViewHS;
            this.tsmiFileRefresh.Name = "tsmiFileRefresh";
            this.tsmiFileRefresh.Size = new System.Drawing.Size(163, 22);
            this.tsmiFileRefresh.Text = "Refresh";
            this.tsmiFileRefresh.Click += new System.EventHandler(this.tsmiFileRefresh_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(160, 6);
            // 
            // tsmiFileOpen
            // 
            this.tsmiFileOpen.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.OpenFile;
            this.tsmiFileOpen.Name = "tsmiFileOpen";
            this.tsmiFileOpen.Size = new System.Drawing.Size(163, 22);
            this.tsmiFileOpen.Text = "Open File(s)";
            this.tsmiFileOpen.Click += new System.EventHandler(this.tsmiFileOpen_Click);
            // 
            // tsmiFolderOpen
            // 
            this.tsmiFolderOpen.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.openHS;
            this.tsmiFolderOpen.Name = "tsmiFolderOpen";
            this.tsmiFolderOpen.Size = new System.Drawing.Size(163, 22);
            this.tsmiFolderOpen.Text = "Open Folder(s)";
            this.tsmiFolderOpen.Click += new System.EventHandler(this.tsmiFolderOpen_Click);
            // 
            // tsmiFileRename
            // 
            this.tsmiFileRename.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.RenameFolderHS;
            this.tsmiFileRename.Name = "tsmiFileRename";
            this.tsmiFileRename.Size = new System.Drawing.Size(163, 22);
            this.tsmiFileRename.Text = "Manual Rename";
            this.tsmiFileRename.Click += new System.EventHandler(this.tsmiFileRename_Click);
            // 
            // tsmiFileDelete
            // 
            this.tsmiFileDelete.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.recycle_bin_empty;
            this.tsmiFileDelete.Name = "tsmiFileDelete";
            this.tsmiFileDelete.Size = new System.Drawing.Size(163, 22);
            this.tsmiFileDelete.Text = "Delete File(s)";
            this.tsmiFileDelete.Click += new System.EventHandler(this.tsmiFileDelete_Click);
            // 
            // scRules
            // 
            this.scRules.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scRules.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.scRules.Location = new System.Drawing.Point(3, 0);
            this.scRules.Margin = new System.Windows.Forms.Padding(0);
            this.scRules.Name = "scRules";
            // 
            // scRules.Panel1
            // 
            this.scRules.Panel1.Controls.Add(this.lvRules);
            this.scRules.Panel1.Controls.Add(this.pnlRules);
            this.scRules.Panel1.Controls.Add(this.pnlHeader);
            this.scRules.Panel1MinSize = 0;
            // 
            // scRules.Panel2
            // 
            this.scRules.Panel2.AutoScroll = true;
            this.scRules.Panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.toolTip.SetToolTip(this.scRules.Panel2, "The current Rule");
            this.scRules.Panel2MinSize = 0;
            this.scRules.Size = new System.Drawing.Size(840, 530);
            this.scRules.SplitterDistance = 352;
            this.scRules.SplitterWidth = 7;
            this.scRules.TabIndex = 0;
            // 
            // lvRules
            // 
            this.lvRules.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvRules.CheckBoxes = true;
            this.lvRules.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.lvchName,
            this.lvchTypeName,
            this.lvchAppliesTo,
            this.lvchDescription});
            this.lvRules.ContextMenuStrip = this.cmsRules;
            this.lvRules.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvRules.FullRowSelect = true;
            this.lvRules.GridLines = true;
            this.lvRules.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvRules.HideSelection = false;
            this.lvRules.LabelEdit = true;
            this.lvRules.Location = new System.Drawing.Point(144, 33);
            this.lvRules.Name = "lvRules";
            this.lvRules.ShowGroups = false;
            this.lvRules.Size = new System.Drawing.Size(208, 497);
            this.lvRules.TabIndex = 0;
            this.toolTip.SetToolTip(this.lvRules, "The current Rule Set");
            this.lvRules.UseCompatibleStateImageBehavior = false;
            this.lvRules.View = System.Windows.Forms.View.Details;
            this.lvRules.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.lvRules_AfterLabelEdit);
            this.lvRules.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvRules_ItemCheck);
            this.lvRules.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvRules_ItemChecked);
            this.lvRules.SelectedIndexChanged += new System.EventHandler(this.lvRules_SelectedIndexChanged);
            // 
            // lvchName
            // 
            this.lvchName.Text = "Name";
            this.lvchName.Width = 180;
            // 
            // lvchTypeName
            // 
            this.lvchTypeName.Text = "Type";
            this.lvchTypeName.Width = 100;
            // 
            // lvchAppliesTo
            // 
            this.lvchAppliesTo.Text = "Applies To";
            this.lvchAppliesTo.Width = 100;
            // 
            // lvchDescription
            // 
            this.lvchDescription.Text = "Description";
            this.lvchDescription.Width = 450;
            // 
            // cmsRules
            // 
            this.cmsRules.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiRuleSelectAll,
            this.tsmiRuleSelectNone,
            this.tsmiRuleEnableAll,
            this.tsmiRuleEnableNone,
            this.toolStripSeparator23,
            this.tsmiRuleDeleteAll});
            this.cmsRules.Name = "cmsRules";
            this.cmsRules.Size = new System.Drawing.Size(142, 120);
            this.cmsRules.Opening += new System.ComponentModel.CancelEventHandler(this.cmsRules_Opening);
            // 
            // tsmiRuleSelectAll
            // 
            this.tsmiRuleSelectAll.Name = "tsmiRuleSelectAll";
            this.tsmiRuleSelectAll.Size = new System.Drawing.Size(141, 22);
            this.tsmiRuleSelectAll.Text = "Select All";
            this.tsmiRuleSelectAll.Click += new System.EventHandler(this.tsmiRuleSelectAll_Click);
            // 
            // tsmiRuleSelectNone
            // 
            this.tsmiRuleSelectNone.Name = "tsmiRuleSelectNone";
            this.tsmiRuleSelectNone.Size = new System.Drawing.Size(141, 22);
            this.tsmiRuleSelectNone.Text = "Select None";
            this.tsmiRuleSelectNone.Click += new System.EventHandler(this.tsmiRuleSelectNone_Click);
            // 
            // tsmiRuleEnableAll
            // 
            this.tsmiRuleEnableAll.Name = "tsmiRuleEnableAll";
            this.tsmiRuleEnableAll.Size = new System.Drawing.Size(141, 22);
            this.tsmiRuleEnableAll.Text = "Enable All";
            this.tsmiRuleEnableAll.Click += new System.EventHandler(this.tsmiRuleEnableAll_Click);
            // 
            // tsmiRuleEnableNone
            // 
            this.tsmiRuleEnableNone.Name = "tsmiRuleEnableNone";
            this.tsmiRuleEnableNone.Size = new System.Drawing.Size(141, 22);
            this.tsmiRuleEnableNone.Text = "Enable None";
            this.tsmiRuleEnableNone.Click += new System.EventHandler(this.tsmiRuleEnableNone_Click);
            // 
            // toolStripSeparator23
            // 
            this.toolStripSeparator23.Name = "toolStripSeparator23";
            this.toolStripSeparator23.Size = new System.Drawing.Size(138, 6);
            // 
            // tsmiRuleDeleteAll
            // 
            this.tsmiRuleDeleteAll.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.DeleteHS;
            this.tsmiRuleDeleteAll.Name = "tsmiRuleDeleteAll";
            this.tsmiRuleDeleteAll.Size = new System.Drawing.Size(141, 22);
            this.tsmiRuleDeleteAll.Text = "Delete All";
            this.tsmiRuleDeleteAll.Click += new System.EventHandler(this.tsmiRuleDeleteAll_Click);
            // 
            // pnlRules
            // 
            this.pnlRules.AutoScroll = true;
            this.pnlRules.Controls.Add(this.tsRules);
            this.pnlRules.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlRules.Location = new System.Drawing.Point(0, 33);
            this.pnlRules.Name = "pnlRules";
            this.pnlRules.Size = new System.Drawing.Size(144, 497);
            this.pnlRules.TabIndex = 8;
            // 
            // tsRules
            // 
            this.tsRules.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tsRules.AutoSize = false;
            this.tsRules.BackColor = System.Drawing.SystemColors.Control;
            this.tsRules.CanOverflow = false;
            this.tsRules.Dock = System.Windows.Forms.DockStyle.None;
            this.tsRules.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsRules.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAddSpace,
            this.tsbAddText,
            this.tsbAddNumbers,
            this.tsbAddDateTime,
            this.tsbAddPathName,
            this.toolStripSeparator7,
            this.tsbRemoveSpace,
            this.tsbRemoveText,
            this.tsbRemoveNumbers,
            this.toolStripSeparator8,
            this.tsbAddTagMusic,
            this.tsbAddTagImage,
            this.toolStripSeparator10,
            this.tsbReplaceText,
            this.tsbReplaceTextBulk,
            this.tsbReplaceNumbers,
            this.tsbReplaceDateTime,
            this.toolStripSeparator11,
            this.tsbChangeExtension,
            this.tsbChangeCase,
            this.tsbSplitName,
            this.tsbReverseText});
            this.tsRules.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.tsRules.Location = new System.Drawing.Point(0, 2);
            this.tsRules.Name = "tsRules";
            this.tsRules.Padding = new System.Windows.Forms.Padding(0);
            this.tsRules.Size = new System.Drawing.Size(144, 438);
            this.tsRules.Stretch = true;
            this.tsRules.TabIndex = 7;
            this.tsRules.Text = "tsRules";
            // 
            // tsbAddSpace
            // 
            this.tsbAddSpace.AutoToolTip = false;
            this.tsbAddSpace.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.MoveNextHS;
            this.tsbAddSpace.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tsbAddSpace.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAddSpace.Name = "tsbAddSpace";
            this.tsbAddSpace.Size = new System.Drawing.Size(143, 20);
            this.tsbAddSpace.Text = "Add Space";
            this.tsbAddSpace.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsbAddSpace.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.tsbAddSpace.ToolTipText = "Add \'Add Space\' rule to the current rule set";
            this.tsbAddSpace.Click += new System.EventHandler(this.tsmiRuleAddSpace_Click);
            // 
            // tsbAddText
            // 
            this.tsbAddText.AutoToolTip = false;
            this.tsbAddText.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.MoveNextHS;
            this.tsbAddText.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tsbAddText.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAddText.Name = "tsbAddText";
            this.tsbAddText.Size = new System.Drawing.Size(143, 20);
            this.tsbAddText.Text = "Add Text";
            this.tsbAddText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsbAddText.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.tsbAddText.ToolTipText = "Add \'Add Text\' rule to the current rule set";
            this.tsbAddText.Click += new System.EventHandler(this.tsmiRuleTtextAdd_Click);
            // 
            // tsbAddNumbers
            // 
            this.tsbAddNumbers.AutoToolTip = false;
            this.tsbAddNumbers.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.MoveNextHS;
            this.tsbAddNumbers.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tsbAddNumbers.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAddNumbers.Name = "tsbAddNumbers";
            this.tsbAddNumbers.Size = new System.Drawing.Size(143, 20);
            this.tsbAddNumbers.Text = "Add Numbers";
            this.tsbAddNumbers.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsbAddNumbers.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.tsbAddNumbers.ToolTipText = "Add \'Add Numbers\' rule to the current rule set";
            this.tsbAddNumbers.Click += new System.EventHandler(this.tsmiRuleAddNumbers_Click);
            // 
            // tsbAddDateTime
            // 
            this.tsbAddDateTime.AutoToolTip = false;
            this.tsbAddDateTime.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.MoveNextHS;
            this.tsbAddDateTime.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tsbAddDateTime.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAddDateTime.Name = "tsbAddDateTime";
            this.tsbAddDateTime.Size = new System.Drawing.Size(143, 20);
            this.tsbAddDateTime.Text = "Add Date/Time";
            this.tsbAddDateTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsbAddDateTime.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.tsbAddDateTime.ToolTipText = "Add \'Add Date/Time\' rule to the current rule set";
            this.tsbAddDateTime.Click += new System.EventHandler(this.tsmiRuleDateTimeAdd_Click);
            // 
            // tsbAddPathName
            // 
            this.tsbAddPathName.AutoToolTip = false;
            this.tsbAddPathName.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.MoveNextHS;
            this.tsbAddPathName.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tsbAddPathName.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAddPathName.Name = "tsbAddPathName";
            this.tsbAddPathName.Size = new System.Drawing.Size(143, 20);
            this.tsbAddPathName.Text = "Add Path Name";
            this.tsbAddPathName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsbAddPathName.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.tsbAddPathName.ToolTipText = "Add \'Add Path Name\' rule to the current rule set";
            this.tsbAddPathName.Click += new System.EventHandler(this.tsmiRulePathNameAdd_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(143, 6);
            // 
            // tsbRemoveSpace
            // 
            this.tsbRemoveSpace.AutoToolTip = false;
            this.tsbRemoveSpace.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.MoveNextHS;
            this.tsbRemoveSpace.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tsbRemoveSpace.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRemoveSpace.Name = "tsbRemoveSpace";
            this.tsbRemoveSpace.Size = new System.Drawing.Size(143, 20);
            this.tsbRemoveSpace.Text = "Remove Space";
            this.tsbRemoveSpace.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsbRemoveSpace.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.tsbRemoveSpace.ToolTipText = "Add \'Remove Space\' rule to the current rule set";
            this.tsbRemoveSpace.Click += new System.EventHandler(this.tsmiRuleRemoveSpace_Click);
            // 
            // tsbRemoveText
            // 
            this.tsbRemoveText.AutoToolTip = false;
            this.tsbRemoveText.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.MoveNextHS;
            this.tsbRemoveText.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tsbRemoveText.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRemoveText.Name = "tsbRemoveText";
            this.tsbRemoveText.Size = new System.Drawing.Size(143, 20);
            this.tsbRemoveText.Text = "Remove Text";
            this.tsbRemoveText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsbRemoveText.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.tsbRemoveText.ToolTipText = "Add \'Remove Text\' rule to the current rule set";
            this.tsbRemoveText.Click += new System.EventHandler(this.tsmiRuleTextRemove_Click);
            // 
            // tsbRemoveNumbers
            // 
            this.tsbRemoveNumbers.AutoToolTip = false;
            this.tsbRemoveNumbers.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.MoveNextHS;
            this.tsbRemoveNumbers.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tsbRemoveNumbers.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRemoveNumbers.Name = "tsbRemoveNumbers";
            this.tsbRemoveNumbers.Size = new System.Drawing.Size(143, 20);
            this.tsbRemoveNumbers.Text = "Remove Numbers";
            this.tsbRemoveNumbers.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsbRemoveNumbers.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.tsbRemoveNumbers.ToolTipText = "Add \'Remove Numbers\' rule to the current rule set";
            this.tsbRemoveNumbers.Click += new System.EventHandler(this.tsmiRuleRemoveNumbers_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(143, 6);
            // 
            // tsbAddTagMusic
            // 
            this.tsbAddTagMusic.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.MoveNextHS;
            this.tsbAddTagMusic.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tsbAddTagMusic.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAddTagMusic.Name = "tsbAddTagMusic";
            this.tsbAddTagMusic.Size = new System.Drawing.Size(143, 20);
            this.tsbAddTagMusic.Text = "Add Music Tag";
            this.tsbAddTagMusic.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsbAddTagMusic.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.tsbAddTagMusic.ToolTipText = "Add \'Add Music Tag\' rule to the current rule set";
            this.tsbAddTagMusic.Click += new System.EventHandler(this.tsmiRuleAddMusicTag_Click);
            // 
            // tsbAddTagImage
            // 
            this.tsbAddTagImage.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.MoveNextHS;
            this.tsbAddTagImage.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tsbAddTagImage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAddTagImage.Name = "tsbAddTagImage";
            this.tsbAddTagImage.Size = new System.Drawing.Size(143, 20);
            this.tsbAddTagImage.Text = "Add Image Tag";
            this.tsbAddTagImage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsbAddTagImage.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.tsbAddTagImage.ToolTipText = "Add \'Add Image Tag\' rule to the current rule set";
            this.tsbAddTagImage.Click += new System.EventHandler(this.tsmiRuleAddImageTag_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(143, 6);
            // 
            // tsbReplaceText
            // 
            this.tsbReplaceText.AutoToolTip = false;
            this.tsbReplaceText.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.MoveNextHS;
            this.tsbReplaceText.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tsbReplaceText.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbReplaceText.Name = "tsbReplaceText";
            this.tsbReplaceText.Size = new System.Drawing.Size(143, 20);
            this.tsbReplaceText.Text = "Replace Text";
            this.tsbReplaceText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsbReplaceText.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.tsbReplaceText.ToolTipText = "Add \'Replace Text\' rule to the current rule set";
            this.tsbReplaceText.Click += new System.EventHandler(this.tsmiRuleReplaceText_Click);
            // 
            // tsbReplaceTextBulk
            // 
            this.tsbReplaceTextBulk.AutoToolTip = false;
            this.tsbReplaceTextBulk.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.MoveNextHS;
            this.tsbReplaceTextBulk.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tsbReplaceTextBulk.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbReplaceTextBulk.Name = "tsbReplaceTextBulk";
            this.tsbReplaceTextBulk.Size = new System.Drawing.Size(143, 20);
            this.tsbReplaceTextBulk.Text = "Replace Text (Bulk)";
            this.tsbReplaceTextBulk.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsbReplaceTextBulk.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.tsbReplaceTextBulk.ToolTipText = "Add \'Replace Text (Bulk)\' rule to the current rule set";
            this.tsbReplaceTextBulk.Click += new System.EventHandler(this.tsbReplaceTextBulk_Click);
            // 
            // tsbReplaceNumbers
            // 
            this.tsbReplaceNumbers.AutoToolTip = false;
            this.tsbReplaceNumbers.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.MoveNextHS;
            this.tsbReplaceNumbers.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tsbReplaceNumbers.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbReplaceNumbers.Name = "tsbReplaceNumbers";
            this.tsbReplaceNumbers.Size = new System.Drawing.Size(143, 20);
            this.tsbReplaceNumbers.Text = "Replace Numbers";
            this.tsbReplaceNumbers.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsbReplaceNumbers.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.tsbReplaceNumbers.ToolTipText = "Add \'Replace Numbers\' rule to the current rule set";
            this.tsbReplaceNumbers.Click += new System.EventHandler(this.tsbReplaceNumbers_Click);
            // 
            // tsbReplaceDateTime
            // 
            this.tsbReplaceDateTime.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.MoveNextHS;
            this.tsbReplaceDateTime.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tsbReplaceDateTime.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbReplaceDateTime.Name = "tsbReplaceDateTime";
            this.tsbReplaceDateTime.Size = new System.Drawing.Size(143, 20);
            this.tsbReplaceDateTime.Text = "Replace Date/Time";
            this.tsbReplaceDateTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsbReplaceDateTime.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.tsbReplaceDateTime.ToolTipText = "Add \'Replace Date/Time\' rule to the current rule set";
            this.tsbReplaceDateTime.Click += new System.EventHandler(this.tsbReplaceDateTime_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(143, 6);
            // 
            // tsbChangeExtension
            // 
            this.tsbChangeExtension.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.MoveNextHS;
            this.tsbChangeExtension.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tsbChangeExtension.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbChangeExtension.Name = "tsbChangeExtension";
            this.tsbChangeExtension.Size = new System.Drawing.Size(143, 20);
            this.tsbChangeExtension.Text = "Change Extension";
            this.tsbChangeExtension.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsbChangeExtension.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.tsbChangeExtension.ToolTipText = "Add \'Change Extension\' rule to the current rule set";
            this.tsbChangeExtension.Click += new System.EventHandler(this.tsbChangeExtension_Click);
            // 
            // tsbChangeCase
            // 
            this.tsbChangeCase.AutoToolTip = false;
            this.tsbChangeCase.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.MoveNextHS;
            this.tsbChangeCase.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tsbChangeCase.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbChangeCase.Name = "tsbChangeCase";
            this.tsbChangeCase.Size = new System.Drawing.Size(143, 20);
            this.tsbChangeCase.Text = "Change Case";
            this.tsbChangeCase.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsbChangeCase.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.tsbChangeCase.ToolTipText = "Add \'Change Case\' rule to the current rule set";
            this.tsbChangeCase.Click += new System.EventHandler(this.tsmiRuleChangeCase_Click);
            // 
            // tsbSplitName
            // 
            this.tsbSplitName.AutoToolTip = false;
            this.tsbSplitName.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.MoveNextHS;
            this.tsbSplitName.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tsbSplitName.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSplitName.Name = "tsbSplitName";
            this.tsbSplitName.Size = new System.Drawing.Size(143, 20);
            this.tsbSplitName.Text = "Split Name";
            this.tsbSplitName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsbSplitName.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.tsbSplitName.ToolTipText = "Add \'Split Name\' rule to the current rule set";
            this.tsbSplitName.Click += new System.EventHandler(this.tsmiRuleSplitName_Click);
            // 
            // tsbReverseText
            // 
            this.tsbReverseText.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.MoveNextHS;
            this.tsbReverseText.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tsbReverseText.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbReverseText.Name = "tsbReverseText";
            this.tsbReverseText.Size = new System.Drawing.Size(143, 20);
            this.tsbReverseText.Text = "Reverse Text";
            this.tsbReverseText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsbReverseText.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.tsbReverseText.ToolTipText = "Add \'Reverse\' rule to the current rule set";
            this.tsbReverseText.Click += new System.EventHandler(this.tsbReverseText_Click);
            // 
            // pnlHeader
            // 
            this.pnlHeader.Angle = 0.2F;
            this.pnlHeader.BackColor = System.Drawing.Color.Lavender;
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlHeader.Contrast = 0.1F;
            this.pnlHeader.Controls.Add(this.tsRulesEdit);
            this.pnlHeader.Controls.Add(this.lblRuleSetTitle);
            this.pnlHeader.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Margin = new System.Windows.Forms.Padding(2);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Padding = new System.Windows.Forms.Padding(2);
            this.pnlHeader.Size = new System.Drawing.Size(352, 33);
            this.pnlHeader.TabIndex = 5;
            // 
            // tsRulesEdit
            // 
            this.tsRulesEdit.BackColor = System.Drawing.Color.Transparent;
            this.tsRulesEdit.CanOverflow = false;
            this.tsRulesEdit.Dock = System.Windows.Forms.DockStyle.Right;
            this.tsRulesEdit.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsRulesEdit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbRuleSet,
            this.toolStripSeparator17,
            this.tsbRuleDelete,
            this.tsbRuleMoveUp,
            this.tsbRuleMoveDown});
            this.tsRulesEdit.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.tsRulesEdit.Location = new System.Drawing.Point(189, 2);
            this.tsRulesEdit.Name = "tsRulesEdit";
            this.tsRulesEdit.Padding = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.tsRulesEdit.ShowItemToolTips = false;
            this.tsRulesEdit.Size = new System.Drawing.Size(159, 27);
            this.tsRulesEdit.TabIndex = 9;
            this.tsRulesEdit.Text = "tsRules";
            // 
            // tsbRuleSet
            // 
            this.tsbRuleSet.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbRuleSet.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbRuleSetSaveNow,
            this.toolStripSeparator19,
            this.tsbRuleSetSelectAll,
            this.tsbRuleSetSelectNone,
            this.tsbRuleSetEnableAll,
            this.tsbRuleSetEnableNone,
            this.toolStripSeparator22,
            this.tsbRuleSetDeleteAll});
            this.tsbRuleSet.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.EditTableHS;
            this.tsbRuleSet.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRuleSet.Name = "tsbRuleSet";
            this.tsbRuleSet.Size = new System.Drawing.Size(78, 22);
            this.tsbRuleSet.Text = "Rule Set";
            // 
            // tsbRuleSetSaveNow
            // 
            this.tsbRuleSetSaveNow.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.saveHS;
            this.tsbRuleSetSaveNow.Name = "tsbRuleSetSaveNow";
            this.tsbRuleSetSaveNow.Size = new System.Drawing.Size(141, 22);
            this.tsbRuleSetSaveNow.Text = "Save";
            this.tsbRuleSetSaveNow.ToolTipText = "Save the current Ruleset";
            this.tsbRuleSetSaveNow.Click += new System.EventHandler(this.tsbRuleSetSaveNow_Click);
            // 
            // toolStripSeparator19
            // 
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            this.toolStripSeparator19.Size = new System.Drawing.Size(138, 6);
            // 
            // tsbRuleSetSelectAll
            // 
            this.tsbRuleSetSelectAll.Name = "tsbRuleSetSelectAll";
            this.tsbRuleSetSelectAll.Size = new System.Drawing.Size(141, 22);
            this.tsbRuleSetSelectAll.Text = "Select All";
            this.tsbRuleSetSelectAll.ToolTipText = "Select all the rules in the Ruleset";
            this.tsbRuleSetSelectAll.Click += new System.EventHandler(this.tsbRuleSetSelectAll_Click);
            // 
            // tsbRuleSetSelectNone
            // 
            this.tsbRuleSetSelectNone.Name = "tsbRuleSetSelectNone";
            this.tsbRuleSetSelectNone.Size = new System.Drawing.Size(141, 22);
            this.tsbRuleSetSelectNone.Text = "Select None";
            this.tsbRuleSetSelectNone.ToolTipText = "Unselect all the rules in the Ruleset";
            this.tsbRuleSetSelectNone.Click += new System.EventHandler(this.tsbRuleSetSelectNone_Click);
            // 
            // tsbRuleSetEnableAll
            // 
            this.tsbRuleSetEnableAll.Name = "tsbRuleSetEnableAll";
            this.tsbRuleSetEnableAll.Size = new System.Drawing.Size(141, 22);
            this.tsbRuleSetEnableAll.Text = "Enable All";
            this.tsbRuleSetEnableAll.ToolTipText = "Enable all the rules in the Ruleset";
            this.tsbRuleSetEnableAll.Click += new System.EventHandler(this.tsbRuleSetEnableAll_Click);
            // 
            // tsbRuleSetEnableNone
            // 
            this.tsbRuleSetEnableNone.Name = "tsbRuleSetEnableNone";
            this.tsbRuleSetEnableNone.Size = new System.Drawing.Size(141, 22);
            this.tsbRuleSetEnableNone.Text = "Enable None";
            this.tsbRuleSetEnableNone.ToolTipText = "Disable all the rules in the Ruleset";
            this.tsbRuleSetEnableNone.Click += new System.EventHandler(this.tsbRuleSetEnableNone_Click);
            // 
            // toolStripSeparator22
            // 
            this.toolStripSeparator22.Name = "toolStripSeparator22";
            this.toolStripSeparator22.Size = new System.Drawing.Size(138, 6);
            // 
            // tsbRuleSetDeleteAll
            // 
            this.tsbRuleSetDeleteAll.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.DeleteHS;
            this.tsbRuleSetDeleteAll.Name = "tsbRuleSetDeleteAll";
            this.tsbRuleSetDeleteAll.Size = new System.Drawing.Size(141, 22);
            this.tsbRuleSetDeleteAll.Text = "Delete All";
            this.tsbRuleSetDeleteAll.ToolTipText = "Delete all the rules in the Ruleset";
            this.tsbRuleSetDeleteAll.Click += new System.EventHandler(this.tsbRuleSetDeleteAll_Click);
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            this.toolStripSeparator17.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbRuleDelete
            // 
            this.tsbRuleDelete.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbRuleDelete.AutoToolTip = false;
            this.tsbRuleDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRuleDelete.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.DeleteHS;
            this.tsbRuleDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRuleDelete.Name = "tsbRuleDelete";
            this.tsbRuleDelete.Size = new System.Drawing.Size(23, 22);
            this.tsbRuleDelete.Text = "Delete Rule(s)";
            this.tsbRuleDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbRuleDelete.ToolTipText = "Delete the selected Rule(s)";
            this.tsbRuleDelete.Click += new System.EventHandler(this.tsbRuleDelete_Click);
            // 
            // tsbRuleMoveUp
            // 
            this.tsbRuleMoveUp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbRuleMoveUp.AutoToolTip = false;
            this.tsbRuleMoveUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRuleMoveUp.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.MoveUpHS;
            this.tsbRuleMoveUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRuleMoveUp.Name = "tsbRuleMoveUp";
            this.tsbRuleMoveUp.Size = new System.Drawing.Size(23, 22);
            this.tsbRuleMoveUp.Text = "Move Rule(s) Up";
            this.tsbRuleMoveUp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbRuleMoveUp.ToolTipText = "Move the selected Rule(s) up";
            this.tsbRuleMoveUp.Click += new System.EventHandler(this.tsbRuleMoveUp_Click);
            // 
            // tsbRuleMoveDown
            // 
            this.tsbRuleMoveDown.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbRuleMoveDown.AutoToolTip = false;
            this.tsbRuleMoveDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRuleMoveDown.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.MoveDownHS;
            this.tsbRuleMoveDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRuleMoveDown.Name = "tsbRuleMoveDown";
            this.tsbRuleMoveDown.Size = new System.Drawing.Size(23, 22);
            this.tsbRuleMoveDown.Text = "Move Rule(s) Down";
            this.tsbRuleMoveDown.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbRuleMoveDown.ToolTipText = "Move the selected Rule(s) down";
            this.tsbRuleMoveDown.Click += new System.EventHandler(this.tsbRuleMoveDown_Click);
            // 
            // lblRuleSetTitle
            // 
            this.lblRuleSetTitle.AutoEllipsis = true;
            this.lblRuleSetTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblRuleSetTitle.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblRuleSetTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRuleSetTitle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblRuleSetTitle.Location = new System.Drawing.Point(2, 2);
            this.lblRuleSetTitle.Margin = new System.Windows.Forms.Padding(0);
            this.lblRuleSetTitle.Name = "lblRuleSetTitle";
            this.lblRuleSetTitle.Size = new System.Drawing.Size(416, 27);
            this.lblRuleSetTitle.TabIndex = 3;
            this.lblRuleSetTitle.Text = "Rename Rule Set";
            this.lblRuleSetTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // llblPath
            // 
            this.llblPath.ActiveLinkColor = System.Drawing.Color.Indigo;
            this.llblPath.AutoEllipsis = true;
            this.llblPath.BackColor = System.Drawing.Color.Transparent;
            this.llblPath.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tlpHeader.SetColumnSpan(this.llblPath, 6);
            this.llblPath.ContextMenuStrip = this.cmsRootPath;
            this.llblPath.DisabledLinkColor = System.Drawing.Color.Indigo;
            this.llblPath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.llblPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.llblPath.ForeColor = System.Drawing.Color.Indigo;
            this.llblPath.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.llblPath.LinkColor = System.Drawing.Color.Indigo;
            this.llblPath.Location = new System.Drawing.Point(96, 2);
            this.llblPath.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.llblPath.Name = "llblPath";
            this.llblPath.Size = new System.Drawing.Size(601, 24);
            this.llblPath.TabIndex = 0;
            this.llblPath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.llblPath, "The current root directory");
            this.llblPath.VisitedLinkColor = System.Drawing.Color.Indigo;
            this.llblPath.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llblPath_LinkClicked);
            this.llblPath.TextChanged += new System.EventHandler(this.llblPath_TextChanged);
            // 
            // cmsRootPath
            // 
            this.cmsRootPath.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiPathCopy,
            this.tsmiPathPaste});
            this.cmsRootPath.Name = "cmsRootPath";
            this.cmsRootPath.Size = new System.Drawing.Size(103, 48);
            this.cmsRootPath.Opening += new System.ComponentModel.CancelEventHandler(this.cmsRootPath_Opening);
            // 
            // tsmiPathCopy
            // 
            this.tsmiPathCopy.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.CopyHS;
            this.tsmiPathCopy.Name = "tsmiPathCopy";
            this.tsmiPathCopy.Size = new System.Drawing.Size(102, 22);
            this.tsmiPathCopy.Text = "Copy";
            this.tsmiPathCopy.Click += new System.EventHandler(this.tsmiPathCopy_Click);
            // 
            // tsmiPathPaste
            // 
            this.tsmiPathPaste.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.PasteHS;
            this.tsmiPathPaste.Name = "tsmiPathPaste";
            this.tsmiPathPaste.Size = new System.Drawing.Size(102, 22);
            this.tsmiPathPaste.Text = "Paste";
            this.tsmiPathPaste.Click += new System.EventHandler(this.tsmiPathPaste_Click);
            // 
            // cbFileFilter
            // 
            this.tlpHeader.SetColumnSpan(this.cbFileFilter, 2);
            this.cbFileFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbFileFilter.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cbFileFilter.Location = new System.Drawing.Point(215, 31);
            this.cbFileFilter.Name = "cbFileFilter";
            this.cbFileFilter.Size = new System.Drawing.Size(299, 21);
            this.cbFileFilter.Sorted = true;
            this.cbFileFilter.TabIndex = 4;
            this.toolTip.SetToolTip(this.cbFileFilter, "Filter to apply to file list\r\nUse * and . for wildcards, and | to seperate multip" +
        "le filterss");
            this.cbFileFilter.SelectionChangeCommitted += new System.EventHandler(this.cbFileFilter_SelectionChangeCommitted);
            this.cbFileFilter.TextChanged += new System.EventHandler(this.cbFileFilter_TextChanged);
            this.cbFileFilter.Leave += new System.EventHandler(this.cbFileFilter_Leave);
            // 
            // cbAppyTo
            // 
            this.cbAppyTo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbAppyTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAppyTo.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cbAppyTo.FormattingEnabled = true;
            this.cbAppyTo.Items.AddRange(new object[] {
            "Files",
            "Directories"});
            this.cbAppyTo.Location = new System.Drawing.Point(96, 31);
            this.cbAppyTo.Name = "cbAppyTo";
            this.cbAppyTo.Size = new System.Drawing.Size(100, 21);
            this.cbAppyTo.TabIndex = 11;
            this.toolTip.SetToolTip(this.cbAppyTo, "Choose to rename files or directories");
            this.cbAppyTo.SelectedIndexChanged += new System.EventHandler(this.cbAppyTo_SelectedIndexChanged);
            // 
            // btnRefreshFiles
            // 
            this.btnRefreshFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefreshFiles.BackColor = System.Drawing.Color.Transparent;
            this.btnRefreshFiles.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.RefreshDocViewHS;
            this.btnRefreshFiles.Location = new System.Drawing.Point(733, 2);
            this.btnRefreshFiles.Margin = new System.Windows.Forms.Padding(2);
            this.btnRefreshFiles.Name = "btnRefreshFiles";
            this.btnRefreshFiles.Size = new System.Drawing.Size(27, 24);
            this.btnRefreshFiles.TabIndex = 8;
            this.toolTip.SetToolTip(this.btnRefreshFiles, "Refresh the current file list\r\nF5");
            this.btnRefreshFiles.UseVisualStyleBackColor = false;
            this.btnRefreshFiles.Click += new System.EventHandler(this.btnRefreshFiles_Click);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowse.BackColor = System.Drawing.Color.Transparent;
            this.btnBrowse.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.NewFolderHS;
            this.btnBrowse.Location = new System.Drawing.Point(702, 2);
            this.btnBrowse.Margin = new System.Windows.Forms.Padding(2);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(27, 24);
            this.btnBrowse.TabIndex = 13;
            this.toolTip.SetToolTip(this.btnBrowse, "Open a different location for renaming");
            this.btnBrowse.UseVisualStyleBackColor = false;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnRename
            // 
            this.btnRename.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRename.BackColor = System.Drawing.Color.Transparent;
            this.btnRename.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.SychronizeListHS;
            this.btnRename.Location = new System.Drawing.Point(778, 2);
            this.btnRename.Name = "btnRename";
            this.btnRename.Size = new System.Drawing.Size(65, 66);
            this.btnRename.TabIndex = 9;
            this.btnRename.Text = "Rename";
            this.btnRename.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnRename.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolTip.SetToolTip(this.btnRename, "Rename the selected files\r\nCtrl+E");
            this.btnRename.UseVisualStyleBackColor = false;
            this.btnRename.Click += new System.EventHandler(this.btnRename_Click);
            // 
            // timBackground
            // 
            this.timBackground.Tick += new System.EventHandler(this.timBackground_Tick);
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.pnlLocation);
            this.pnlTop.Controls.Add(this.btnRename);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 40);
            this.pnlTop.Margin = new System.Windows.Forms.Padding(2);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Padding = new System.Windows.Forms.Padding(2);
            this.pnlTop.Size = new System.Drawing.Size(846, 73);
            this.pnlTop.TabIndex = 10;
            // 
            // pnlLocation
            // 
            this.pnlLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlLocation.Angle = 0.2F;
            this.pnlLocation.BackColor = System.Drawing.Color.Lavender;
            this.pnlLocation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlLocation.Contrast = 0.1F;
            this.pnlLocation.Controls.Add(this.tlpHeader);
            this.pnlLocation.Direction = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.pnlLocation.Location = new System.Drawing.Point(2, 2);
            this.pnlLocation.Margin = new System.Windows.Forms.Padding(2);
            this.pnlLocation.Name = "pnlLocation";
            this.pnlLocation.Padding = new System.Windows.Forms.Padding(4);
            this.pnlLocation.Size = new System.Drawing.Size(772, 66);
            this.pnlLocation.TabIndex = 3;
            // 
            // tlpHeader
            // 
            this.tlpHeader.BackColor = System.Drawing.Color.Transparent;
            this.tlpHeader.ColumnCount = 9;
            this.tlpHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpHeader.Controls.Add(this.label1, 0, 0);
            this.tlpHeader.Controls.Add(this.btnRefreshFiles, 8, 0);
            this.tlpHeader.Controls.Add(this.btnBrowse, 7, 0);
            this.tlpHeader.Controls.Add(this.label3, 0, 1);
            this.tlpHeader.Controls.Add(this.lblDirDepth, 6, 1);
            this.tlpHeader.Controls.Add(this.llblPath, 1, 0);
            this.tlpHeader.Controls.Add(this.nudSubDirDeapth, 7, 1);
            this.tlpHeader.Controls.Add(this.cbAppyTo, 1, 1);
            this.tlpHeader.Controls.Add(this.label2, 2, 1);
            this.tlpHeader.Controls.Add(this.cbFileFilter, 3, 1);
            this.tlpHeader.Controls.Add(this.cbIncludeSubDirs, 5, 1);
            this.tlpHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpHeader.Location = new System.Drawing.Point(4, 4);
            this.tlpHeader.Margin = new System.Windows.Forms.Padding(2);
            this.tlpHeader.Name = "tlpHeader";
            this.tlpHeader.RowCount = 2;
            this.tlpHeader.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpHeader.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.tlpHeader.Size = new System.Drawing.Size(762, 56);
            this.tlpHeader.TabIndex = 14;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(87, 28);
            this.label1.TabIndex = 2;
            this.label1.Text = "Current directory:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Location = new System.Drawing.Point(3, 28);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(87, 28);
            this.label3.TabIndex = 10;
            this.label3.Text = "Apply to:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDirDepth
            // 
            this.lblDirDepth.AutoSize = true;
            this.lblDirDepth.BackColor = System.Drawing.Color.Transparent;
            this.lblDirDepth.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDirDepth.Location = new System.Drawing.Point(658, 28);
            this.lblDirDepth.Name = "lblDirDepth";
            this.lblDirDepth.Size = new System.Drawing.Size(39, 28);
            this.lblDirDepth.TabIndex = 12;
            this.lblDirDepth.Text = "Depth:";
            this.lblDirDepth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nudSubDirDeapth
            // 
            this.nudSubDirDeapth.AutoSize = true;
            this.nudSubDirDeapth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tlpHeader.SetColumnSpan(this.nudSubDirDeapth, 2);
            this.nudSubDirDeapth.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nudSubDirDeapth.Location = new System.Drawing.Point(703, 31);
            this.nudSubDirDeapth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudSubDirDeapth.Name = "nudSubDirDeapth";
            this.nudSubDirDeapth.Size = new System.Drawing.Size(56, 20);
            this.nudSubDirDeapth.TabIndex = 7;
            this.nudSubDirDeapth.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudSubDirDeapth.ValueChanged += new System.EventHandler(this.nudSubDirDeapth_ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(177, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 28);
            this.label2.TabIndex = 3;
            this.label2.Text = "Filter:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbIncludeSubDirs
            // 
            this.cbIncludeSubDirs.AutoSize = true;
            this.cbIncludeSubDirs.BackColor = System.Drawing.Color.Transparent;
            this.cbIncludeSubDirs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbIncludeSubDirs.Location = new System.Drawing.Point(520, 31);
            this.cbIncludeSubDirs.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.cbIncludeSubDirs.Name = "cbIncludeSubDirs";
            this.cbIncludeSubDirs.Size = new System.Drawing.Size(132, 25);
            this.cbIncludeSubDirs.TabIndex = 6;
            this.cbIncludeSubDirs.Text = "Include sub-directories";
            this.cbIncludeSubDirs.UseVisualStyleBackColor = false;
            this.cbIncludeSubDirs.CheckedChanged += new System.EventHandler(this.cbIncludeSubDirs_CheckedChanged);
            // 
            // Form_Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(846, 703);
            this.Controls.Add(this.scMain);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.ssMain);
            this.Controls.Add(this.tsMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(650, 547);
            this.Name = "Form_Main";
            this.Text = "Batch Renamer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMain_FormClosed);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_Main_KeyDown);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Form_Main_MouseDown);
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.ssMain.ResumeLayout(false);
            this.ssMain.PerformLayout();
            this.scMain.Panel1.ResumeLayout(false);
            this.scMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scMain)).EndInit();
            this.scMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFiles)).EndInit();
            this.cmsFiles.ResumeLayout(false);
            this.scRules.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scRules)).EndInit();
            this.scRules.ResumeLayout(false);
            this.cmsRules.ResumeLayout(false);
            this.pnlRules.ResumeLayout(false);
            this.tsRules.ResumeLayout(false);
            this.tsRules.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.tsRulesEdit.ResumeLayout(false);
            this.tsRulesEdit.PerformLayout();
            this.cmsRootPath.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlLocation.ResumeLayout(false);
            this.tlpHeader.ResumeLayout(false);
            this.tlpHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSubDirDeapth)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.ToolStrip tsMain;
    private System.Windows.Forms.ToolStripButton tsbOpenRenameLocation;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
    private System.Windows.Forms.ToolStripDropDownButton tsbRuleSetOpen;
    private System.Windows.Forms.ToolStripMenuItem tsmiNewRuleSet;
    private System.Windows.Forms.ToolStripSeparator tssNewRuleSet;
    private System.Windows.Forms.ToolStripDropDownButton tsbRuleSetSave;
    private System.Windows.Forms.ToolStripMenuItem tsbRuleSetSaveSave;
    private System.Windows.Forms.ToolStripMenuItem tsbRuleSetSaveSaveAs;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
    private System.Windows.Forms.ToolStripMenuItem tsmiManageRuleSets;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripDropDownButton tsddbRuleNew;
    private System.Windows.Forms.ToolStripMenuItem tsmiRuleAddSpace;
    private System.Windows.Forms.ToolStripMenuItem tsmiRuleTtextAdd;
    private System.Windows.Forms.ToolStripMenuItem tsmiRuleAddNumbers;
    private System.Windows.Forms.ToolStripMenuItem tsmiRuleDateTimeAdd;
    private System.Windows.Forms.ToolStripMenuItem tsmiRulePathNameAdd;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    private System.Windows.Forms.ToolStripMenuItem tsmiRuleAddMusicTag;
    private System.Windows.Forms.ToolStripMenuItem tsmiRuleAddImageTag;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
    private System.Windows.Forms.ToolStripMenuItem tsmiRuleRemoveSpace;
    private System.Windows.Forms.ToolStripMenuItem tsmiRuleTextRemove;
    private System.Windows.Forms.ToolStripMenuItem tsmiRuleRemoveNumbers;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
    private System.Windows.Forms.ToolStripMenuItem tsmiRuleReplaceText;
    private System.Windows.Forms.ToolStripMenuItem tsmiRuleReplaceTextBulk;
    private System.Windows.Forms.ToolStripMenuItem tsmiRuleNumbersReplace;
    private System.Windows.Forms.ToolStripMenuItem tsmiRuleDateTimeReplace;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
    private System.Windows.Forms.ToolStripMenuItem tsmiRuleExtensionChange;
    private System.Windows.Forms.ToolStripMenuItem tsmiRuleChangeCase;
    private System.Windows.Forms.ToolStripMenuItem tsmiRuleSplitName;
    private System.Windows.Forms.ToolStripMenuItem tsmiRuleTextReverse;
    private System.Windows.Forms.ToolStripDropDownButton tsbFileAutoMark;
    private System.Windows.Forms.ToolStripMenuItem tsbFileMarkManual;
    private System.Windows.Forms.ToolStripMenuItem tsbFileMarkChanged;
    private System.Windows.Forms.ToolStripMenuItem tsbFileMarkSelected;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.ToolStripDropDownButton tsbFileList;
    private System.Windows.Forms.ToolStripMenuItem tsbFileListCopyNames;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
    private System.Windows.Forms.ToolStripMenuItem tsbFileListSelectAll;
    private System.Windows.Forms.ToolStripMenuItem tsbFileListSelectNone;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator20;
    private System.Windows.Forms.ToolStripMenuItem tsbFileListMarkAll;
    private System.Windows.Forms.ToolStripMenuItem tsbFileListUnmarkAll;
    private System.Windows.Forms.ToolStripMenuItem tsbFileListMarkSelected;
    private System.Windows.Forms.ToolStripMenuItem tsbFileListUnmarkSelected;
    private System.Windows.Forms.ToolStripMenuItem tsbFileListMarkChanged;
    private System.Windows.Forms.ToolStripDropDownButton tsddbFileAction;
    private System.Windows.Forms.ToolStripMenuItem tsbFileActionRefresh;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
    private System.Windows.Forms.ToolStripMenuItem tsbFileActionOpenFile;
    private System.Windows.Forms.ToolStripMenuItem tsbFileActionOpenFolder;
    private System.Windows.Forms.ToolStripMenuItem tsbFileActionRename;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator26;
    private System.Windows.Forms.ToolStripMenuItem tsbFileActionMove;
    private System.Windows.Forms.ToolStripMenuItem tsbFileActionCopy;
    private System.Windows.Forms.ToolStripMenuItem tsbFileActionDelete;
    private System.Windows.Forms.ToolStripSplitButton tssbAutoSize;
    private System.Windows.Forms.ToolStripMenuItem tsmAutoSize;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator28;
    private System.Windows.Forms.ToolStripMenuItem tsmAutoSizeAfterRename;
    private System.Windows.Forms.ToolStripMenuItem tsmAutoSizeAfterRefresh;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
    private System.Windows.Forms.ToolStripDropDownButton tsbAbout;
    private System.Windows.Forms.ToolStripMenuItem tsbAboutCheckForUpdates;
    private System.Windows.Forms.ToolStripMenuItem tsbAboutCheckLicense;
    private System.Windows.Forms.ToolStripMenuItem tsbAboutLicenses;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator24;
    private System.Windows.Forms.ToolStripMenuItem tsbAboutAbout;
    private System.Windows.Forms.ToolStripButton tsbHelp;
    private System.Windows.Forms.ToolStripDropDownButton tsbTools;
    private System.Windows.Forms.ToolStripMenuItem tsbToolsConsolidateReplace;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator27;
    private System.Windows.Forms.ToolStripMenuItem tsbToolsCreateBatch;
    private System.Windows.Forms.ToolStripMenuItem tsbToolsCreateShortcut;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator25;
    private System.Windows.Forms.ToolStripMenuItem tsbToolsOptions;
    private System.Windows.Forms.StatusStrip ssMain;
    private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
    private System.Windows.Forms.ToolStripStatusLabel tsslFileCount;
    private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
    private System.Windows.Forms.ToolStripStatusLabel tsslNewNameCount;
    private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel4;
    private System.Windows.Forms.ToolStripStatusLabel tsslMarkCount;
    private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
    private System.Windows.Forms.ToolStripStatusLabel tsslRenamedCount;
    private System.Windows.Forms.ToolStripStatusLabel tslblBackground;
    private System.Windows.Forms.ToolStripProgressBar tspbBackground;
    private System.Windows.Forms.SplitContainer scMain;
    private System.Windows.Forms.DataGridView dgvFiles;
    private System.Windows.Forms.DataGridViewCheckBoxColumn dgvhMarkRename;
    private System.Windows.Forms.DataGridViewImageColumn dgvhNewStateImage;
    private System.Windows.Forms.DataGridViewImageColumn dgvcOldFileIcon;
    private System.Windows.Forms.DataGridViewTextBoxColumn dgvcOldFileName;
    private System.Windows.Forms.DataGridViewImageColumn dgvcNewFileIcon;
    private System.Windows.Forms.DataGridViewTextBoxColumn dgchNewFileName;
    private System.Windows.Forms.DataGridViewTextBoxColumn dgvhSize;
    private System.Windows.Forms.DataGridViewTextBoxColumn dgvhLastModified;
    private System.Windows.Forms.DataGridViewLinkColumn dgvhCurrentPath;
    private System.Windows.Forms.DataGridViewTextBoxColumn dgvcDepth;
    private System.Windows.Forms.ContextMenuStrip cmsFiles;
    private System.Windows.Forms.ToolStripMenuItem tsmiFileSelectAll;
    private System.Windows.Forms.ToolStripMenuItem tsmiFileSelectNone;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator21;
    private System.Windows.Forms.ToolStripMenuItem tsmiFileMarkAll;
    private System.Windows.Forms.ToolStripMenuItem tsmiFileUnmarkAll;
    private System.Windows.Forms.ToolStripMenuItem tsmiFileMarkSelected;
    private System.Windows.Forms.ToolStripMenuItem tsmiFileUnmarkSelected;
    private System.Windows.Forms.ToolStripMenuItem tsmiFileMarkChanged;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
    private System.Windows.Forms.ToolStripMenuItem tsmiFileCopyNames;
    private System.Windows.Forms.ToolStripMenuItem tsmiFileRefresh;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
    private System.Windows.Forms.ToolStripMenuItem tsmiFileOpen;
    private System.Windows.Forms.ToolStripMenuItem tsmiFolderOpen;
    private System.Windows.Forms.ToolStripMenuItem tsmiFileRename;
    private System.Windows.Forms.ToolStripMenuItem tsmiFileDelete;
    private System.Windows.Forms.SplitContainer scRules;
    private System.Windows.Forms.ListView lvRules;
    private System.Windows.Forms.ColumnHeader lvchName;
    private System.Windows.Forms.ColumnHeader lvchTypeName;
    private System.Windows.Forms.ColumnHeader lvchAppliesTo;
    private System.Windows.Forms.ColumnHeader lvchDescription;
    private System.Windows.Forms.ContextMenuStrip cmsRules;
    private System.Windows.Forms.ToolStripMenuItem tsmiRuleSelectAll;
    private System.Windows.Forms.ToolStripMenuItem tsmiRuleSelectNone;
    private System.Windows.Forms.ToolStripMenuItem tsmiRuleEnableAll;
    private System.Windows.Forms.ToolStripMenuItem tsmiRuleEnableNone;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator23;
    private System.Windows.Forms.ToolStripMenuItem tsmiRuleDeleteAll;
    private System.Windows.Forms.Panel pnlRules;
    private WelmeLio.Core.Forms.Controls.ToolStripTransparent tsRules;
    private System.Windows.Forms.ToolStripButton tsbAddSpace;
    private System.Windows.Forms.ToolStripButton tsbAddText;
    private System.Windows.Forms.ToolStripButton tsbAddNumbers;
    private System.Windows.Forms.ToolStripButton tsbAddDateTime;
    private System.Windows.Forms.ToolStripButton tsbAddPathName;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
    private System.Windows.Forms.ToolStripButton tsbRemoveSpace;
    private System.Windows.Forms.ToolStripButton tsbRemoveText;
    private System.Windows.Forms.ToolStripButton tsbRemoveNumbers;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
    private System.Windows.Forms.ToolStripButton tsbAddTagMusic;
    private System.Windows.Forms.ToolStripButton tsbAddTagImage;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
    private System.Windows.Forms.ToolStripButton tsbReplaceText;
    private System.Windows.Forms.ToolStripButton tsbReplaceTextBulk;
    private System.Windows.Forms.ToolStripButton tsbReplaceNumbers;
    private System.Windows.Forms.ToolStripButton tsbReplaceDateTime;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
    private System.Windows.Forms.ToolStripButton tsbChangeExtension;
    private System.Windows.Forms.ToolStripButton tsbChangeCase;
    private System.Windows.Forms.ToolStripButton tsbSplitName;
    private System.Windows.Forms.ToolStripButton tsbReverseText;
    private WelmeLio.Core.Forms.Controls.ShadedPanel pnlHeader;
    private WelmeLio.Core.Forms.Controls.ToolStripTransparent tsRulesEdit;
    private System.Windows.Forms.ToolStripDropDownButton tsbRuleSet;
    private System.Windows.Forms.ToolStripMenuItem tsbRuleSetSaveNow;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator19;
    private System.Windows.Forms.ToolStripMenuItem tsbRuleSetSelectAll;
    private System.Windows.Forms.ToolStripMenuItem tsbRuleSetSelectNone;
    private System.Windows.Forms.ToolStripMenuItem tsbRuleSetEnableAll;
    private System.Windows.Forms.ToolStripMenuItem tsbRuleSetEnableNone;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator22;
    private System.Windows.Forms.ToolStripMenuItem tsbRuleSetDeleteAll;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
    private System.Windows.Forms.ToolStripButton tsbRuleDelete;
    private System.Windows.Forms.ToolStripButton tsbRuleMoveUp;
    private System.Windows.Forms.ToolStripButton tsbRuleMoveDown;
    private System.Windows.Forms.Label lblRuleSetTitle;
    private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
    private System.Windows.Forms.ToolTip toolTip;
    private System.Windows.Forms.LinkLabel llblPath;
    private System.Windows.Forms.ContextMenuStrip cmsRootPath;
    private System.Windows.Forms.ToolStripMenuItem tsmiPathCopy;
    private System.Windows.Forms.ToolStripMenuItem tsmiPathPaste;
    private System.Windows.Forms.ComboBox cbFileFilter;
    private System.Windows.Forms.ComboBox cbAppyTo;
    private System.Windows.Forms.Button btnRefreshFiles;
    private System.Windows.Forms.Button btnBrowse;
    private System.Windows.Forms.Button btnRename;
    private System.Windows.Forms.Timer timBackground;
    private System.Windows.Forms.Panel pnlTop;
    private WelmeLio.Core.Forms.Controls.ShadedPanel pnlLocation;
    private System.Windows.Forms.TableLayoutPanel tlpHeader;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label lblDirDepth;
    private System.Windows.Forms.NumericUpDown nudSubDirDeapth;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.CheckBox cbIncludeSubDirs;
}
}
