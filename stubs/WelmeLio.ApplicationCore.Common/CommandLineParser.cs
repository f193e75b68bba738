// Stand-in for the maker's WelmeLio.ApplicationCore.Common library: the command-line parser. Words of
// the form /NAME or /NAME:value are options (names case-insensitive); other words are entries.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

namespace WelmeLio.ApplicationCore.Common
{
	public class CommandLineParser
	{
		private readonly Dictionary<string, string> _options = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

		public List<string> Entries { get; } = new List<string>();

		public void Parse(IEnumerable<string> args)
		{
			_options.Clear();
			Entries.Clear();
			foreach (string strArg in args)
			{
				int iColon = strArg.IndexOf(':');
				string strName = strArg.StartsWith("/", StringComparison.Ordinal) ? ((iColon < 0) ? strArg.Substring(1) : strArg.Substring(1, iColon - 1)) : string.Empty;
				// A word starting with / is an entry when its name holds a path separator or it names an
				// existing file or folder, so rooted Unix paths stay entries.
				if (strName.Length > 0 && strName.IndexOfAny(new[] { '/', '\\' }) < 0 && !File.Exists(strArg) && !Directory.Exists(strArg))
				{
					_options[strName] = (iColon < 0) ? string.Empty : strArg.Substring(iColon + 1);
				}
				else
				{
					Entries.Add(strArg);
				}
			}
		}

		public bool HasOption(string name)
		{
			return _options.ContainsKey(name);
		}

		/// <summary>
		/// The option's value: null when the option is missing, empty when it has no value.
		/// </summary>
		public string GetOptionValue(string name)
		{
			string strValue;
			return _options.TryGetValue(name, out strValue) ? strValue : null;
		}

		/// <summary>
		/// The option's value converted to T; defaultValue when the option is missing, has no value or
		/// the value does not convert.
		/// </summary>
		public T GetOptionValue<T>(string name, T defaultValue)
		{
			string strValue = GetOptionValue(name);
			if (string.IsNullOrEmpty(strValue))
			{
				return defaultValue;
			}
			try
			{
				return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(strValue);
			}
			catch (Exception)
			{
				// Type converters report a bad value through a plain Exception wrapping the cause.
				return defaultValue;
			}
		}
	}
}
