// Stand-in for the maker's WelmeLio.Core.DynamicTable library (held in WelmeLio.Core.Forms): the ordered,
// named columns of a Table, or a detached copy of them being edited.
using System;
using System.Collections;
using System.Collections.Generic;

namespace WelmeLio.Core.DynamicTable.ReportSource
{
	public class ColumnCollection : IEnumerable<Column>
	{
		private readonly List<Column> _columns = new List<Column>();
		private int _editDepth;
		private bool _changedInEdit;

		/// <summary>
		/// Raised after each change, or once at the end of an edit that changed anything.
		/// </summary>
		internal event EventHandler Changed;

		public int Count
		{
			get { return _columns.Count; }
		}

		public Column this[int index]
		{
			get { return _columns[index]; }
		}

		/// <summary>
		/// The column of that name (ignoring case), or null.
		/// </summary>
		public Column this[string name]
		{
			get { return _columns.Find(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase)); }
		}

		public int IndexOf(Column column)
		{
			return _columns.IndexOf(column);
		}

		/// <summary>
		/// The column of that name, added at the end when there is none.
		/// </summary>
		public Column FindAdd(string name)
		{
			Column column = this[name];
			if (column == null)
			{
				column = new Column(name);
				Insert(column);
			}
			return column;
		}

		/// <summary>
		/// Holds the Changed event until the matching EndEdit.
		/// </summary>
		public void BeginEdit()
		{
			_editDepth++;
		}

		public void EndEdit()
		{
			_editDepth--;
			if (_editDepth == 0 && _changedInEdit)
			{
				_changedInEdit = false;
				Changed?.Invoke(this, EventArgs.Empty);
			}
		}

		internal void Insert(Column column)
		{
			_columns.Add(column);
			if (_editDepth > 0)
			{
				_changedInEdit = true;
			}
			else
			{
				Changed?.Invoke(this, EventArgs.Empty);
			}
		}

		public IEnumerator<Column> GetEnumerator()
		{
			return _columns.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
