// Stand-in for the maker's WelmeLio.Core.DynamicTable library (held in WelmeLio.Core.Forms): one row of a
// Table, its values reached by column.
using System.Collections.Generic;
using System.Linq;

namespace WelmeLio.Core.DynamicTable.ReportSource
{
	public class Row
	{
		private readonly Dictionary<int, object> _values = new Dictionary<int, object>();

		internal Row()
		{
		}

		/// <summary>
		/// The collection holding the row, which hears of its changes; null while detached.
		/// </summary>
		internal RowCollection Owner { get; set; }

		/// <summary>
		/// The cell's value (null when empty); a value set is stored in the column's type.
		/// </summary>
		public object this[Column column]
		{
			get
			{
				object value;
				_values.TryGetValue(column.Id, out value);
				return value;
			}
			set
			{
				_values[column.Id] = column.ToStorage(value);
				Owner?.OnRowChanged(this);
			}
		}

		/// <summary>
		/// Keeps only the values of the given columns, stored in their types.
		/// </summary>
		internal void Adopt(ColumnCollection columns)
		{
			Dictionary<int, Column> byId = columns.ToDictionary(c => c.Id);
			foreach (int id in _values.Keys.ToList())
			{
				Column column;
				if (byId.TryGetValue(id, out column))
				{
					_values[id] = column.ToStorage(_values[id]);
				}
				else
				{
					_values.Remove(id);
				}
			}
		}
	}
}
