/*
 * Edits a two-column find/replace lookup list in a grid, backed by a Table and the simple view
 * that is the grid's data source. A caller fills the list with UploadLookupList, shows the dialog,
 * and reads the rows back with DownloadLookupList. Toolbar commands add, insert, delete, clear,
 * paste or import rows, all through the view or the table. Every row change on the view calls
 * UpdateGUI. The "Find Value" and "Replace Value" columns are built by UpdateLookupList, which
 * both UploadLookupList and Load call before rows are used.
 */
using WelmeLio.ApplicationCore.Common;

using WelmeLio.Core.DynamicTable.GUI;
using WelmeLio.Core.DynamicTable.GUI.Constant;
using WelmeLio.Core.DynamicTable.Grid;
using WelmeLio.Core.DynamicTable.Grid.Macro;
using WelmeLio.Core.DynamicTable.Interfaces;
using WelmeLio.Core.DynamicTable.CellOperation;

using WelmeLio.Core.DynamicTable.Grid.EditorGrid;
using WelmeLio.Core.DynamicTable.ReportSource;
using WelmeLio.Core.DynamicTable.ReportSource.Views;
using WelmeLio.Core.DynamicTable.Events;
using WelmeLio.Core.Forms;
using WelmeLio.Core.Forms.Windows;
using WelmeLio.Core.DynamicTable.Extensions;

using WelmeLio.Core.TextTable.Shared;
using ViewConstant = WelmeLio.Core.DynamicTable.GUI.Constant;
using WelmeLio.Core.DynamicTable.GUI.Wizards.ImportWizard;
using WelmeLio.Core.DynamicTable.DataOperation.Input;

using Welmelio.Renamer.Engine.Shared;
using WelmeLio.Renamer.WinGUI;

using System;
using System.Linq;
using System.Windows.Forms;
using WelmeLio.Core.Forms.Extensions;

namespace Welmelio.Renamer.WinGUI.RuleGUI.Editors
{
    public partial class EditLookupList : Form
    {
        /// <summary>
        /// Holds the list rows and defines the two string columns; DownloadLookupList and the
        /// import read from or load into it directly.
        /// </summary>
        private readonly Table _tblLookupList;
        /// <summary>
        /// View over the table, bound to the grid; row edits, pastes and deletes go through it, and
        /// its row events drive UpdateGUI.
        /// </summary>
        private readonly ViewTable _viewLookupList;

        public EditLookupList()
        {
            InitializeComponent();

            // Lookup List Setup
            _tblLookupList = new Table();
            _tblLookupList.Name = "Replace Lookup List";

            // The view is created after the table exists and before columns are added; the columns
            // come later from UpdateLookupList.
            _viewLookupList = _tblLookupList.CreateSimpleView();

            _viewLookupList.Rows.RowChange += Rows_RowChange;
            _viewLookupList.Rows.RowBlockChange += Rows_RowBlockChange;

            editorGridView.DataSource = _viewLookupList;

            // Tab Order Setup, must be before Form Load or hooking to Control Disposed events
            TabOrderManager tmgrFindReplace = new TabOrderManager(this);
            tmgrFindReplace.AddControlAction(ControlExtensions.EnableDoubleBuffering);
            tmgrFindReplace.AddControlAction(ControlExtensions.ReplaceDefaultFont);
            tmgrFindReplace.SetTabOrder(TabOrderManager.TabScheme.AcrossFirst);

            // The Disposed handler detaches the view's row events hooked just above.
            this.Disposed += Form_ReplaceLookup_Disposed;
        }

        private void Form_ReplaceLookup_Disposed(object sender, EventArgs e)
        {
            // Detaches the two handlers attached in the constructor, then this handler itself.
            _viewLookupList.Rows.RowChange -= Rows_RowChange;
            _viewLookupList.Rows.RowBlockChange -= Rows_RowBlockChange;

            this.Disposed -= Form_ReplaceLookup_Disposed;
        }

        /// <summary>
        /// Builds the columns first so that the column lookups by name below find them. Rows
        /// already in the list are not cleared, so each call appends one row per entry after any
        /// existing rows.
        /// </summary>
        public void UploadLookupList(LookupEntryCollection lookupEntries)
        {
            UpdateLookupList();

            Column colKey = _tblLookupList.Columns["Find Value"];
            Column colValue = _tblLookupList.Columns["Replace Value"];

            foreach (LookupEntry lookupEntry in lookupEntries)
            {
                Row row = _viewLookupList.Rows.AddNew();
                
                row[colKey] = lookupEntry.Find;
                row[colValue] = lookupEntry.Replace;
            }
        }

