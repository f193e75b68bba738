// Stand-in for the maker's WelmeLio.Core.IO library: a set of tag descriptors, one per TagID, in the order added.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace WelmeLio.Core.IO.FileTags
{
	public class TagDescriptorCollection : IEnumerable<TagDescriptor>
	{
		private readonly List<TagDescriptor> _lstDescriptors = new List<TagDescriptor>();
		private readonly Dictionary<TagID, TagDescriptor> _dictDescriptors = new Dictionary<TagID, TagDescriptor>();

		public int Count
		{
			get { return _lstDescriptors.Count; }
		}

		/// <summary>
		/// The descriptor of a tag, or null when the collection does not hold it.
		/// </summary>
		public TagDescriptor this[TagID tidID]
		{
			get
			{
				TagDescriptor tdFound;
				_dictDescriptors.TryGetValue(tidID, out tdFound);
				return tdFound;
			}
		}

		/// <summary>
		/// Adds a descriptor; one already held (same TagID) or null is left out.
		/// </summary>
		public void Add(TagDescriptor tdAdd)
		{
			if (tdAdd == null || _dictDescriptors.ContainsKey(tdAdd.ID))
				return;
			_lstDescriptors.Add(tdAdd);
			_dictDescriptors.Add(tdAdd.ID, tdAdd);
		}

		public bool Contains(TagID tidID)
		{
			return _dictDescriptors.ContainsKey(tidID);
		}

		public IEnumerable<TagID> TagIDs()
		{
			return _lstDescriptors.Select(td => td.ID);
		}

		/// <summary>
		/// One descriptor per AudioTag member, under the Music category.
		/// </summary>
		public void AddStandardAudioTags()
		{
			foreach (AudioTag atTag in Enum.GetValues(typeof(AudioTag)))
				Add(new TagDescriptor(new TagID(FileDisposition.Music, (int)atTag), Describe(atTag)));
		}

		/// <summary>
		/// One descriptor per ImageTag member, under the Images category.
		/// </summary>
		public void AddStandardImageTags()
		{
			foreach (ImageTag itTag in Enum.GetValues(typeof(ImageTag)))
				Add(new TagDescriptor(new TagID(FileDisposition.Images, (int)itTag), Describe(itTag)));
		}

		/// <summary>
		/// The descriptors split by category.
		/// </summary>
		public Dictionary<FileDisposition, TagDescriptorCollection> GetCategorisedIDs()
		{
			var dictResult = new Dictionary<FileDisposition, TagDescriptorCollection>();
			foreach (TagDescriptor tdNext in _lstDescriptors)
			{
				TagDescriptorCollection tdcCategory;
				if (!dictResult.TryGetValue(tdNext.Category, out tdcCategory))
				{
					tdcCategory = new TagDescriptorCollection();
					dictResult.Add(tdNext.Category, tdcCategory);
				}
				tdcCategory.Add(tdNext);
			}
			return dictResult;
		}

		/// <summary>
		/// Two collections are equal when they hold the same tags, whatever their order.
		/// </summary>
		public override bool Equals(object obj)
		{
			var tdcOther = obj as TagDescriptorCollection;
			if (tdcOther == null || tdcOther.Count != Count)
				return false;
			return _dictDescriptors.Keys.All(tdcOther.Contains);
		}

		public override int GetHashCode()
		{
			int intHash = 0;
			foreach (TagID tidNext in _dictDescriptors.Keys)
				intHash ^= tidNext.GetHashCode();
			return intHash;
		}

		public IEnumerator<TagDescriptor> GetEnumerator()
		{
			return _lstDescriptors.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		private static string Describe(AudioTag atTag)
		{
			switch (atTag)
			{
				case AudioTag.TrackNum: return "Track Number";
				case AudioTag.TrackCount: return "Track Count";
				default: return atTag.ToString();
			}
		}

		private static string Describe(ImageTag itTag)
		{
			switch (itTag)
			{
				case ImageTag.DateTaken: return "Date Taken";
				case ImageTag.ResolutionUnit: return "Resolution Unit";
				case ImageTag.UserComment: return "User Comment";
				case ImageTag.Make: return "Camera Make";
				case ImageTag.Model: return "Camera Model";
				case ImageTag.FNumber: return "F-Number";
				case ImageTag.ExposureTime: return "Exposure Time";
				case ImageTag.ISOSpeedRatings: return "ISO Speed";
				case ImageTag.ExposureBiasValue: return "Exposure Bias";
				case ImageTag.SubjectDistance: return "Subject Distance";
				case ImageTag.FocalLength: return "Focal Length";
				case ImageTag.MaxApertureValue: return "Max Aperture";
				case ImageTag.MeterMode: return "Metering Mode";
				case ImageTag.LightSource: return "Light Source";
				default: return itTag.ToString();
			}
		}
	}
}
