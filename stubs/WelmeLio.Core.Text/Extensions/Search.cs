// Stand-in for the maker's WelmeLio.Core.Text library: turning plain and wildcard search text into regular expressions.
using System.Text;

namespace WelmeLio.Core.Text.Extensions
{
	public static class Search
	{
		private const string c_strRegexSpecial = @"\*+?|{}[]()^$.#-";

		/// <summary>
		/// Escapes text so that it matches literally, both in a pattern and inside a character class
		/// ("[" + text.EscapeRegex() + "]").
		/// </summary>
		public static string EscapeRegex(this string strSource)
		{
			if (string.IsNullOrEmpty(strSource))
				return strSource;

			var sbResult = new StringBuilder(strSource.Length * 2);
			foreach (char chNext in strSource)
			{
				switch (chNext)
				{
					case '\t': sbResult.Append(@"\t"); break;
					case '\n': sbResult.Append(@"\n"); break;
					case '\r': sbResult.Append(@"\r"); break;
					case '\f': sbResult.Append(@"\f"); break;
					case ' ': sbResult.Append(@"\ "); break;
					default:
						if (c_strRegexSpecial.IndexOf(chNext) >= 0)
							sbResult.Append('\\');
						sbResult.Append(chNext);
						break;
				}
			}
			return sbResult.ToString();
		}

		/// <summary>
		/// Escapes text for use as a Regex replacement, so that "$" stays a literal dollar sign.
		/// </summary>
		public static string EscapeRegexReplace(this string strSource)
		{
			if (string.IsNullOrEmpty(strSource))
				return strSource;
			return strSource.Replace("$", "$$");
		}

		/// <summary>
		/// A wildcard pattern as regex text: "*" is any run of characters, "?" any one character,
		/// everything else literal ("*.mp?" -> ".*\.mp.").
		/// </summary>
		public static string WildCardToRegexString(string strWildCard)
		{
			if (string.IsNullOrEmpty(strWildCard))
				return strWildCard;

			var sbResult = new StringBuilder(strWildCard.Length * 2);
			foreach (char chNext in strWildCard)
			{
				if (chNext == '*')
					sbResult.Append(".*");
				else if (chNext == '?')
					sbResult.Append('.');
				else
					sbResult.Append(chNext.ToString().EscapeRegex());
			}
			return sbResult.ToString();
		}
	}
}
