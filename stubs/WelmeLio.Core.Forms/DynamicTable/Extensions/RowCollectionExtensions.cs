// Stand-in for the maker's WelmeLio.Core.DynamicTable library (held in WelmeLio.Core.Forms): helpers on
// row collections.
using WelmeLio.Core.DynamicTable.Interfaces;

namespace WelmeLio.Core.DynamicTable.Extensions
{
	public static class RowCollectionExtensions
	{
		/// <summary>
		/// True when index names an existing row.
		/// </summary>
		public static bool IsIndexInRange(this IRowCollection rows, int index)
		{
			return index >= 0 && index < rows.Count;
		}
	}
}
