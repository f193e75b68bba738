// Stand-in for the maker's WelmeLio.Core.DynamicTable library (held in WelmeLio.Core.Forms): a rectangle of
// text cells, such as a block pasted from the clipboard.
using System.Collections.Generic;
using System.Linq;
using WelmeLio.Core.TextTable.Shared;

namespace WelmeLio.Core.DynamicTable.CellOperation
{
	public class CellBlock
	{
		private readonly List<string[]> _rows;

		private CellBlock(List<string[]> rows)
		{
			_rows = rows;
			ColumnCount = rows.Count == 0 ? 0 : rows.Max(r => r.Length);
		}

		public int RowCount
		{
			get { return _rows.Count; }
		}

		/// <summary>
		/// The width of the widest row.
		/// </summary>
		public int ColumnCount { get; }

		/// <summary>
		/// The cell's text; "" past the end of a shorter row.
		/// </summary>
		public string this[int row, int column]
		{
			get { return column < _rows[row].Length ? _rows[row][column] : ""; }
		}

		/// <summary>
		/// One row per line of text and one cell per field. dropTrailingEmptyLine leaves out the empty
		/// line after a final line break (as text copied from a spreadsheet ends); at most maxRows rows
		/// are read. applyEscapes tells whether quoted fields were found and their quotes taken off.
		/// </summary>
		public static CellBlock FromDelimetedText(string text, DelimeterSet delimeters, bool dropTrailingEmptyLine, int maxRows, out bool applyEscapes)
		{
			return new CellBlock(DelimetedText.Parse(text, delimeters, dropTrailingEmptyLine, maxRows, out applyEscapes));
		}
	}
}
