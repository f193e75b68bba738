// Stand-in for the maker's WelmeLio.Core.Forms library: a Panel whose background is a gradient of shades
// of its BackColor.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WelmeLio.Core.Forms.Controls
{
	/// <summary>
	/// The background runs along Direction from a darker shade of BackColor to a lighter one and back:
	/// the lightest shade lies at Angle (a fraction 0..1 of the way along), and Contrast (0..1) is how
	/// far the shades move from BackColor towards black and white.
	/// </summary>
	public class ShadedPanel : Panel
	{
		private float _angle = 0.5F;
		private float _contrast = 0.1F;
		private LinearGradientMode _direction = LinearGradientMode.Vertical;

		public ShadedPanel()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
		}

		public float Angle
		{
			get { return _angle; }
			set { _angle = value; Invalidate(); }
		}

		public float Contrast
		{
			get { return _contrast; }
			set { _contrast = value; Invalidate(); }
		}

		public LinearGradientMode Direction
		{
			get { return _direction; }
			set { _direction = value; Invalidate(); }
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			Rectangle bounds = ClientRectangle;
			if (bounds.Width <= 0 || bounds.Height <= 0)
			{
				return;
			}

			float contrast = Math.Max(0F, Math.Min(1F, _contrast));
			Color dark = Blend(BackColor, Color.Black, contrast);
			Color light = Blend(BackColor, Color.White, contrast);

			using (LinearGradientBrush brush = new LinearGradientBrush(bounds, dark, light, _direction))
			{
				brush.SetBlendTriangularShape(Math.Max(0F, Math.Min(1F, _angle)));
				e.Graphics.FillRectangle(brush, bounds);
			}
		}

		private static Color Blend(Color from, Color to, float amount)
		{
			return Color.FromArgb(
				(int)(from.R + (to.R - from.R) * amount),
				(int)(from.G + (to.G - from.G) * amount),
				(int)(from.B + (to.B - from.B) * amount));
		}
	}
}