        /// <summary>
        /// Reads every table row in table order and takes the formatted text of both columns for
        /// each, building one entry per row, empty rows included.
        /// </summary>
        public LookupEntryCollection DownloadLookupList()
        {
            Column colKey = _tblLookupList.Columns["Find Value"];
            Column colValue = _tblLookupList.Columns["Replace Value"];

            return LookupEntryCollection.CreateList(_tblLookupList.Rows.Select(
                row => new LookupEntry(_tblLookupList.GetFormatedValue(row, colKey), _tblLookupList.GetFormatedValue(row, colValue))));
        }

        private void Form_ReplaceLookup_Load(object sender, EventArgs e)
        {
            Settings_Load();

            // Called again on Load even if UploadLookupList already built the columns before the
            // dialog was shown.
            UpdateLookupList();

            UpdateGUI();
        }

        private void Form_ReplaceLookup_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        private void btnDone_Click(object sender, EventArgs e)
        {
            // Only the Save button stores settings; it also closes the dialog through its OK
            // DialogResult.
            Settings_Save();
        }

        private void tsmiPasteOver_Click(object sender, EventArgs e)
        {
            // After clearing, the row count is 0, so the paste below lands at the top of the
            // now-empty list.
            _viewLookupList.Rows.Clear();

            LookupList_Paste();

            editorGridView.AutoWidthColumns();
        }

        private void tsmiPasteAppend_Click(object sender, EventArgs e)
        {
            LookupList_Paste();

            editorGridView.AutoWidthColumns();
        }

        private void tsmiRowAppend_Click(object sender, EventArgs e)
        {
            LookupList_AddRows(CellPlacement.Append);
        }

        private void tsmiRowInsert_Click(object sender, EventArgs e)
        {
            LookupList_AddRows(CellPlacement.Insert);
        }

        private void tsmiRowInsertBelow_Click(object sender, EventArgs e)
        {
            LookupList_AddRows(CellPlacement.InsertBelow);
        }

        private void tsmiRowDelete_Click(object sender, EventArgs e)
        {
            LookupList_DeleteRows();
        }

        private void tsbImport_Click(object sender, EventArgs e)
        {
            LookupList_Import();

            editorGridView.AutoWidthColumns();
        }

        private void tsbRemoveAll_Click(object sender, EventArgs e)
        {
            _viewLookupList.Rows.Clear();

            // Clearing the rows is followed by a forced redraw of the grid.
            editorGridView.Redraw(true);
        }

        private void Rows_RowChange(IRowCollection sender, RowChangeEventArgs e)
        {
            UpdateGUI();
        }

        private void Rows_RowBlockChange(IRowCollection sender, RowBlockChangeEventArgs e)
        {
            UpdateGUI();
        }

        private void UpdateGUI()
        {
        }

        private void UpdateLookupList()
        {
            // Replace/Replacement of text
            Column.StorageType colStorageFind = Column.StorageType.String;
            Column.StorageType colStorageReplacement = Column.StorageType.String;

            // Build the columns to pull/catch the source
            ColumnCollection columnsLookupList = _tblLookupList.CopyColumns();

            columnsLookupList.BeginEdit();

            columnsLookupList.FindAdd("Find Value").ColumnType = colStorageFind;
            columnsLookupList.FindAdd("Replace Value").ColumnType = colStorageReplacement;

            columnsLookupList.EndEdit();

            // Update the 'Source' table column collection
            _tblLookupList.ApplyColumnChanges(columnsLookupList);
        }

