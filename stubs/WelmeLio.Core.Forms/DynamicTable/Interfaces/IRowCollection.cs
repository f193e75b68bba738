// Stand-in for the maker's WelmeLio.Core.DynamicTable library (held in WelmeLio.Core.Forms): what a row
// collection offers to those that watch it.
using WelmeLio.Core.DynamicTable.Events;
using WelmeLio.Core.DynamicTable.ReportSource;

namespace WelmeLio.Core.DynamicTable.Interfaces
{
	public interface IRowCollection
	{
		int Count { get; }

		Row this[int index] { get; }

		/// <summary>
		/// One row was added or one of its values set.
		/// </summary>
		event RowChangeEventHandler RowChange;

		/// <summary>
		/// A block of rows was inserted or removed.
		/// </summary>
		event RowBlockChangeEventHandler RowBlockChange;
	}
}
