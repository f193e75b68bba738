// Stand-in for the maker's WelmeLio.Core.DynamicTable library (held in WelmeLio.Core.Forms): the rows of a
// Table in order, reporting each change to one row (RowChange) or to a block of rows (RowBlockChange).
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using WelmeLio.Core.DynamicTable.Events;
using WelmeLio.Core.DynamicTable.Interfaces;

namespace WelmeLio.Core.DynamicTable.ReportSource
{
	public class RowCollection : IRowCollection, IEnumerable<Row>
	{
		private readonly List<Row> _rows = new List<Row>();

		internal RowCollection(Table table)
		{
			Table = table;
		}

		public Table Table { get; }

		public event RowChangeEventHandler RowChange;

		public event RowBlockChangeEventHandler RowBlockChange;

		public int Count
		{
			get { return _rows.Count; }
		}

		public Row this[int index]
		{
			get { return _rows[index]; }
		}

		/// <summary>
		/// Adds an empty row at the end.
		/// </summary>
		public Row AddNew()
		{
			Row row = new Row();
			row.Owner = this;
			_rows.Add(row);
			OnRowChanged(row);
			return row;
		}

		/// <summary>
		/// Inserts count empty rows before index (Count appends) and gives the index of the first,
		/// or -1 when count is below one.
		/// </summary>
		public int InsertNew(int index, int count)
		{
			if (count < 1)
			{
				return -1;
			}
			List<Row> rows = new List<Row>();
			for (int i = 0; i < count; i++)
			{
				rows.Add(new Row());
			}
			InsertRows(index, rows);
			return index;
		}

		public void Clear()
		{
			int count = _rows.Count;
			foreach (Row row in _rows)
			{
				row.Owner = null;
			}
			_rows.Clear();
			RowBlockChange?.Invoke(this, new RowBlockChangeEventArgs(0, count));
		}

		/// <summary>
		/// Inserts rows made detached (values already set) before index, as one block change.
		/// </summary>
		internal void InsertRows(int index, IList<Row> rows)
		{
			foreach (Row row in rows)
			{
				row.Owner = this;
			}
			_rows.InsertRange(index, rows);
			RowBlockChange?.Invoke(this, new RowBlockChangeEventArgs(index, rows.Count));
		}

		/// <summary>
		/// Removes the rows at the given indexes (in any order; those out of range are ignored), as
		/// one block change starting at the first removed index.
		/// </summary>
		internal void RemoveRows(IEnumerable<int> indexes)
		{
			List<int> sorted = indexes.Where(i => i >= 0 && i < _rows.Count).Distinct().OrderByDescending(i => i).ToList();
			if (sorted.Count == 0)
			{
				return;
			}
			foreach (int index in sorted)
			{
				_rows[index].Owner = null;
				_rows.RemoveAt(index);
			}
			RowBlockChange?.Invoke(this, new RowBlockChangeEventArgs(sorted[sorted.Count - 1], sorted.Count));
		}

		internal void OnRowChanged(Row row)
		{
			RowChange?.Invoke(this, new RowChangeEventArgs(row));
		}

		public IEnumerator<Row> GetEnumerator()
		{
			return _rows.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
