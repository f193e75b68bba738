// Stand-in for the maker's WelmeLio.Core.DynamicTable library (held in WelmeLio.Core.Forms): what is
// selected in an EditorGridView at one moment.
using System.Collections.Generic;

namespace WelmeLio.Core.DynamicTable.Grid
{
	public class GridSelection
	{
		private readonly bool _hasRows;
		private readonly bool _hasColumns;

		internal GridSelection(CellRange bounds, IList<int> rowIndexes, bool hasRows, bool hasColumns)
		{
			Bounds = bounds;
			RowIndexes = rowIndexes;
			_hasRows = hasRows;
			_hasColumns = hasColumns;
		}

		/// <summary>
		/// The smallest range holding every selected cell.
		/// </summary>
		public CellRange Bounds { get; }

		/// <summary>
		/// The rows holding a selected cell, top first.
		/// </summary>
		internal IList<int> RowIndexes { get; }

		/// <summary>
		/// True when whole rows are selected.
		/// </summary>
		public bool IsRows()
		{
			return _hasRows;
		}

		/// <summary>
		/// True when whole columns are selected.
		/// </summary>
		public bool IsColumns()
		{
			return _hasColumns;
		}
	}
}
