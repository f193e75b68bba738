/*
 * Reads metadata tags for the session's physical files while a background monitor reports
 * progress. Once per run, the rule set supplies the tag descriptors in use, grouped by file
 * category, and ExecuteReadTags stores them in _dictTagsSelected. For each file whose category has
 * descriptors, cached values are synced against them, and a reread opens the file with an ID3
 * reader for music or an EXIF reader for images. Only the requested tags are added. The process
 * methods read _dictTagsSelected, so they depend on ExecuteReadTags having filled it first, and
 * session load begin and end calls bracket the pass.
 */
using WelmeLio.Core.Architecture.Logging;
using WelmeLio.Core.Architecture.Logging.Extentions;
using WelmeLio.Core.Architecture.Logging.Interface;
using WelmeLio.Core.Architecture.Threading.Background;
using WelmeLio.Core.IO.FileTags;
using HundredMilesSoftware.UltraID3Lib;
using ExifLib;
using System;
using System.Collections.Generic;
using WelmeLio.Core.IO.FileTags.EXIF;

namespace WelmeLio.Renamer.Engine.Job
{
	public class PhysicalFileReadTags
	{

		public void ExecuteReadTags(IMonitor imTask)
		{
			PhysicalFileCollection pfcFilesToGet = null;
			imTask.SetMessageTemplate("Updating tags");

			try
			{
				int i = 0;
				_fsTarget._BGTTags_LoadBegin();
				pfcFilesToGet = _fsTarget.PhysicalFiles;

				// Get all in use tags, sort by category
				_dictTagsSelected = _fsTarget.RuleSet.TagsUsed.GetCategorisedIDs();

				TagDescriptorCollection tdcRules;
				TagValueCollection tvcValues;
				// Progress runs from 1 to Count: file i reports i + 1, so the last file reports
				// exactly the initialised total.
				imTask.Initialise(pfcFilesToGet.Count);
				for (; i < pfcFilesToGet.Count && imTask.IsExecuting(); i++)
				{
					imTask.UpdateProgress(i + 1);
					PhysicalFile pfWork = pfcFilesToGet[i];

					// Files whose category has no descriptors are skipped entirely and keep
					// whatever TagValues they already had.
					if (_dictTagsSelected.TryGetValue(pfWork.FileCategory, out tdcRules) == true)
					{
						tvcValues = pfWork.GetTags();
						// With cached values, the sync result decides whether to reread. With none
						// cached, a read happens only if the category requests at least one tag;
						// otherwise null is stored below.
						if (tvcValues != null ? tvcValues.SyncExternalDescriptors(tdcRules) : tdcRules.Count > 0)
						{
							// either loaded from cache but has changed indexes, or it's not loaded from cache and is not empty.
							if (tvcValues == null) { tvcValues = new TagValueCollection(); }
							ProcessFileTag(pfWork, tvcValues);
							// A read that added nothing is stored as null, so a file with no
							// readable tags carries no collection rather than an empty one.
							if (tvcValues.Count == 0) { tvcValues = null; }
						}
						// This also runs when no reread was needed, reassigning the existing
						// cached collection unchanged.
						pfWork.TagValues = tvcValues;
					}
				}

				_fsTarget._BGTTags_LoadEnd(imTask.IsExecuting());
			}
			catch (Exception ex)
			{
				AppLog.Output.WriteError("Processing File Tags", ex);
				_fsTarget._BGTTags_LoadEnd(true);
			}
		}

		/// <summary>
		/// Fills tvcValues from the file on disk according to its category, and categories other
		/// than music and images add nothing. Any exception is swallowed, so values added before
		/// the failure stay in tvcValues and are still stored by the caller.
		/// </summary>
		private void ProcessFileTag(PhysicalFile pfTag, TagValueCollection tvcValues)
		{
			try
			{
				switch (pfTag.FileCategory)
				{
					case FileDisposition.Music:
						var uidRead = new UltraID3();
						uidRead.Read(pfTag.GetFullPath());
						var ididErrors = uidRead.GetExceptions(ID3ExceptionLevels.ExceptionsAll);
						ProcessMP3Tags(tvcValues, uidRead);
						// The reader is cleared only after every requested value has been copied
						// into the collection.
						uidRead.Clear();
						break;
					case FileDisposition.Images:
						// The using block disposes the EXIF reader once the tags have been copied,
						// including when reading throws.
						using (var epr = new ExifReader(pfTag.GetFullPath()))
						{
							ProcessEXIFTags(tvcValues, epr);
						}
						break;
				}
			}
			catch (Exception)
			{
				// On error the file will remain in it's same status.
			}
		}

