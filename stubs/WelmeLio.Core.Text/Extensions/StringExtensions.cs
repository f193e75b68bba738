// Stand-in for the maker's WelmeLio.Core.Text library: string helpers for display text and letter case.
using System.Globalization;
using System.Text;

namespace WelmeLio.Core.Text.Extensions
{
	public static class StringExtensions
	{
		/// <summary>
		/// Makes a name readable: underscores become spaces and a space goes between a lower-case
		/// letter or digit and the capital after it ("General_long_time" -> "General long time",
		/// "TopLeft" -> "Top Left").
		/// </summary>
		public static string AddSpaces(this string strSource)
		{
			if (string.IsNullOrEmpty(strSource))
				return strSource;

			var sbResult = new StringBuilder(strSource.Length + 8);
			for (int i = 0; i < strSource.Length; i++)
			{
				char chNext = strSource[i];
				if (chNext == '_')
				{
					sbResult.Append(' ');
					continue;
				}
				if (i > 0 && char.IsUpper(chNext) && (char.IsLower(strSource[i - 1]) || char.IsDigit(strSource[i - 1])))
					sbResult.Append(' ');
				sbResult.Append(chNext);
			}
			return sbResult.ToString();
		}

		/// <summary>
		/// Every word starts with a capital and the rest is lower case ("the BIG day" -> "The Big Day").
		/// </summary>
		public static string CaseTitle(this string strSource)
		{
			if (string.IsNullOrEmpty(strSource))
				return strSource;
			return strSource.ToLower().CaseCapitalise();
		}

		/// <summary>
		/// Only the first letter of each sentence is a capital ("the BIG day. it rained" -> "The big day. It rained").
		/// </summary>
		public static string CaseSentence(this string strSource)
		{
			if (string.IsNullOrEmpty(strSource))
				return strSource;

			char[] achText = strSource.ToLower().ToCharArray();
			bool bSentenceStart = true;
			for (int i = 0; i < achText.Length; i++)
			{
				char chNext = achText[i];
				if (bSentenceStart && char.IsLetter(chNext))
				{
					achText[i] = char.ToUpper(chNext, CultureInfo.CurrentCulture);
					bSentenceStart = false;
				}
				else if (chNext == '.' || chNext == '!' || chNext == '?')
				{
					// A new sentence starts only after the stop and a space.
					bSentenceStart = i + 1 < achText.Length && char.IsWhiteSpace(achText[i + 1]);
				}
				else if (char.IsLetterOrDigit(chNext))
				{
					bSentenceStart = false;
				}
			}
			return new string(achText);
		}

		/// <summary>
		/// The first letter of every word becomes a capital; other letters are left as they are
		/// ("the BIG day" -> "The BIG Day").
		/// </summary>
		public static string CaseCapitalise(this string strSource)
		{
			if (string.IsNullOrEmpty(strSource))
				return strSource;

			char[] achText = strSource.ToCharArray();
			for (int i = 0; i < achText.Length; i++)
			{
				// A word starts at a letter that follows neither a letter, a digit nor an apostrophe.
				if (char.IsLetter(achText[i]) && (i == 0 || !(char.IsLetterOrDigit(achText[i - 1]) || achText[i - 1] == '\'')))
					achText[i] = char.ToUpper(achText[i], CultureInfo.CurrentCulture);
			}
			return new string(achText);
		}
	}
}
