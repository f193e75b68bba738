// Stand-in for the maker's WelmeLio.Core.IO library: the standard tag numbers of music and image files.
namespace WelmeLio.Core.IO.FileTags
{
	public enum AudioTag
	{
		Title,
		Artist,
		Album,
		TrackNum,
		TrackCount,
		Year,
		Genre,
		Comments,
		Bitrate,
		Duration
	}

	public enum ImageTag
	{
		DateTaken,
		Width,
		Height,
		Orientation,
		ResolutionUnit,
		Artist,
		Description,
		UserComment,
		Make,
		Model,
		FNumber,
		ExposureTime,
		ISOSpeedRatings,
		ExposureBiasValue,
		SubjectDistance,
		FocalLength,
		MaxApertureValue,
		MeterMode,
		LightSource,
		Flash
	}
}