		/// <summary>
		/// The indexer is safe from a missing key here because this is only reached for a music
		/// file after TryGetValue found music descriptors. For each requested descriptor, the
		/// matching reader property is added as a value.
		/// </summary>
		private void ProcessMP3Tags(TagValueCollection tvcValues, UltraID3 uidRead)
		{
			var tdcRules = _dictTagsSelected[FileDisposition.Music];
			if (tdcRules != null)
            {
				foreach (var tid in tdcRules.TagIDs())
                {
					// The descriptor ID is read as an AudioTag, and IDs that match no case below
					// add no value.
					AudioTag tag = (AudioTag)tid.ID;

					switch (tag)
					{
						case AudioTag.Title:
							tvcValues.Add(FileDisposition.Music, AudioTag.Title).Value = uidRead.Title;
							break;
						case AudioTag.Artist:
							tvcValues.Add(FileDisposition.Music, AudioTag.Artist).Value = uidRead.Artist;
							break;
						case AudioTag.Album:
							tvcValues.Add(FileDisposition.Music, AudioTag.Album).Value = uidRead.Album;
							break;
						case AudioTag.TrackNum:
							tvcValues.Add(FileDisposition.Music, AudioTag.TrackNum).Value = uidRead.TrackNum;
							break;
						case AudioTag.TrackCount:
							tvcValues.Add(FileDisposition.Music, AudioTag.TrackCount).Value = uidRead.TrackCount;
							break;
						case AudioTag.Year:
							tvcValues.Add(FileDisposition.Music, AudioTag.Year).Value = uidRead.Year;
							break;
						case AudioTag.Genre:
							tvcValues.Add(FileDisposition.Music, AudioTag.Genre).Value = uidRead.Genre;
							break;
						case AudioTag.Comments:
							tvcValues.Add(FileDisposition.Music, AudioTag.Comments).Value = uidRead.Comments;
							break;
						case AudioTag.Bitrate:
							// Bitrate is taken from the first MPEG frame the reader found, not
							// averaged over the file.
							tvcValues.Add(FileDisposition.Music, AudioTag.Bitrate).Value = uidRead.FirstMPEGFrameInfo.Bitrate;
							break;
						case AudioTag.Duration:
							tvcValues.Add(FileDisposition.Music, AudioTag.Duration).Value = uidRead.Duration;
							break;
					}
				}
            }
		}

