/*
 * Checks the rules that put music and image tag values into file names, on MP3 and JPEG files
 * built in the test, with TagLib writing their tags. TagRule turns a category and a tag enum into
 * a Rule_FileTagAdd. Each test runs a session over a temporary folder and compares the resulting
 * names, except the last, which watches the session's tag loading events.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;

using WelmeLio.Core.IO.FileTags;
using WelmeLio.Renamer.Engine;
using WelmeLio.Renamer.Engine.Rules;
using Xunit;

namespace Renamer.Tests
{
	/// <summary>The Add Music Tag and Add Image Tag rules, on small MP3 and JPEG files made here.</summary>
	public class MediaTagTests
	{
		private static Rule_FileTagAdd TagRule(FileDisposition category, Enum tag, AddTextAction.Action position = AddTextAction.Action.AddFront)
		{
			// The tag is identified by its category and the enum's integer value; the position
			// defaults to the front of the name.
			var rule = new Rule_FileTagAdd { Category = category, Tag = new TagID(category, Convert.ToInt32(tag)) };
			rule.Position.TextAction = position;
			return rule;
		}

		/// <summary>Ten MPEG-1 Layer III frames (128 kbit/s, 44.1 kHz, silent), then ID3 tags when given.</summary>
		private static void Mp3(string path, string artist, string title)
		{
			// 417 bytes is one frame at these rates: 144 × 128000 / 44100 = 417.96, rounded down
			// with no padding. The remaining bytes of each frame stay zero.
			var frame = new byte[417];
			frame[0] = 0xFF; frame[1] = 0xFB; frame[2] = 0x90;
			using (var stream = File.Create(path))
				for (int i = 0; i < 10; i++)
					stream.Write(frame, 0, frame.Length);
			// TagLib writes the tags into the file just written; a null artist leaves the
			// performers unset, so two.mp3 has no artist.
			using (var file = TagLib.File.Create(path))
			{
				if (artist != null) file.Tag.Performers = new[] { artist };
				file.Tag.Title = title;
				file.Save();
			}
		}

		[Fact]
		public void MusicTagsRenameMp3Files()
		{
			using (var tmp = new TempFolder())
			{
				Mp3(Path.Combine(tmp.Path, "one.mp3"), "Band", "Song");
				Mp3(Path.Combine(tmp.Path, "two.mp3"), null, "Tune");
				tmp.File("notes.txt");
				var artist = TagRule(FileDisposition.Music, AudioTag.Artist);
				// Used as the artist of two.mp3, which has none.
				artist.EmptyText = "Nobody";

				var jobs = SessionRun.Run(tmp.Path, SessionRun.Rules(artist, TagRule(FileDisposition.Music, AudioTag.Title, AddTextAction.Action.AddEnd)));

				Assert.Equal(0, jobs.ErroredCount);
				// Parts are joined with " - ": the artist goes in front, the title at the end, and
				// notes.txt, not a music file, keeps its name.
				Assert.Equal(new[] { "Band - one - Song.mp3", "Nobody - two - Tune.mp3", "notes.txt" }, tmp.Names());
			}
		}

		[Fact]
		public void ImageTagsRenameJpegFiles()
		{
			var culture = CultureInfo.CurrentCulture;
			try
			{
				// The invariant culture fixes the date format, so the date reads 03/04/2021
				// 05:06:07 whatever the machine's culture; the finally block restores the previous
				// culture.
				CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
				using (var tmp = new TempFolder())
				{
					string path = Path.Combine(tmp.Path, "photo.jpg");
					using (var bitmap = new Bitmap(2, 2))
						bitmap.Save(path, ImageFormat.Jpeg);
					using (var file = TagLib.File.Create(path))
					{
						// Gets the TIFF IFD tag, creating it when the JPEG has none, and sets the
						// model and date that the two rules read.
						var exif = (TagLib.Image.ImageTag)file.GetTag(TagLib.TagTypes.TiffIFD, true);
						exif.Model = "Cam";
						exif.DateTime = new DateTime(2021, 3, 4, 5, 6, 7);
						file.Save();
					}

					SessionRun.Run(tmp.Path, SessionRun.Rules(TagRule(FileDisposition.Images, ImageTag.DateTaken),
						TagRule(FileDisposition.Images, ImageTag.Model, AddTextAction.Action.AddEnd)));

					// The date's '/' cannot stand in a file name and comes out as '-'.
					Assert.Equal(new[] { "03-04-2021 05:06:07 - photo - Cam.jpg" }, tmp.Names());
				}
			}
			finally
			{
				CultureInfo.CurrentCulture = culture;
			}
		}

		[Fact]
		public void NoTagsAreReadForDirectories()
		{
			using (var tmp = new TempFolder())
			{
				Directory.CreateDirectory(Path.Combine(tmp.Path, "album"));
				Mp3(Path.Combine(tmp.Path, "one.mp3"), "Band", "Song");
				var session = SessionRun.Prepare(tmp.Path, SessionRun.Rules(TagRule(FileDisposition.Music, AudioTag.Artist)),
					entities: PhysicalFileCollection.FileSystemFilter.Directories);
				int loads = 0;
				// Counts TagUpdateBegin raises to see whether tags were loaded at all.
				session.TagUpdateBegin += (sender, e) => loads++;

				session.LoadTagsDirect();
				// With only the album folder listed, no tags load and there are no jobs.
				Assert.Equal(0, loads);
				Assert.Equal(0, session.GetRenameJobList().Count);

				// The same session reads them once it lists files.
				session.PhysicalFiles.EntityFilter = PhysicalFileCollection.FileSystemFilter.Files;
				session.PhysicalRefreshDirect();
				session.LoadTagsDirect();
				// After switching to files and relisting, one.mp3 is listed and a load begins
				// once.
				Assert.Equal(1, loads);
			}
		}
	}
}
