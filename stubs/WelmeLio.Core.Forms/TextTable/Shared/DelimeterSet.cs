// Stand-in for the maker's WelmeLio.Core.TextTable library (held in WelmeLio.Core.Forms): how delimited
// text splits into fields, and the reader that splits it.
using System.Collections.Generic;
using System.Text;

namespace WelmeLio.Core.TextTable.Shared
{
	/// <summary>
	/// The character between fields and the quote that may enclose a field (a field in quotes may hold
	/// the delimiter, line breaks, and doubled quotes standing for one).
	/// </summary>
	public class DelimeterSet
	{
		public DelimeterSet(char delimeter, char quote)
		{
			Delimeter = delimeter;
			Quote = quote;
		}

		public char Delimeter { get; }

		public char Quote { get; }

		public static DelimeterSet CreateTAB()
		{
			return new DelimeterSet('\t', '"');
		}

		public static DelimeterSet CreateComma()
		{
			return new DelimeterSet(',', '"');
		}
	}

	internal static class DelimetedText
	{
		/// <summary>
		/// Splits text into records of fields; empty text has none. Lines end at \r\n, \n or \r. The empty line after a
		/// final line break is a record of one empty field unless dropTrailingEmptyLine; at most
		/// maxRecords records are read. quoted tells whether any field was in quotes.
		/// </summary>
		public static List<string[]> Parse(string text, DelimeterSet delimeters, bool dropTrailingEmptyLine, int maxRecords, out bool quoted)
		{
			List<string[]> records = new List<string[]>();
			List<string> fields = new List<string>();
			StringBuilder field = new StringBuilder();
			quoted = false;
			if (text.Length == 0)
			{
				return records;
			}

			int i = 0;
			while (records.Count < maxRecords)
			{
				// Start of a field
				if (i < text.Length && text[i] == delimeters.Quote)
				{
					quoted = true;
					i++;
					while (i < text.Length)
					{
						if (text[i] == delimeters.Quote)
						{
							if (i + 1 < text.Length && text[i + 1] == delimeters.Quote)
							{
								field.Append(delimeters.Quote);
								i += 2;
								continue;
							}
							i++;
							break;
						}
						field.Append(text[i++]);
					}
				}
				while (i < text.Length && text[i] != delimeters.Delimeter && text[i] != '\r' && text[i] != '\n')
				{
					field.Append(text[i++]);
				}

				// End of the field: a delimiter, a line break or the end of the text
				fields.Add(field.ToString());
				field.Clear();
				if (i < text.Length && text[i] == delimeters.Delimeter)
				{
					i++;
					continue;
				}

				records.Add(fields.ToArray());
				fields.Clear();
				if (i >= text.Length)
				{
					break;
				}
				i += (text[i] == '\r' && i + 1 < text.Length && text[i + 1] == '\n') ? 2 : 1;
				if (i >= text.Length)
				{
					if (!dropTrailingEmptyLine && records.Count < maxRecords)
					{
						records.Add(new[] { "" });
					}
					break;
				}
			}
			return records;
		}
	}
}
