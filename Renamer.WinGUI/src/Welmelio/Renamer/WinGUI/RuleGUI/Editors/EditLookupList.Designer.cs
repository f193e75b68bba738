namespace Welmelio.Renamer.WinGUI.RuleGUI.Editors
{
    partial class EditLookupList
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tsMain = new WelmeLio.Core.Forms.Controls.ToolStripTransparent();
            this.tsbRemoveAll = new System.Windows.Forms.ToolStripButton();
            this.tsddbPaste = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmiPasteOver = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPasteAppend = new System.Windows.Forms.ToolStripMenuItem();
            this.tsddbRow = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmiRowAppend = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRowInsert = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRowInsertBelow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiRowDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbImport = new System.Windows.Forms.ToolStripButton();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnDone = new System.Windows.Forms.Button();
            this.pnlLookupSource = new System.Windows.Forms.Panel();
            this.editorGridView = new WelmeLio.Core.DynamicTable.Grid.EditorGrid.EditorGridView();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.tsMain.SuspendLayout();
            this.pnlLookupSource.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editorGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // tsMain
            // 
            this.tsMain.BackColor = System.Drawing.Color.Transparent;
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbRemoveAll,
            this.tsddbPaste,
            this.tsddbRow,
            this.tsbImport});
            this.tsMain.Location = new System.Drawing.Point(0, 0);
            this.tsMain.Name = "tsMain";
            this.tsMain.Size = new System.Drawing.Size(484, 38);
            this.tsMain.TabIndex = 4;
            this.tsMain.Text = "Main";
            // 
            // tsbRemoveAll
            // 
            this.tsbRemoveAll.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbRemoveAll.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.XSDSchema_RemoveAllButSelectionFromWorkspaceCmd;
            this.tsbRemoveAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRemoveAll.Name = "tsbRemoveAll";
            this.tsbRemoveAll.Size = new System.Drawing.Size(59, 35);
            this.tsbRemoveAll.Text = "Clear List";
            this.tsbRemoveAll.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbRemoveAll.ToolTipText = "Remove all the target columns";
            this.tsbRemoveAll.Click += new System.EventHandler(this.tsbRemoveAll_Click);
            // 
            // tsddbPaste
            // 
            this.tsddbPaste.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiPasteOver,
            this.tsmiPasteAppend});
            this.tsddbPaste.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.PasteHS;
            this.tsddbPaste.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsddbPaste.Name = "tsddbPaste";
            this.tsddbPaste.Size = new System.Drawing.Size(48, 35);
            this.tsddbPaste.Text = "Paste";
            this.tsddbPaste.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // tsmiPasteOver
            // 
            this.tsmiPasteOver.Name = "tsmiPasteOver";
            this.tsmiPasteOver.Size = new System.Drawing.Size(157, 22);
            this.tsmiPasteOver.Text = "Over";
            this.tsmiPasteOver.Click += new System.EventHandler(this.tsmiPasteOver_Click);
            // 
            // tsmiPasteAppend
            // 
            this.tsmiPasteAppend.Name = "tsmiPasteAppend";
            this.tsmiPasteAppend.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.tsmiPasteAppend.Size = new System.Drawing.Size(157, 22);
            this.tsmiPasteAppend.Text = "Append";
            this.tsmiPasteAppend.Click += new System.EventHandler(this.tsmiPasteAppend_Click);
            // 
            // tsddbRow
            // 
            this.tsddbRow.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiRowAppend,
            this.tsmiRowInsert,
            this.tsmiRowInsertBelow,
            this.toolStripSeparator1,
            this.tsmiRowDelete});
            this.tsddbRow.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.DuplicateBelow;
            this.tsddbRow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsddbRow.Name = "tsddbRow";
            this.tsddbRow.Size = new System.Drawing.Size(43, 35);
            this.tsddbRow.Text = "Row";
            this.tsddbRow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // tsmiRowAppend
            // 
            this.tsmiRowAppend.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.AppendRow;
            this.tsmiRowAppend.Name = "tsmiRowAppend";
            this.tsmiRowAppend.Size = new System.Drawing.Size(138, 22);
            this.tsmiRowAppend.Text = "Append";
            this.tsmiRowAppend.Click += new System.EventHandler(this.tsmiRowAppend_Click);
            // 
            // tsmiRowInsert
            // 
            this.tsmiRowInsert.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.InsertRows_Above;
            this.tsmiRowInsert.Name = "tsmiRowInsert";
            this.tsmiRowInsert.ShortcutKeys = System.Windows.Forms.Keys.Insert;
            this.tsmiRowInsert.Size = new System.Drawing.Size(138, 22);
            this.tsmiRowInsert.Text = "Insert";
            this.tsmiRowInsert.Click += new System.EventHandler(this.tsmiRowInsert_Click);
            // 
            // tsmiRowInsertBelow
            // 
            this.tsmiRowInsertBelow.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.InsertRows_Below;
            this.tsmiRowInsertBelow.Name = "tsmiRowInsertBelow";
            this.tsmiRowInsertBelow.Size = new System.Drawing.Size(138, 22);
            this.tsmiRowInsertBelow.Text = "Insert Below";
            this.tsmiRowInsertBelow.Click += new System.EventHandler(this.tsmiRowInsertBelow_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(135, 6);
            // 
            // tsmiRowDelete
            // 
            this.tsmiRowDelete.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.DeleteHS;
            this.tsmiRowDelete.Name = "tsmiRowDelete";
            this.tsmiRowDelete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.tsmiRowDelete.Size = new System.Drawing.Size(138, 22);
            this.tsmiRowDelete.Text = "Delete";
            this.tsmiRowDelete.Click += new System.EventHandler(this.tsmiRowDelete_Click);
            // 
            // tsbImport
            // 
            this.tsbImport.Image = global::Welmelio.Renamer.WinGUI.Properties.Resources.PreviousPageHS;
            this.tsbImport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbImport.Name = "tsbImport";
            this.tsbImport.Size = new System.Drawing.Size(47, 35);
            this.tsbImport.Text = "Import";
            this.tsbImport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbImport.ToolTipText = "Import Lookup List";
            this.tsbImport.Click += new System.EventHandler(this.tsbImport_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(400, 420);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 30);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnDone
            // 
            this.btnDone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDone.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnDone.Location = new System.Drawing.Point(319, 420);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(75, 30);
            this.btnDone.TabIndex = 6;
            this.btnDone.Text = "Save";
            this.btnDone.UseVisualStyleBackColor = true;
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // pnlLookupSource
            // 
            this.pnlLookupSource.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlLookupSource.Controls.Add(this.editorGridView);
            this.pnlLookupSource.Location = new System.Drawing.Point(12, 41);
            this.pnlLookupSource.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.pnlLookupSource.Name = "pnlLookupSource";
            this.pnlLookupSource.Size = new System.Drawing.Size(460, 376);
            this.pnlLookupSource.TabIndex = 14;
            // 
            // editorGridView
            // 
            this.editorGridView.AlternatingBackColor = System.Drawing.Color.Honeydew;
            this.editorGridView.AutoHeightMode = WelmeLio.Core.DynamicTable.Grid.EditorGrid.EditorGridView.AutoHeight.All;
            this.editorGridView.BackColor = System.Drawing.SystemColors.Window;
            this.editorGridView.DataSource = null;
            this.editorGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editorGridView.Location = new System.Drawing.Point(0, 0);
            this.editorGridView.Margin = new System.Windows.Forms.Padding(0);
            this.editorGridView.Name = "editorGridView";
            this.editorGridView.PreviewAdjustmentDelegate = null;
            this.editorGridView.PreviewHighlightColor = System.Drawing.Color.Yellow;
            this.editorGridView.ReadOnly = false;
            this.editorGridView.ShowLineNumbers = true;
            this.editorGridView.Size = new System.Drawing.Size(460, 376);
            this.editorGridView.TabIndex = 0;
            this.editorGridView.Text = "editorGridView";
            // 
            // EditLookupList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 462);
            this.Controls.Add(this.tsMain);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.pnlLookupSource);
            this.Controls.Add(this.btnDone);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(500, 400);
            this.Name = "Form_ReplaceLookup";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Lookup List";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_ReplaceLookup_FormClosing);
            this.Load += new System.EventHandler(this.Form_ReplaceLookup_Load);
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.pnlLookupSource.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.editorGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private WelmeLio.Core.Forms.Controls.ToolStripTransparent tsMain;
        private System.Windows.Forms.ToolStripButton tsbRemoveAll;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnDone;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Panel pnlLookupSource;
        private WelmeLio.Core.DynamicTable.Grid.EditorGrid.EditorGridView editorGridView;
        private System.Windows.Forms.ToolStripDropDownButton tsddbPaste;
        private System.Windows.Forms.ToolStripMenuItem tsmiPasteOver;
        private System.Windows.Forms.ToolStripMenuItem tsmiPasteAppend;
        private System.Windows.Forms.ToolStripDropDownButton tsddbRow;
        private System.Windows.Forms.ToolStripMenuItem tsmiRowAppend;
        private System.Windows.Forms.ToolStripMenuItem tsmiRowInsert;
        private System.Windows.Forms.ToolStripMenuItem tsmiRowInsertBelow;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tsmiRowDelete;
        private System.Windows.Forms.ToolStripButton tsbImport;
    }
}
