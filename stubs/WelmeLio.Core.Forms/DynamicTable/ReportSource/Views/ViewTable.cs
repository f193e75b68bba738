// Stand-in for the maker's WelmeLio.Core.DynamicTable library (held in WelmeLio.Core.Forms): a view of a
// Table for the grid. The simple view shows every row and column in table order, so its rows and columns
// are the table's own and an edit through the view is an edit of the table.
using WelmeLio.Core.DynamicTable.ReportSource;

namespace WelmeLio.Core.DynamicTable.ReportSource.Views
{
	public class ViewTable
	{
		internal ViewTable(Table table)
		{
			Table = table;
		}

		public Table Table { get; }

		public RowCollection Rows
		{
			get { return Table.Rows; }
		}

		public ColumnCollection Columns
		{
			get { return Table.Columns; }
		}
	}
}
