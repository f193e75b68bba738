// Stand-in for the maker's WelmeLio.Core.DynamicTable library (held in WelmeLio.Core.Forms): an in-memory
// table of named columns and rows of values, which views and the EditorGridView show and edit.
using System;
using WelmeLio.Core.DynamicTable.ReportSource.Views;

namespace WelmeLio.Core.DynamicTable.ReportSource
{
	public class Table
	{
		private ColumnCollection _columns;

		public Table()
		{
			Rows = new RowCollection(this);
			SetColumns(new ColumnCollection());
		}

		public string Name { get; set; }

		public ColumnCollection Columns
		{
			get { return _columns; }
		}

		/// <summary>
		/// The rows in table order.
		/// </summary>
		public RowCollection Rows { get; }

		/// <summary>
		/// Raised when the set of columns changes, directly or through ApplyColumnChanges.
		/// </summary>
		internal event EventHandler ColumnsChanged;

		/// <summary>
		/// A view of every row and column, in table order.
		/// </summary>
		public ViewTable CreateSimpleView()
		{
			return new ViewTable(this);
		}

		/// <summary>
		/// The value as text in the form of its column; an empty cell gives "".
		/// </summary>
		public string GetFormatedValue(Row row, Column column)
		{
			return column.Format(row[column]);
		}

		/// <summary>
		/// A detached copy of the columns to edit; ApplyColumnChanges hands the edits back. The copies
		/// reach the same cells as the columns they were copied from.
		/// </summary>
		public ColumnCollection CopyColumns()
		{
			ColumnCollection copy = new ColumnCollection();
			foreach (Column column in _columns)
			{
				copy.Insert(column.Clone());
			}
			return copy;
		}

		/// <summary>
		/// Makes the edited collection the table's columns. Values of columns no longer present are
		/// dropped from the rows, and values of columns whose storage type changed are converted.
		/// </summary>
		public void ApplyColumnChanges(ColumnCollection columns)
		{
			foreach (Row row in Rows)
			{
				row.Adopt(columns);
			}
			SetColumns(columns);
			OnColumnsChanged(this, EventArgs.Empty);
		}

		private void SetColumns(ColumnCollection columns)
		{
			if (_columns != null)
			{
				_columns.Changed -= OnColumnsChanged;
			}
			_columns = columns;
			_columns.Changed += OnColumnsChanged;
		}

		private void OnColumnsChanged(object sender, EventArgs e)
		{
			ColumnsChanged?.Invoke(this, e);
		}
	}
}
