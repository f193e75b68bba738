// Stand-in for the maker's WelmeLio.Core.DynamicTable library (held in WelmeLio.Core.Forms): the grid that
// shows and edits a ViewTable. It is a DataGridView in virtual mode: one text column per view column, one
// grid row per view row, cells read and written through the view, and the grid follows the view's row and
// column changes. Rows are added and removed through the view (the grid has no new-row line).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WelmeLio.Core.DynamicTable.Interfaces;
using WelmeLio.Core.DynamicTable.Events;
using WelmeLio.Core.DynamicTable.ReportSource.Views;

namespace WelmeLio.Core.DynamicTable.Grid.EditorGrid
{
	public class EditorGridView : DataGridView
	{
		/// <summary>
		/// All: each row is as high as the text of its cells needs.
		/// </summary>
		public enum AutoHeight
		{
			All
		}

		/// <summary>
		/// Gives the text to show in place of a cell's text; a cell shown changed is highlighted.
		/// </summary>
		public delegate string PreviewAdjustment(Cell cell, string text);

		private ViewTable _dataSource;
		private AutoHeight _autoHeightMode;
		private bool _outOfStep;

		public EditorGridView()
		{
			VirtualMode = true;
			AllowUserToAddRows = false;
			AllowUserToDeleteRows = false;
			SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
			RowHeadersWidth = 50;
			PreviewHighlightColor = Color.Yellow;
		}

		public new ViewTable DataSource
		{
			get { return _dataSource; }
			set
			{
				if (_dataSource != null)
				{
					_dataSource.Rows.RowChange -= Rows_RowChange;
					_dataSource.Rows.RowBlockChange -= Rows_RowBlockChange;
					_dataSource.Table.ColumnsChanged -= Table_ColumnsChanged;
				}
				_dataSource = value;
				if (_dataSource != null)
				{
					_dataSource.Rows.RowChange += Rows_RowChange;
					_dataSource.Rows.RowBlockChange += Rows_RowBlockChange;
					_dataSource.Table.ColumnsChanged += Table_ColumnsChanged;
				}
				Synchronise(true);
			}
		}

		public Color AlternatingBackColor
		{
			get { return AlternatingRowsDefaultCellStyle.BackColor; }
			set { AlternatingRowsDefaultCellStyle.BackColor = value; }
		}

		public AutoHeight AutoHeightMode
		{
			get { return _autoHeightMode; }
			set
			{
				_autoHeightMode = value;
				DefaultCellStyle.WrapMode = DataGridViewTriState.True;
				AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
			}
		}

		/// <summary>
		/// When set, cells show the text it gives, and cells it changes have PreviewHighlightColor.
		/// </summary>
		public PreviewAdjustment PreviewAdjustmentDelegate { get; set; }

		public Color PreviewHighlightColor { get; set; }

		/// <summary>
		/// Shows each row's number (from 1) in its row header.
		/// </summary>
		public bool ShowLineNumbers { get; set; }

		/// <summary>
		/// The selected cells; whole rows count as rows when selected through their headers.
		/// </summary>
		public GridSelection Selection
		{
			get
			{
				List<DataGridViewCell> cells = SelectedCells.Cast<DataGridViewCell>().ToList();
				if (cells.Count == 0)
				{
					return new GridSelection(CellRange.Empty, new int[0], false, false);
				}
				CellRange bounds = new CellRange(cells.Min(c => c.ColumnIndex), cells.Min(c => c.RowIndex),
					cells.Max(c => c.ColumnIndex), cells.Max(c => c.RowIndex));
				List<int> rows = cells.Select(c => c.RowIndex).Distinct().OrderBy(r => r).ToList();
				return new GridSelection(bounds, rows, SelectedRows.Count > 0, SelectedColumns.Count > 0);
			}
		}

