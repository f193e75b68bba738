// Stand-in for the maker's WelmeLio.Core.DynamicTable library (held in WelmeLio.Core.Forms): the events a
// row collection raises when its rows change.
using System;
using WelmeLio.Core.DynamicTable.Interfaces;
using WelmeLio.Core.DynamicTable.ReportSource;

namespace WelmeLio.Core.DynamicTable.Events
{
	public delegate void RowChangeEventHandler(IRowCollection sender, RowChangeEventArgs e);

	public delegate void RowBlockChangeEventHandler(IRowCollection sender, RowBlockChangeEventArgs e);

	public class RowChangeEventArgs : EventArgs
	{
		public RowChangeEventArgs(Row row)
		{
			Row = row;
		}

		public Row Row { get; }
	}

	public class RowBlockChangeEventArgs : EventArgs
	{
		public RowBlockChangeEventArgs(int index, int count)
		{
			Index = index;
			Count = count;
		}

		/// <summary>
		/// The index of the first row inserted or removed.
		/// </summary>
		public int Index { get; }

		public int Count { get; }
	}
}
