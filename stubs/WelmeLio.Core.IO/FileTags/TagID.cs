// Stand-in for the maker's WelmeLio.Core.IO library: names one tag (category + number); saved in rule sets by XmlSerializer.
using System;

namespace WelmeLio.Core.IO.FileTags
{
	public class TagID : IEquatable<TagID>
	{
		/// <summary>
		/// For XmlSerializer.
		/// </summary>
		public TagID()
		{
		}

		public TagID(FileDisposition fdCategory, int intID)
		{
			Category = fdCategory;
			ID = intID;
		}

		public FileDisposition Category { get; set; }

		/// <summary>
		/// The AudioTag or ImageTag number, by Category.
		/// </summary>
		public int ID { get; set; }

		public bool Equals(TagID tidOther)
		{
			return tidOther != null && tidOther.Category == Category && tidOther.ID == ID;
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as TagID);
		}

		public override int GetHashCode()
		{
			return ((int)Category * 397) ^ ID;
		}

		public override string ToString()
		{
			switch (Category)
			{
				case FileDisposition.Music:
					return Category + "." + (AudioTag)ID;
				case FileDisposition.Images:
					return Category + "." + (ImageTag)ID;
				default:
					return Category + "." + ID;
			}
		}
	}
}
