// Stand-in for the maker's WelmeLio.Core.Forms library: a shared pool of file and folder icons. Icons are
// drawn here rather than read from the shell: a page for a file, banded in a colour taken from its
// extension, and a closed folder. One icon per extension is kept while any reference to it is open.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace WelmeLio.Core.Forms.Drawing.IconCache
{
	/// <summary>
	/// A counted hold on one cached icon; disposing it releases the hold.
	/// </summary>
	public interface IIconReference : IDisposable
	{
		Icon Image { get; }
	}

	/// <summary>
	/// Icons are 16 pixels square, or 32 when made with largeIcons. A file's icon depends only on
	/// its extension (the text after the last dot of the name), so the named file need not exist.
	/// </summary>
	public class IconCache
	{
		private const string FolderKey = "<folder>";

		private readonly int _size;
		private readonly Dictionary<string, Entry> _entries = new Dictionary<string, Entry>(StringComparer.OrdinalIgnoreCase);

		public IconCache(bool largeIcons)
		{
			_size = largeIcons ? 32 : 16;
		}

		public IIconReference OpenFileIcon(string fileName)
		{
			int dot = (fileName ?? "").LastIndexOf('.');
			string extension = (dot < 0) ? "" : fileName.Substring(dot).ToLowerInvariant();
			return Open(extension);
		}

		public IIconReference OpenSystemIcon_FolderClosed()
		{
			return Open(FolderKey);
		}

		private IIconReference Open(string key)
		{
			lock (_entries)
			{
				Entry entry;
				if (!_entries.TryGetValue(key, out entry))
				{
					entry = new Entry(key, CreateIcon(key));
					_entries.Add(key, entry);
				}
				entry.Count++;
				return new Reference(this, entry);
			}
		}

		private void Release(Entry entry)
		{
			lock (_entries)
			{
				entry.Count--;
				if (entry.Count == 0)
				{
					_entries.Remove(entry.Key);
					entry.Icon.Dispose();
				}
			}
		}

		private Icon CreateIcon(string key)
		{
			using (Bitmap bitmap = new Bitmap(_size, _size, PixelFormat.Format32bppArgb))
			{
				using (Graphics g = Graphics.FromImage(bitmap))
				{
					g.ScaleTransform(_size / 16F, _size / 16F);
					g.SmoothingMode = SmoothingMode.None;
					if (key == FolderKey)
					{
						DrawFolder(g);
					}
					else
					{
						DrawPage(g, key);
					}
				}
				return ToIcon(bitmap);
			}
		}

		private static void DrawFolder(Graphics g)
		{
			using (Brush back = new SolidBrush(Color.FromArgb(230, 180, 60)))
			using (Brush front = new SolidBrush(Color.FromArgb(250, 210, 100)))
			using (Pen outline = new Pen(Color.FromArgb(160, 110, 20)))
			{
				Point[] tab = { new Point(1, 3), new Point(6, 3), new Point(7, 5), new Point(14, 5), new Point(14, 13), new Point(1, 13) };
				g.FillPolygon(back, tab);
				g.FillRectangle(front, 1, 7, 14, 7);
				g.DrawPolygon(outline, tab);
				g.DrawRectangle(outline, 1, 7, 13, 6);
			}
		}

		private static void DrawPage(Graphics g, string extension)
		{
			Point[] page = { new Point(3, 1), new Point(10, 1), new Point(13, 4), new Point(13, 14), new Point(3, 14) };
			g.FillPolygon(Brushes.White, page);
			if (extension.Length > 0)
			{
				// The band's hue is a fixed function of the extension's characters.
				int hash = 0;
				foreach (char c in extension)
				{
					hash = unchecked(hash * 31 + c);
				}
				using (Brush band = new SolidBrush(FromHue((hash & 0x7FFFFFFF) % 360)))
				{
					g.FillRectangle(band, 4, 9, 9, 4);
				}
			}
			using (Pen outline = new Pen(Color.Gray))
			{
				g.DrawPolygon(outline, page);
				g.DrawLines(outline, new[] { new Point(10, 1), new Point(10, 4), new Point(13, 4) });
			}
		}

		private static Color FromHue(int hue)
		{
			// Full saturation, mid brightness, on the six sectors of the colour wheel.
			int sector = hue / 60;
			int rise = (hue % 60) * 200 / 60;
			int fall = 200 - rise;
			switch (sector)
			{
				case 0: return Color.FromArgb(200, rise, 0);
				case 1: return Color.FromArgb(fall, 200, 0);
				case 2: return Color.FromArgb(0, 200, rise);
				case 3: return Color.FromArgb(0, fall, 200);
				case 4: return Color.FromArgb(rise, 0, 200);
				default: return Color.FromArgb(200, 0, fall);
			}
		}

		/// <summary>
		/// Writes the bitmap as a one-image, 32 bits per pixel .ico in memory and loads it, so the
		/// icon owns its data on every platform.
		/// </summary>
		private static Icon ToIcon(Bitmap bitmap)
		{
			int width = bitmap.Width;
			int height = bitmap.Height;
			int maskStride = ((width + 31) / 32) * 4;
			int imageBytes = 40 + width * height * 4 + maskStride * height;

			MemoryStream stream = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(stream);
			// ICONDIR and its one ICONDIRENTRY
			writer.Write((short)0);
			writer.Write((short)1);
			writer.Write((short)1);
			writer.Write((byte)width);
			writer.Write((byte)height);
			writer.Write((byte)0);
			writer.Write((byte)0);
			writer.Write((short)1);
			writer.Write((short)32);
			writer.Write(imageBytes);
			writer.Write(22);
			// BITMAPINFOHEADER; the height counts the colour rows and the mask rows
			writer.Write(40);
			writer.Write(width);
			writer.Write(height * 2);
			writer.Write((short)1);
			writer.Write((short)32);
			writer.Write(0);
			writer.Write(imageBytes - 40);
			writer.Write(0);
			writer.Write(0);
			writer.Write(0);
			writer.Write(0);
			// Colour rows, bottom row first, as BGRA
			for (int y = height - 1; y >= 0; y--)
			{
				for (int x = 0; x < width; x++)
				{
					Color c = bitmap.GetPixel(x, y);
					writer.Write(c.B);
					writer.Write(c.G);
					writer.Write(c.R);
					writer.Write(c.A);
				}
			}
			// Mask rows, bottom row first: a set bit is a transparent pixel
			for (int y = height - 1; y >= 0; y--)
			{
				byte[] row = new byte[maskStride];
				for (int x = 0; x < width; x++)
				{
					if (bitmap.GetPixel(x, y).A == 0)
					{
						row[x / 8] |= (byte)(0x80 >> (x % 8));
					}
				}
				writer.Write(row);
			}
			writer.Flush();
			stream.Position = 0;
			return new Icon(stream);
		}

		private class Entry
		{
			public Entry(string key, Icon icon)
			{
				Key = key;
				Icon = icon;
			}

			public string Key { get; }

			public Icon Icon { get; }

			public int Count;
		}

		private class Reference : IIconReference
		{
			private IconCache _cache;
			private readonly Entry _entry;

			public Reference(IconCache cache, Entry entry)
			{
				_cache = cache;
				_entry = entry;
			}

			public Icon Image
			{
				get { return (_cache != null) ? _entry.Icon : null; }
			}

			public void Dispose()
			{
				if (_cache != null)
				{
					_cache.Release(_entry);
					_cache = null;
				}
			}
		}
	}
}
