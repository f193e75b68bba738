// Stand-in for the maker's WelmeLio.Core.DynamicTable library (held in WelmeLio.Core.Forms): where new
// rows go beside the selection.
namespace WelmeLio.Core.DynamicTable.GUI.Constant
{
	public enum CellPlacement
	{
		/// <summary>After the last row.</summary>
		Append,
		/// <summary>Above the selection.</summary>
		Insert,
		/// <summary>Below the selection.</summary>
		InsertBelow
	}
}
