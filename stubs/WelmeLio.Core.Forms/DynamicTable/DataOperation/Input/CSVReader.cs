// Stand-in for the maker's WelmeLio.Core.DynamicTable library (held in WelmeLio.Core.Forms): reads the
// records of delimited text (a CSV or tab-separated file, or clipboard text) one at a time.
using System;
using System.Collections.Generic;
using WelmeLio.Core.TextTable.Shared;

namespace WelmeLio.Core.DynamicTable.DataOperation.Input
{
	public class CSVReader : IDisposable
	{
		private List<string[]> _records;
		private int _next;

		/// <summary>
		/// skipHeader leaves out the first record (a line of column names).
		/// </summary>
		internal CSVReader(string text, DelimeterSet delimeters, bool skipHeader)
		{
			bool quoted;
			_records = DelimetedText.Parse(text, delimeters, true, int.MaxValue, out quoted);
			_next = skipHeader ? 1 : 0;
		}

		/// <summary>
		/// The next record's fields, or null after the last.
		/// </summary>
		public string[] ReadRecord()
		{
			if (_records == null)
			{
				throw new ObjectDisposedException(nameof(CSVReader));
			}
			return (_next < _records.Count) ? _records[_next++] : null;
		}

		public void Dispose()
		{
			_records = null;
		}
	}
}
