// Stand-in for the maker's WelmeLio.Core.DynamicTable library (held in WelmeLio.Core.Forms): the position
// of one cell of a grid, and a rectangle of cells.
namespace WelmeLio.Core.DynamicTable.Grid
{
	public struct Cell
	{
		public Cell(int columnIndex, int rowIndex)
		{
			ColumnIndex = columnIndex;
			RowIndex = rowIndex;
		}

		public int ColumnIndex { get; }

		public int RowIndex { get; }
	}

	/// <summary>
	/// The cells from LeftColumn to RightColumn and TopRow to BottomRow, inclusive. The empty range
	/// has no rows or columns: it starts at column 0 and row -1.
	/// </summary>
	public struct CellRange
	{
		public static readonly CellRange Empty = new CellRange(0, -1, -1, -2);

		public CellRange(int leftColumn, int topRow, int rightColumn, int bottomRow)
		{
			LeftColumn = leftColumn;
			TopRow = topRow;
			RightColumn = rightColumn;
			BottomRow = bottomRow;
		}

		public int LeftColumn { get; }

		public int TopRow { get; }

		public int RightColumn { get; }

		public int BottomRow { get; }

		public int Width
		{
			get { return RightColumn - LeftColumn + 1; }
		}

		public int Height
		{
			get { return BottomRow - TopRow + 1; }
		}
	}
}
