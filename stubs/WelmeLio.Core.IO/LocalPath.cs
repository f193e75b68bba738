// Stand-in for the maker's WelmeLio.Core.IO library: paths relative to an anchor folder; hands on to System.IO.Path.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace WelmeLio.Core.IO
{
	public static class LocalPath
	{
		/// <summary>
		/// strPath made absolute against the anchor folder; a rooted strPath stays as it is
		/// (anchor "C:\a\b", path "..\c" -> "C:\a\c").
		/// </summary>
		public static string FullPath(string strAnchor, string strPath)
		{
			return Path.GetFullPath(Path.Combine(strAnchor, strPath));
		}

		/// <summary>
		/// strFullPath as seen from the anchor folder (anchor "C:\a\b", path "C:\a\c\d" -> "..\c\d").
		/// A path on another root is returned in full; the anchor itself gives ".".
		/// </summary>
		public static string RelativePath(string strAnchor, string strFullPath)
		{
			string[] astrAnchor = Split(Path.GetFullPath(strAnchor));
			string[] astrTarget = Split(Path.GetFullPath(strFullPath));
			StringComparison scCompare = Path.DirectorySeparatorChar == '\\' ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;

			int intCommon = 0;
			while (intCommon < astrAnchor.Length && intCommon < astrTarget.Length
				&& string.Equals(astrAnchor[intCommon], astrTarget[intCommon], scCompare))
				intCommon++;

			if (intCommon == 0)
				return strFullPath;

			var lstParts = new List<string>();
			for (int i = intCommon; i < astrAnchor.Length; i++)
				lstParts.Add("..");
			for (int i = intCommon; i < astrTarget.Length; i++)
				lstParts.Add(astrTarget[i]);

			return lstParts.Count == 0 ? "." : string.Join(Path.DirectorySeparatorChar.ToString(), lstParts);
		}

		private static string[] Split(string strPath)
		{
			var lstParts = new List<string>();
			var sbPart = new StringBuilder();
			for (int i = 0; i < strPath.Length; i++)
			{
				char chNext = strPath[i];
				if (chNext == Path.DirectorySeparatorChar || chNext == Path.AltDirectorySeparatorChar)
				{
					// The root ("C:" or "/") counts as the first part, so paths on other roots share nothing.
					if (sbPart.Length > 0 || lstParts.Count == 0)
						lstParts.Add(sbPart.Length > 0 ? sbPart.ToString() : chNext.ToString());
					sbPart.Length = 0;
				}
				else
				{
					sbPart.Append(chNext);
				}
			}
			if (sbPart.Length > 0)
				lstParts.Add(sbPart.ToString());
			return lstParts.ToArray();
		}
	}
}
