// Stand-in for the maker's WelmeLio.Core.IO library: EXIF value meanings (numbers as in the EXIF 2.3 standard).
namespace WelmeLio.Core.IO.FileTags.EXIF
{
	public enum Orientation
	{
		Unknown = 0,
		TopLeft = 1,
		TopRight = 2,
		BottomRight = 3,
		BottomLeft = 4,
		LeftTop = 5,
		RightTop = 6,
		RightBottom = 7,
		LeftBottom = 8
	}

	public enum ResolutionUnit
	{
		Unknown = 0,
		None = 1,
		Inches = 2,
		Centimeters = 3
	}

	public enum MeterMode
	{
		Unknown = 0,
		Average = 1,
		CenterWeightedAverage = 2,
		Spot = 3,
		MultiSpot = 4,
		Pattern = 5,
		Partial = 6,
		Other = 255
	}

	public enum LightSource
	{
		Unknown = 0,
		Daylight = 1,
		Fluorescent = 2,
		Tungsten = 3,
		Flash = 4,
		FineWeather = 9,
		CloudyWeather = 10,
		Shade = 11,
		DaylightFluorescent = 12,
		DayWhiteFluorescent = 13,
		CoolWhiteFluorescent = 14,
		WhiteFluorescent = 15,
		StandardLightA = 17,
		StandardLightB = 18,
		StandardLightC = 19,
		D55 = 20,
		D65 = 21,
		D75 = 22,
		D50 = 23,
		ISOStudioTungsten = 24,
		Other = 255
	}

	public enum FlashMode
	{
		NoFlash = 0x00,
		Fired = 0x01,
		FiredNoReturnLight = 0x05,
		FiredReturnLight = 0x07,
		OnNotFired = 0x08,
		OnFired = 0x09,
		OnNoReturnLight = 0x0D,
		OnReturnLight = 0x0F,
		OffNotFired = 0x10,
		OffNotFiredNoReturnLight = 0x14,
		AutoNotFired = 0x18,
		AutoFired = 0x19,
		AutoFiredNoReturnLight = 0x1D,
		AutoFiredReturnLight = 0x1F,
		NoFlashFunction = 0x20,
		OffNoFlashFunction = 0x30,
		FiredRedEyeReduction = 0x41,
		FiredRedEyeReductionNoReturnLight = 0x45,
		FiredRedEyeReductionReturnLight = 0x47,
		OnRedEyeReduction = 0x49,
		OnRedEyeReductionNoReturnLight = 0x4D,
		OnRedEyeReductionReturnLight = 0x4F,
		OffRedEyeReduction = 0x50,
		AutoNotFiredRedEyeReduction = 0x58,
		AutoFiredRedEyeReduction = 0x59,
		AutoFiredRedEyeReductionNoReturnLight = 0x5D,
		AutoFiredRedEyeReductionReturnLight = 0x5F
	}
}
