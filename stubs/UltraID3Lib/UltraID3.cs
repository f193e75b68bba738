// Stand-in for the UltraID3Lib library: reads a music file's ID3 tags and first MPEG frame; hands on to TagLibSharp.
using System;
using System.Collections.Generic;
using System.Linq;

namespace HundredMilesSoftware.UltraID3Lib
{
	public enum ID3ExceptionLevels
	{
		ExceptionsAll
	}

	/// <summary>
	/// Facts from the first MPEG audio frame.
	/// </summary>
	public class MPEGFrameInfo
	{
		/// <summary>
		/// Kilobits per second, or null when the file has no audio frame.
		/// </summary>
		public int? Bitrate { get; internal set; }
	}

	public class UltraID3
	{
		private readonly List<Exception> _lstExceptions = new List<Exception>();
		private MPEGFrameInfo _mfiFirstFrame = new MPEGFrameInfo();

		public string Title { get; private set; }
		public string Artist { get; private set; }
		public string Album { get; private set; }
		/// <summary>
		/// Null when the tag holds no track number.
		/// </summary>
		public short? TrackNum { get; private set; }
		public short? TrackCount { get; private set; }
		public short? Year { get; private set; }
		public string Genre { get; private set; }
		public string Comments { get; private set; }
		public TimeSpan Duration { get; private set; }

		public MPEGFrameInfo FirstMPEGFrameInfo
		{
			get { return _mfiFirstFrame; }
		}

		/// <summary>
		/// Reads the tags and audio properties of the file; a file that cannot be read throws.
		/// </summary>
		public void Read(string strFileName)
		{
			Clear();
			using (TagLib.File tfRead = TagLib.File.Create(strFileName))
			{
				TagLib.Tag tagRead = tfRead.Tag;
				Title = tagRead.Title;
				Artist = tagRead.JoinedPerformers;
				Album = tagRead.Album;
				TrackNum = ToShort(tagRead.Track);
				TrackCount = ToShort(tagRead.TrackCount);
				Year = ToShort(tagRead.Year);
				Genre = tagRead.JoinedGenres;
				Comments = tagRead.Comment;

				if (tfRead.Properties != null)
				{
					Duration = tfRead.Properties.Duration;
					TagLib.IAudioCodec acFirst = tfRead.Properties.Codecs.OfType<TagLib.Mpeg.AudioHeader>().Cast<TagLib.IAudioCodec>().FirstOrDefault()
						?? tfRead.Properties.Codecs.OfType<TagLib.IAudioCodec>().FirstOrDefault();
					if (acFirst != null && acFirst.AudioBitrate > 0)
						_mfiFirstFrame.Bitrate = acFirst.AudioBitrate;
				}

				// Damage TagLib noticed while reading is kept for GetExceptions.
				if (tfRead.PossiblyCorrupt)
					foreach (string strReason in tfRead.CorruptionReasons)
						_lstExceptions.Add(new TagLib.CorruptFileException(strReason));
			}
		}

		/// <summary>
		/// Problems noticed by the last Read.
		/// </summary>
		public Exception[] GetExceptions(ID3ExceptionLevels elLevel)
		{
			return _lstExceptions.ToArray();
		}

		public void Clear()
		{
			Title = null;
			Artist = null;
			Album = null;
			TrackNum = null;
			TrackCount = null;
			Year = null;
			Genre = null;
			Comments = null;
			Duration = TimeSpan.Zero;
			_mfiFirstFrame = new MPEGFrameInfo();
			_lstExceptions.Clear();
		}

		private static short? ToShort(uint uintValue)
		{
			return uintValue == 0 || uintValue > short.MaxValue ? (short?)null : (short)uintValue;
		}
	}
}