		/// <summary>
		/// Mirrors ProcessMP3Tags for images: it is reached only after image descriptors were
		/// found, and each requested ImageTag maps to one EXIF tag read through the static helpers.
		/// </summary>
		private void ProcessEXIFTags(TagValueCollection tvcValues, ExifReader epcTags)
		{
			var tdcRules = _dictTagsSelected[FileDisposition.Images];
			if (tdcRules != null)
            {
				// Exif tags
				foreach (var tid in tdcRules.TagIDs())
                {
					var tag = (ImageTag)tid.ID;
					switch (tag)
					{
						case ImageTag.DateTaken:
							// DateTaken uses the DateTimeOriginal tag and stores null when the
							// image lacks it.
							tvcValues.Add(FileDisposition.Images, ImageTag.DateTaken).Value = GetDateTimeValue(epcTags, ExifTags.DateTimeOriginal);
							break;
						case ImageTag.Width:
							tvcValues.Add(FileDisposition.Images, ImageTag.Width).Value = GetExifValue(epcTags, ExifTags.PixelXDimension);
							break;
						case ImageTag.Height:
							tvcValues.Add(FileDisposition.Images, ImageTag.Height).Value = GetExifValue(epcTags, ExifTags.PixelYDimension);
							break;
						case ImageTag.Orientation:
							// Enum-valued tags go through GetExifEnum, so a missing tag becomes 0
							// cast to the target enum rather than null.
							tvcValues.Add(FileDisposition.Images, ImageTag.Orientation).Value = (Orientation)GetExifEnum(epcTags, ExifTags.Orientation);
							break;
						case ImageTag.ResolutionUnit:
							tvcValues.Add(FileDisposition.Images, ImageTag.ResolutionUnit).Value = (ResolutionUnit)GetExifEnum(epcTags, ExifTags.ResolutionUnit);
							break;
						case ImageTag.Artist:
							tvcValues.Add(FileDisposition.Images, ImageTag.Artist).Value = GetExifValue(epcTags, ExifTags.Artist);
							break;
						case ImageTag.Description:
							// Text tags go through GetExifString, which trims surrounding
							// whitespace and gives null when the tag is absent.
							tvcValues.Add(FileDisposition.Images, ImageTag.Description).Value = GetExifString(epcTags, ExifTags.ImageDescription);
							break;
						case ImageTag.UserComment:
							tvcValues.Add(FileDisposition.Images, ImageTag.UserComment).Value = GetExifString(epcTags, ExifTags.UserComment);
							break;
						case ImageTag.Make:
							tvcValues.Add(FileDisposition.Images, ImageTag.Make).Value = GetExifString(epcTags, ExifTags.Make);
							break;
						case ImageTag.Model:
							tvcValues.Add(FileDisposition.Images, ImageTag.Model).Value = GetExifString(epcTags, ExifTags.Model);
							break;
						case ImageTag.FNumber:
							tvcValues.Add(FileDisposition.Images, ImageTag.FNumber).Value = GetExifValue(epcTags, ExifTags.FNumber);
							break;
						case ImageTag.ExposureTime:
							tvcValues.Add(FileDisposition.Images, ImageTag.ExposureTime).Value = GetExifValue(epcTags, ExifTags.ExposureTime);
							break;
						case ImageTag.ISOSpeedRatings:
							tvcValues.Add(FileDisposition.Images, ImageTag.ISOSpeedRatings).Value = GetExifValue(epcTags, ExifTags.ISOSpeedRatings);
							break;
						case ImageTag.ExposureBiasValue:
							tvcValues.Add(FileDisposition.Images, ImageTag.ExposureBiasValue).Value = GetExifValue(epcTags, ExifTags.ExposureBiasValue);
							break;
						case ImageTag.SubjectDistance:
							tvcValues.Add(FileDisposition.Images, ImageTag.SubjectDistance).Value = GetExifValue(epcTags, ExifTags.SubjectDistance);
							break;
						case ImageTag.FocalLength:
							tvcValues.Add(FileDisposition.Images, ImageTag.FocalLength).Value = GetExifValue(epcTags, ExifTags.FocalLength);
							break;
						case ImageTag.MaxApertureValue:
							tvcValues.Add(FileDisposition.Images, ImageTag.MaxApertureValue).Value = GetExifValue(epcTags, ExifTags.MaxApertureValue);
							break;
						case ImageTag.MeterMode:
							tvcValues.Add(FileDisposition.Images, ImageTag.MeterMode).Value = (MeterMode)GetExifEnum(epcTags, ExifTags.MeteringMode);
							break;
						case ImageTag.LightSource:
							tvcValues.Add(FileDisposition.Images, ImageTag.LightSource).Value = (LightSource)GetExifEnum(epcTags, ExifTags.LightSource);
							break;
						case ImageTag.Flash:
							tvcValues.Add(FileDisposition.Images, ImageTag.Flash).Value = (FlashMode)GetExifEnum(epcTags, ExifTags.Flash);
							break;
					}
				}
			}
		}

		#region Static Reader Functions

		/// <summary>
		/// Each helper asks the reader for one tag and maps a failed lookup to null, or to 0 for
		/// enums, so callers never see an exception for a missing tag.
		/// </summary>
		private static DateTime? GetDateTimeValue(ExifReader erReader, ExifTags tidTag)
		{
			if (erReader.GetTagValue(tidTag, out DateTime dtgTag) == true)
			{
				return dtgTag;
			}
			return null;
		}

		private static string GetExifString(ExifReader erReader, ExifTags tidTag)
		{
			if (erReader.GetTagValue(tidTag, out string strTag) == true)
			{
				return strTag.Trim();
			}
			return null;
		}

		private static object GetExifValue(ExifReader erReader, ExifTags tidTag)
		{
			if (erReader.GetTagValue(tidTag, out object objTag) == true)
			{
				return objTag;
			}
			return null;
		}

		private static int GetExifEnum(ExifReader erReader, ExifTags tidTag)
		{
			if (erReader.GetTagValue(tidTag, out object objTag) == true)
			{
				// Convert.ChangeType turns whatever numeric type the reader returned into int; for
				// example, a boxed ushort 6 becomes 6 before the caller casts it to an enum.
				return (int)Convert.ChangeType(objTag, typeof(int));
			}
			return 0;
		}
		#endregion

		#region Fields
		private readonly Session _fsTarget;
		/// <summary>
		/// Category-to-descriptors map rebuilt at the start of each ExecuteReadTags run and read by
		/// both process methods during that run.
		/// </summary>
		private Dictionary<FileDisposition, TagDescriptorCollection> _dictTagsSelected;

		#endregion

		#region Constructors

		internal PhysicalFileReadTags(Session fsTarget)
		{
			_fsTarget = fsTarget;
		}
		#endregion
	}
}
