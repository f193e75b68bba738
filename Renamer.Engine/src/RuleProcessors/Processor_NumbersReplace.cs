using Welmelio.Renamer.Engine.Shared;

using WelmeLio.Core.Text.Common;

using System;
using System.Text;
using System.Globalization;
using System.Text.RegularExpressions;

namespace WelmeLio.Renamer.Engine.RuleProcessors
{
	/// <summary>
	/// Finds numbers in a name by value, by position or all of them, and rewrites each match with
	/// arithmetic, fixed text or a new format.
	/// </summary>
	public class Processor_NumbersReplace : Processor_Base
	{
		private readonly Rules.Rule_NumbersReplace.ReplaceMatch  m_rmMatch;
		private readonly string                m_strNumberFind;
		private readonly bool                  m_bMatchWholeNumber;
		private readonly NumberFormat          m_formatFind;
		private readonly CultureInfo            m_ciParseRegion;

		private readonly int                   m_intOffset;
		private readonly Rules.Rule_NumbersReplace.OffsetPosition  m_opOffsetAnchor;

		private readonly Rules.Rule_NumbersReplace.ReplaceOperation     m_roAction;
		private readonly string                      m_strNumberReplace;
		private readonly decimal?                    m_decReplace;

		private readonly int                    m_nDigits;
		private readonly int				    m_nDecimalPlaces;

		private readonly NumberFormat          m_formatReplace;
		private readonly CultureInfo            m_ciFormatRegion;


		private decimal                       m_decFind;
		private readonly StringBuilder m_sbBuffer = new StringBuilder();

		private Regex m_reNumber;
		private string m_strFormat;

		public Processor_NumbersReplace(RenameFileCollection rfcFiles, Rules.Rule_NumbersReplace rbBuild) : base(rfcFiles, rbBuild)
		{
			m_rmMatch				= rbBuild.Match;
			m_strNumberFind			= rbBuild.NumberFindName;
			m_bMatchWholeNumber		= rbBuild.MatchWholeNumber;
			m_formatFind			= rbBuild.FormatFind;
			m_ciParseRegion				= rbBuild.ParseRegion;

			m_intOffset				= rbBuild.Offset;
			m_opOffsetAnchor		= rbBuild.OffsetAnchor;

			m_roAction				= rbBuild.Action;
			m_strNumberReplace		= rbBuild.NumberReplaceName;
			m_decReplace			= rbBuild.NumberReplace;

			m_nDigits				= rbBuild.Digits;
			m_nDecimalPlaces		= rbBuild.DecimalPlaces;
			m_formatReplace			= rbBuild.FormatReplace;
			m_ciFormatRegion			= rbBuild.FormatRegion;

			Initialize();
		}

