// Stand-in for the maker's WelmeLio.Core.DynamicTable library (held in WelmeLio.Core.Forms): one named
// column of a Table, with the type its values are stored as.
using System;
using System.Globalization;
using System.Threading;

namespace WelmeLio.Core.DynamicTable.ReportSource
{
	public class Column
	{
		public enum StorageType
		{
			String
		}

		private static int _lastId;

		internal Column(string name)
			: this(name, Interlocked.Increment(ref _lastId), StorageType.String)
		{
		}

		private Column(string name, int id, StorageType columnType)
		{
			Name = name;
			Id = id;
			ColumnType = columnType;
		}

		public string Name { get; }

		public StorageType ColumnType { get; set; }

		/// <summary>
		/// Rows keep their values by this id, which a copied column shares with its original.
		/// </summary>
		internal int Id { get; }

		internal Column Clone()
		{
			return new Column(Name, Id, ColumnType);
		}

		/// <summary>
		/// The value as this column stores it: String columns keep text (null stays null).
		/// </summary>
		internal object ToStorage(object value)
		{
			return (value == null) ? null : Convert.ToString(value, CultureInfo.CurrentCulture);
		}

		internal string Format(object value)
		{
			return Convert.ToString(value, CultureInfo.CurrentCulture) ?? "";
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