        /// <summary>
        /// Reads clipboard text as tab-delimited rows and inserts the block as new rows after the
        /// last existing row. A failure to open the clipboard shows an error and pastes nothing;
        /// non-text content is ignored.
        /// </summary>
        private void LookupList_Paste()
        {
            // Get the clipboard content
            IDataObject iData;
            try
            {
                iData = Clipboard.GetDataObject();
            }
            catch (Exception)
            {
                ClipboardData.ShowErrorMessage(this);
                return;
            }

            // Get the text from the clipboard (should be a vertical block)
            string textClipboard = iData.GetData(typeof(string)) as string;
            if (textClipboard != null)
            {
                // The block starts in the left column of the selection but always at row index
                // Count, so it goes after the last row. Example: 3 rows with column 1 selected
                // puts the block's first cell at (1, 3).
                Cell cellInsertAt = new Cell(editorGridView.Selection.Bounds.LeftColumn, _viewLookupList.Rows.Count);

                DelimeterSet textDelimeterSet = DelimeterSet.CreateTAB();
                bool applyEscapes;

                CellBlock cbParsed = CellBlock.FromDelimetedText(textClipboard, textDelimeterSet, true, 1048576, out applyEscapes);

                _viewLookupList.RangeInsert(cellInsertAt, cbParsed, true, false);
            }
        }

        /// <summary>
        /// Inserts as many rows as the selection is high, at least one. Example: with rows 2 to 4
        /// selected, Insert adds 3 rows at index 2, while InsertBelow adds 3 rows at index 5.
        /// </summary>
        private void LookupList_AddRows(CellPlacement placementAdd)
        {
            // Determine row index to insert rows at
            int rowToInsertAt = -1;
            int rowCount = Math.Max(1, editorGridView.Selection.Bounds.Height);

            // A selection made only of whole columns has no row to anchor on, so it falls back to
            // appending.
            if (editorGridView.Selection.IsColumns() && !editorGridView.Selection.IsRows())
            {
                placementAdd = CellPlacement.Append;
            }

            switch (placementAdd)
            {
                case CellPlacement.Insert:
                    rowToInsertAt = editorGridView.Selection.Bounds.TopRow;
                    break;
                case CellPlacement.InsertBelow:
                    rowToInsertAt = editorGridView.Selection.Bounds.BottomRow + 1;
                    break;

                case CellPlacement.Append:
                    rowToInsertAt = _viewLookupList.Rows.Count;
                    // Append always adds a single row, whatever the selection height.
                    rowCount = 1;
                    break;
            }

            // Any index the view reports as out of range, such as the initial -1 for a placement
            // not handled above, is changed to Count, which appends at the end.
            if (!_viewLookupList.Rows.IsIndexInRange(rowToInsertAt))
            {
                rowToInsertAt = _viewLookupList.Rows.Count;
            }

            // Insert the rows
            rowToInsertAt = _viewLookupList.Rows.InsertNew(rowToInsertAt, rowCount);

            // Push the added rows into the selection
            if (rowToInsertAt != -1)
            {
                // Selects the first column of the first inserted row.
                editorGridView.SelectCell(new Cell(0, rowToInsertAt));
            }
        }

        public void LookupList_DeleteRows()
        {
            // Deletes the rows covered by the grid's current selection.
            _viewLookupList.RowsDelete(editorGridView.Selection);
        }

        /// <summary>
        /// Runs the text import wizard and loads the mapped file rows straight into the table. The
        /// method returns true whether the wizard was confirmed or cancelled.
        /// </summary>
        public bool LookupList_Import()
        {
            using (FormImportTextWizard dlg = new FormImportTextWizard())
            {
                // The wizard keeps its own settings under a sub path of this dialog's settings
                // path.
                dlg.Settings = ExecutionContext.Current.UserSettings.AddPath(@"Dialog\EditLookupList\Import" );

                dlg.FileFilter = "CSV Files (*.csv)|*.csv|Text Files (*.txt)|*.txt|All Files (*.*)|*.*";

                dlg.ClipboardMode = true;

                // Passing the view's columns lets the wizard map file fields onto "Find Value" and
                // "Replace Value".
                dlg.DestinationColumns = _viewLookupList.Columns;

                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    using (CSVReader csvReader = dlg.CreateCSVReader())
                    {
                        ImportFile importFile = new ImportFile(csvReader, dlg.Mappings.BuildMappingArray());

                        // The reader is disposed when the using block ends, after the load has
                        // finished.
                        importFile.LoadInline(_tblLookupList);
                    }
                }
            }
            return true;
        }

        private void Settings_Load()
        {
            // Only ensures that the dialog's settings path exists; no values are read.
            ExecutionContext.Current.UserSettings.AddPath(@"Dialog\EditLookupList");
        }

        private void Settings_Save()
        {
            // Only ensures that the dialog's settings path exists; no values are written.
            ExecutionContext.Current.UserSettings.AddPath(@"Dialog\EditLookupList");
        }
    }
}
