// Stand-in for the maker's WelmeLio.Core.DynamicTable library (held in WelmeLio.Core.Forms): which field of
// the imported text fills each destination column.
namespace WelmeLio.Core.DynamicTable.GUI.Wizards.ImportWizard
{
	public class ImportMappings
	{
		private readonly int[] _fields;

		internal ImportMappings(int[] fields)
		{
			_fields = fields;
		}

		/// <summary>
		/// One entry per destination column: the field (0 based) that fills it, or -1 for none.
		/// </summary>
		public int[] BuildMappingArray()
		{
			return (int[])_fields.Clone();
		}
	}
}
