// Stand-in for the maker's WelmeLio.Core.DynamicTable library (held in WelmeLio.Core.Forms): edits of a
// view made of several steps, such as inserting a pasted block or deleting the selected rows.
using System.Collections.Generic;
using WelmeLio.Core.DynamicTable.CellOperation;
using WelmeLio.Core.DynamicTable.ReportSource;
using WelmeLio.Core.DynamicTable.ReportSource.Views;

namespace WelmeLio.Core.DynamicTable.Grid.Macro
{
	public static class ViewMacros
	{
		/// <summary>
		/// Puts the block's cells into the view with its top left cell at cellAt. With insertRows the
		/// block goes into new rows inserted before cellAt's row; otherwise it overwrites the rows from
		/// there, adding rows past the end. Cells right of the last column are added as new columns
		/// ("Column 3", ...) with addColumns, and left out without.
		/// </summary>
		public static void RangeInsert(this ViewTable view, Cell cellAt, CellBlock block, bool insertRows, bool addColumns)
		{
			Table table = view.Table;
			int firstColumn = System.Math.Max(0, cellAt.ColumnIndex);
			int firstRow = System.Math.Max(0, System.Math.Min(cellAt.RowIndex, view.Rows.Count));

			if (addColumns && firstColumn + block.ColumnCount > table.Columns.Count)
			{
				ColumnCollection columns = table.CopyColumns();
				columns.BeginEdit();
				for (int c = columns.Count; c < firstColumn + block.ColumnCount; c++)
				{
					columns.FindAdd("Column " + (c + 1));
				}
				columns.EndEdit();
				table.ApplyColumnChanges(columns);
			}

			int width = System.Math.Min(block.ColumnCount, table.Columns.Count - firstColumn);

			// Rows that get values: new rows to insert, or existing rows then new rows at the end
			List<Row> newRows = new List<Row>();
			for (int r = 0; r < block.RowCount; r++)
			{
				bool existing = !insertRows && firstRow + r < view.Rows.Count;
				Row row = existing ? view.Rows[firstRow + r] : new Row();
				for (int c = 0; c < width; c++)
				{
					row[table.Columns[firstColumn + c]] = block[r, c];
				}
				if (!existing)
				{
					newRows.Add(row);
				}
			}

			if (newRows.Count > 0)
			{
				view.Rows.InsertRows(insertRows ? firstRow : view.Rows.Count, newRows);
			}
		}

		/// <summary>
		/// Deletes every row holding a selected cell.
		/// </summary>
		public static void RowsDelete(this ViewTable view, GridSelection selection)
		{
			view.Rows.RemoveRows(selection.RowIndexes);
		}
	}
}