		protected override string ProcessString(ProcessorContext fiFile, string strSource)
		{
			// Matching on a number with no number given would compare against zero, so the name is
			// left unchanged instead.
			if (m_rmMatch == Rules.Rule_NumbersReplace.ReplaceMatch.Number && string.IsNullOrEmpty(m_strNumberFind))
			{
				return strSource;
			}

			MatchCollection mcItems;
			Group grp;
			int nPosMatch			= -1;
			int nPosLast			= 0;
			string strFind;
			decimal dFind = 0;

			// Clear the buffer.
			m_sbBuffer.Length = 0;

			// Parse the item.
			mcItems = m_reNumber.Matches(strSource);

			// Do we use the offset to find the number?
			if (m_rmMatch == Rules.Rule_NumbersReplace.ReplaceMatch.Offset)
			{
				// What is the offset anchored to?
				switch (m_opOffsetAnchor)
				{
					case Rules.Rule_NumbersReplace.OffsetPosition.Front:
						// Position chosen by offset from the front.
						nPosMatch = m_intOffset;
						break;
					case Rules.Rule_NumbersReplace.OffsetPosition.End:
						// Position chosen by offset from the end.
						nPosMatch = mcItems.Count - m_intOffset - 1;
						break;
				}
			}

			// Loop for all the characters.
			for (int i = 0; i < mcItems.Count; i++, nPosLast = (grp.Index + grp.Length))
			{
				grp = mcItems[i].Groups["num"];
				strFind = grp.Value;
				bool bMatch = false;
				// Append the preceding text.
				m_sbBuffer.Append(strSource.Substring(nPosLast, grp.Index - nPosLast));

				if (!string.IsNullOrEmpty(strFind))
				{
					// Convert the number we found to a decimal so we can do mathematics on it.
					switch (m_formatFind)
					{
						case NumberFormat.Whole:
						case NumberFormat.Decimal:
							// A failed parse leaves dFind at zero, so unparsable text can still
							// match a find value of zero.
							decimal.TryParse(strFind, NumberStyles.Number, m_ciParseRegion, out dFind);
							break;
						case NumberFormat.Roman_Numeral:
							dFind = RomanNumeral.From(strFind);
							break;
					}
					// Should we replace this number?
					switch (m_rmMatch)
					{
						case Rules.Rule_NumbersReplace.ReplaceMatch.Number:
							// Match on this specific number.
							bMatch = (dFind == m_decFind);
							break;
						case Rules.Rule_NumbersReplace.ReplaceMatch.Offset:
							// Match on this specific offset.
							bMatch = (i == nPosMatch);
							break;
						case Rules.Rule_NumbersReplace.ReplaceMatch.All:
							// Match any number.
							bMatch = true;
							break;
					}
				}
				if (bMatch)
				{
					if (m_decReplace != null)
					{
						switch (m_roAction)
						{
							case Rules.Rule_NumbersReplace.ReplaceOperation.Replace:
								dFind = (decimal)m_decReplace;
								break;
							case Rules.Rule_NumbersReplace.ReplaceOperation.Add:
								dFind += (decimal)m_decReplace;
								break;
							case Rules.Rule_NumbersReplace.ReplaceOperation.Subtract:
								dFind -= (decimal)m_decReplace;
								break;
							case Rules.Rule_NumbersReplace.ReplaceOperation.Multiply:
								dFind *= (decimal)m_decReplace;
								break;
							case Rules.Rule_NumbersReplace.ReplaceOperation.Divide:
								// Division by zero is skipped and the found value is written back
								// unchanged in the replacement format.
								if (m_decReplace != 0)
								{
									dFind /= (decimal)m_decReplace;
								}
								break;
							case Rules.Rule_NumbersReplace.ReplaceOperation.Keep_Match:
								// Leave as is.
								break;
						}
						switch (m_formatReplace)
						{
							case NumberFormat.Whole:
							case NumberFormat.Decimal:
								m_sbBuffer.AppendFormat(m_ciFormatRegion, m_strFormat, dFind);
								break;
							case NumberFormat.Roman_Numeral:
								// The value is truncated to an int before conversion, so 4.7
								// becomes IV.
								m_sbBuffer.Append(RomanNumeral.To((int)dFind));
								break;
						}
					}
					else
					{
						// With no numeric replacement, only Replace writes the replacement text;
						// every other action keeps the matched number as it is.
						switch (m_roAction)
						{
							case Rules.Rule_NumbersReplace.ReplaceOperation.Keep_Match:
								// Leave as is.
								m_sbBuffer.Append(strFind);
								break;
							case Rules.Rule_NumbersReplace.ReplaceOperation.Add:
							case Rules.Rule_NumbersReplace.ReplaceOperation.Subtract:
							case Rules.Rule_NumbersReplace.ReplaceOperation.Multiply:
							case Rules.Rule_NumbersReplace.ReplaceOperation.Divide:
								// Leave as is.
								m_sbBuffer.Append(strFind);
								break;
							case Rules.Rule_NumbersReplace.ReplaceOperation.Replace:
								// Replace the number with the specified text.
								m_sbBuffer.Append(m_strNumberReplace);
								break;
						}
					}
				}
				else
				{
					// Not supposed to be replaced, restore the find value.
					m_sbBuffer.Append(strFind);
				}
			}
			// Append the final part of the file.
			m_sbBuffer.Append(strSource.Substring(nPosLast, strSource.Length - nPosLast));

			return m_sbBuffer.ToString();
		}

		private void Initialize()
		{
			// Convert the number to a decimal to make comparison easier.
			switch (m_formatFind)
			{
				case NumberFormat.Whole:
				case NumberFormat.Decimal:
					// A failed parse leaves the find value at zero.
					decimal.TryParse(m_strNumberFind, NumberStyles.Number, m_ciParseRegion, out m_decFind);
					break;
				case NumberFormat.Roman_Numeral:
					m_decFind = RomanNumeral.From(m_strNumberFind);
					break;
			}

			// Set up for the regular expression.
			m_sbBuffer.Length = 0;
			// Word boundaries stop the expression matching part of a longer number or a word, e.g.
			// "12" inside "A12".
			if (m_bMatchWholeNumber)
			{
				m_sbBuffer.Append(@"\b");
			}
			m_sbBuffer.Append("(?<num>");
			m_sbBuffer.Append(NumberHelper.GetNumberMatchExpression(m_formatFind, m_ciParseRegion));
			m_sbBuffer.Append(")");
			if (m_bMatchWholeNumber)
			{
				m_sbBuffer.Append(@"\b");
			}
			m_reNumber = new Regex(m_sbBuffer.ToString(), RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);

			// Set up the replacement format.
			m_sbBuffer.Length = 0;
			switch (m_formatReplace)
			{
				case NumberFormat.Whole:
					// Builds a composite format such as "{0:000}" for three digits, which pads 7
					// to "007"; with no digits set it is "{0:0}", so the number is still whole.
					m_sbBuffer.Append("{0");
					if (m_nDigits > 0)
					{
						m_sbBuffer.Append(":");
						m_sbBuffer.Append('0', m_nDigits);
					}
					else
					{
						m_sbBuffer.Append(":0");
					}
					m_sbBuffer.Append("}");
					break;
				case NumberFormat.Decimal:
					m_sbBuffer.Append("{0");
					// Decimal format with 2 digits and 1 place gives "{0:00.0}", so 3.14 becomes
					// "03.1"; with neither set it is "{0}".
					if (m_nDigits > 0 || m_nDecimalPlaces > 0)
					{
						m_sbBuffer.Append(":");
					}
					if (m_nDigits > 0)
					{
						m_sbBuffer.Append('0', m_nDigits);
					}
					if (m_nDecimalPlaces > 0)
					{
						m_sbBuffer.Append(".");
						m_sbBuffer.Append('0', m_nDecimalPlaces);
					}
					m_sbBuffer.Append("}");
					break;
			}
			m_strFormat = m_sbBuffer.ToString();
		}
	}
}
