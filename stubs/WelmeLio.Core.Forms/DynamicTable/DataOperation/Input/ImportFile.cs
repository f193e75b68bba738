// Stand-in for the maker's WelmeLio.Core.DynamicTable library (held in WelmeLio.Core.Forms): loads the
// records of a CSVReader into a Table's columns, field by field as mapped.
using System.Collections.Generic;
using WelmeLio.Core.DynamicTable.ReportSource;

namespace WelmeLio.Core.DynamicTable.DataOperation.Input
{
	public class ImportFile
	{
		private readonly CSVReader _reader;
		private readonly int[] _mappings;

		/// <summary>
		/// mappings[i] is the field (0 based) that fills the table's column i, or -1 for none.
		/// </summary>
		public ImportFile(CSVReader reader, int[] mappings)
		{
			_reader = reader;
			_mappings = mappings;
		}

		/// <summary>
		/// Appends one row per record to the table itself, after its rows; a field missing from a
		/// short record leaves its cell empty.
		/// </summary>
		public void LoadInline(Table table)
		{
			int width = System.Math.Min(_mappings.Length, table.Columns.Count);
			List<Row> rows = new List<Row>();
			string[] record;
			while ((record = _reader.ReadRecord()) != null)
			{
				Row row = new Row();
				for (int c = 0; c < width; c++)
				{
					int field = _mappings[c];
					if (field >= 0 && field < record.Length)
					{
						row[table.Columns[c]] = record[field];
					}
				}
				rows.Add(row);
			}
			if (rows.Count > 0)
			{
				table.Rows.InsertRows(table.Rows.Count, rows);
			}
		}
	}
}
