// Stand-in for the maker's WelmeLio.Core.IO library: MIME type of a file name; hands on to MimeTypesMap (HeyRed.Mime.MimeTypesMap.GetMimeType).
using HeyRed.Mime;
using WelmeLio.Core.IO.FileTags;

namespace WelmeLio.Core.WEB.Common.MIMETypes
{
	public class MIMETypeFileMap
	{
		/// <summary>
		/// The MIME type by the file name's extension only; the file is not opened.
		/// </summary>
		public MIMEType FromFileName(string strFileName)
		{
			return new MIMEType(MimeTypesMap.GetMimeType(strFileName));
		}
	}

	public class MIMEType
	{
		private readonly string _strContentType;

		internal MIMEType(string strContentType)
		{
			_strContentType = strContentType ?? string.Empty;
		}

		/// <summary>
		/// For example "audio/mpeg".
		/// </summary>
		public string ContentType
		{
			get { return _strContentType; }
		}

		/// <summary>
		/// Music for audio/*, Images for image/*, otherwise Unknown.
		/// </summary>
		public FileDisposition MainType
		{
			get
			{
				if (_strContentType.StartsWith("audio/", System.StringComparison.OrdinalIgnoreCase))
					return FileDisposition.Music;
				if (_strContentType.StartsWith("image/", System.StringComparison.OrdinalIgnoreCase))
					return FileDisposition.Images;
				return FileDisposition.Unknown;
			}
		}

		public override string ToString()
		{
			return _strContentType;
		}
	}
}
