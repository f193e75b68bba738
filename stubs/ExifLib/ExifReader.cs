// Stand-in for the ExifLib library: reads EXIF tags of an image file; hands on to MetadataExtractor (IFD0 and Exif SubIFD directories).
using System;
using System.Collections.Generic;
using System.Linq;
using MetadataExtractor;
using MetadataExtractor.Formats.Exif;

namespace ExifLib
{
	public class ExifReader : IDisposable
	{
		private IReadOnlyList<Directory> _lstDirectories;

		/// <summary>
		/// Reads the file's metadata at once; a file with no readable image format throws.
		/// </summary>
		public ExifReader(string strFileName)
		{
			_lstDirectories = ImageMetadataReader.ReadMetadata(strFileName)
				.Where(d => d is ExifIfd0Directory || d is ExifSubIfdDirectory)
				.ToList();
		}

		/// <summary>
		/// The value of a tag as T: DateTime for dates, string for text (trailing NULs removed, the
		/// user comment decoded), otherwise the stored value with rationals as double and
		/// one-element arrays as their element. False when the tag is missing or not of type T.
		/// </summary>
		public bool GetTagValue<T>(ExifTags etTag, out T result)
		{
			int intTag = (int)etTag;
			foreach (Directory dirNext in _lstDirectories)
			{
				if (!dirNext.ContainsTag(intTag))
					continue;

				object objValue;
				if (typeof(T) == typeof(DateTime))
				{
					DateTime dtValue;
					// Only text (EXIF "YYYY:MM:DD HH:MM:SS") can be a date; other values are not.
					object objRaw = dirNext.GetObject(intTag);
					if (!(objRaw is StringValue || objRaw is string) || !dirNext.TryGetDateTime(intTag, out dtValue))
						continue;
					objValue = dtValue;
				}
				else if (typeof(T) == typeof(string))
				{
					objValue = etTag == ExifTags.UserComment ? dirNext.GetDescription(intTag) : dirNext.GetString(intTag);
					if (objValue != null)
						objValue = ((string)objValue).TrimEnd('\0');
				}
				else
				{
					objValue = Simplify(dirNext.GetObject(intTag));
				}

				if (objValue is T)
				{
					result = (T)objValue;
					return true;
				}
			}

			result = default(T);
			return false;
		}

		public void Dispose()
		{
			_lstDirectories = null;
		}

		private static object Simplify(object objValue)
		{
			var aryValues = objValue as Array;
			if (aryValues != null && !(objValue is byte[]) && aryValues.Length == 1)
				objValue = aryValues.GetValue(0);

			if (objValue is Rational)
				return ((Rational)objValue).ToDouble();
			if (objValue is StringValue)
				return ((StringValue)objValue).ToString().TrimEnd('\0');
			return objValue;
		}
	}
}
