// Stand-in for the maker's WelmeLio.Core.Forms library: per-control tidying actions, such as those a
// TabOrderManager applies to every control of a form.
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace WelmeLio.Core.Forms.Extensions
{
	public static class ControlExtensions
	{
		private static readonly PropertyInfo DoubleBufferedProperty =
			typeof(Control).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic);

		/// <summary>
		/// Turns on the control's (protected) double buffering, so it repaints without flicker.
		/// </summary>
		public static void EnableDoubleBuffering(this Control control)
		{
			DoubleBufferedProperty.SetValue(control, true, null);
		}

		/// <summary>
		/// Gives a control still using the framework's default font the system's message box font.
		/// Children that inherit their font from a replaced parent already differ from the default,
		/// so they are left alone.
		/// </summary>
		public static void ReplaceDefaultFont(this Control control)
		{
			if (control.Font.Equals(Control.DefaultFont))
			{
				control.Font = SystemFonts.MessageBoxFont;
			}
		}
	}
}