		/// <summary>
		/// Makes the cell the current and only selected cell; a cell outside the grid is ignored.
		/// </summary>
		public void SelectCell(Cell cell)
		{
			Synchronise(false);
			if (cell.ColumnIndex >= 0 && cell.ColumnIndex < ColumnCount && cell.RowIndex >= 0 && cell.RowIndex < RowCount)
			{
				ClearSelection();
				CurrentCell = this[cell.ColumnIndex, cell.RowIndex];
			}
		}

		/// <summary>
		/// Sizes every column to its header and cell text.
		/// </summary>
		public void AutoWidthColumns()
		{
			Synchronise(false);
			AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
		}

		/// <summary>
		/// Repaints the grid; refreshData first takes the rows and columns again from the view.
		/// </summary>
		public void Redraw(bool refreshData)
		{
			Synchronise(refreshData);
			Invalidate();
		}

		/// <summary>
		/// Brings the grid's columns (when rebuildColumns) and row count in line with the view. Until
		/// the grid has a window, changes are only noted, and made when it gets one.
		/// </summary>
		private void Synchronise(bool rebuildColumns)
		{
			if (!IsHandleCreated)
			{
				_outOfStep = true;
				return;
			}
			if (rebuildColumns || _outOfStep)
			{
				_outOfStep = false;
				if (IsCurrentCellInEditMode)
				{
					CancelEdit();
				}
				RowCount = 0;
				Columns.Clear();
				if (_dataSource != null)
				{
					foreach (var column in _dataSource.Columns)
					{
						Columns.Add(new DataGridViewTextBoxColumn { Name = column.Name, HeaderText = column.Name, SortMode = DataGridViewColumnSortMode.NotSortable });
					}
				}
			}
			int rowCount = (_dataSource != null && ColumnCount > 0) ? _dataSource.Rows.Count : 0;
			if (RowCount != rowCount)
			{
				RowCount = rowCount;
			}
			Invalidate();
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			if (_outOfStep)
			{
				Synchronise(true);
			}
		}

		private void Rows_RowChange(IRowCollection sender, RowChangeEventArgs e)
		{
			Synchronise(false);
		}

		private void Rows_RowBlockChange(IRowCollection sender, RowBlockChangeEventArgs e)
		{
			Synchronise(false);
		}

		private void Table_ColumnsChanged(object sender, EventArgs e)
		{
			Synchronise(true);
		}

		protected override void OnCellValueNeeded(DataGridViewCellValueEventArgs e)
		{
			if (_dataSource != null && e.RowIndex < _dataSource.Rows.Count && e.ColumnIndex < _dataSource.Columns.Count)
			{
				e.Value = _dataSource.Table.GetFormatedValue(_dataSource.Rows[e.RowIndex], _dataSource.Columns[e.ColumnIndex]);
			}
			base.OnCellValueNeeded(e);
		}

		protected override void OnCellValuePushed(DataGridViewCellValueEventArgs e)
		{
			if (_dataSource != null && e.RowIndex < _dataSource.Rows.Count && e.ColumnIndex < _dataSource.Columns.Count)
			{
				_dataSource.Rows[e.RowIndex][_dataSource.Columns[e.ColumnIndex]] = e.Value;
			}
			base.OnCellValuePushed(e);
		}

		protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
		{
			if (PreviewAdjustmentDelegate != null && e.RowIndex >= 0 && e.ColumnIndex >= 0)
			{
				string text = e.Value as string ?? "";
				string shown = PreviewAdjustmentDelegate(new Cell(e.ColumnIndex, e.RowIndex), text);
				if (shown != text)
				{
					e.Value = shown;
					e.CellStyle.BackColor = PreviewHighlightColor;
					e.FormattingApplied = true;
				}
			}
			base.OnCellFormatting(e);
		}

		protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
		{
			base.OnRowPostPaint(e);
			if (ShowLineNumbers && RowHeadersVisible)
			{
				Rectangle header = new Rectangle(e.RowBounds.Left, e.RowBounds.Top, RowHeadersWidth, e.RowBounds.Height);
				TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), RowHeadersDefaultCellStyle.Font ?? Font, header,
					RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
			}
		}
	}
}
