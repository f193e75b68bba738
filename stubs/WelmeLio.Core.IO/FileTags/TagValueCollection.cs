// Stand-in for the maker's WelmeLio.Core.IO library: the tag values read from one file, with the descriptors they were read for.
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelmeLio.Core.IO.FileTags
{
	public class TagValueCollection
	{
		private readonly Dictionary<TagID, TagValue> _dictValues = new Dictionary<TagID, TagValue>();

		public TagValueCollection()
		{
		}

		/// <summary>
		/// A copy with its own value entries, so changing the copy leaves the source alone.
		/// </summary>
		public TagValueCollection(TagValueCollection tvcSource)
		{
			foreach (TagValue tvNext in tvcSource._dictValues.Values)
				_dictValues.Add(tvNext.ID, new TagValue(tvNext.ID) { Value = tvNext.Value });
			Descriptors = tvcSource.Descriptors;
		}

		/// <summary>
		/// The descriptors the values were last synchronised with.
		/// </summary>
		public TagDescriptorCollection Descriptors { get; set; }

		public int Count
		{
			get { return _dictValues.Count; }
		}

		/// <summary>
		/// The value of a tag; a tag that was not read gives a value entry whose Value is null.
		/// </summary>
		public TagValue this[TagID tidID]
		{
			get
			{
				TagValue tvFound;
				if (_dictValues.TryGetValue(tidID, out tvFound))
					return tvFound;
				return new TagValue(tidID);
			}
		}

		/// <summary>
		/// The entry for a tag (an AudioTag or ImageTag member), made if it is not there yet.
		/// </summary>
		public TagValue Add(FileDisposition fdCategory, Enum enmTag)
		{
			var tidID = new TagID(fdCategory, Convert.ToInt32(enmTag));
			TagValue tvFound;
			if (!_dictValues.TryGetValue(tidID, out tvFound))
			{
				tvFound = new TagValue(tidID);
				_dictValues.Add(tidID, tvFound);
			}
			return tvFound;
		}

		/// <summary>
		/// Takes on the given descriptors and drops values of tags no longer described. Returns true
		/// when a described tag has no value yet, so the file needs reading again.
		/// </summary>
		public bool SyncExternalDescriptors(TagDescriptorCollection tdcDescriptors)
		{
			foreach (TagID tidOld in _dictValues.Keys.Where(tid => !tdcDescriptors.Contains(tid)).ToList())
				_dictValues.Remove(tidOld);

			Descriptors = tdcDescriptors;
			return tdcDescriptors.TagIDs().Any(tid => !_dictValues.ContainsKey(tid));
		}
	}
}
