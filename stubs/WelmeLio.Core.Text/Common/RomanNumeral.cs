// Stand-in for the maker's WelmeLio.Core.Text library: Roman numeral conversion.
using System.Text;

namespace WelmeLio.Core.Text.Common
{
	public static class RomanNumeral
	{
		private static readonly int[] s_aintValues = { 1000, 900, 500, 400, 100, 90, 50, 40, 10, 9, 5, 4, 1 };
		private static readonly string[] s_astrNumerals = { "M", "CM", "D", "CD", "C", "XC", "L", "XL", "X", "IX", "V", "IV", "I" };

		/// <summary>
		/// 1994 -> "MCMXCIV". Roman numerals have no zero, so 0 gives an empty string; a negative
		/// number gets a leading minus.
		/// </summary>
		public static string To(int intValue)
		{
			if (intValue < 0)
				return "-" + To(-intValue);

			var sbResult = new StringBuilder();
			for (int i = 0; i < s_aintValues.Length; i++)
			{
				while (intValue >= s_aintValues[i])
				{
					sbResult.Append(s_astrNumerals[i]);
					intValue -= s_aintValues[i];
				}
			}
			return sbResult.ToString();
		}

		/// <summary>
		/// "mcmxciv" or "MCMXCIV" -> 1994. A smaller numeral before a larger one is subtracted.
		/// Text with anything other than Roman numerals gives 0.
		/// </summary>
		public static int From(string strNumeral)
		{
			if (string.IsNullOrEmpty(strNumeral))
				return 0;

			string strUpper = strNumeral.Trim().ToUpperInvariant();
			int intTotal = 0;
			for (int i = 0; i < strUpper.Length; i++)
			{
				int intValue = DigitValue(strUpper[i]);
				if (intValue == 0)
					return 0;
				if (i + 1 < strUpper.Length && intValue < DigitValue(strUpper[i + 1]))
					intTotal -= intValue;
				else
					intTotal += intValue;
			}
			return intTotal;
		}

		private static int DigitValue(char chDigit)
		{
			switch (chDigit)
			{
				case 'I': return 1;
				case 'V': return 5;
				case 'X': return 10;
				case 'L': return 50;
				case 'C': return 100;
				case 'D': return 500;
				case 'M': return 1000;
				default: return 0;
			}
		}
	}
}
