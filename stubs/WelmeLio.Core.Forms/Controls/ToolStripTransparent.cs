// Stand-in for the maker's WelmeLio.Core.Forms library: a ToolStrip drawn flat, without the renderer's
// gradient and border, so a transparent BackColor shows the parent (such as a ShadedPanel) behind it.
using System.Windows.Forms;

namespace WelmeLio.Core.Forms.Controls
{
	public class ToolStripTransparent : ToolStrip
	{
		public ToolStripTransparent()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			Renderer = new FlatRenderer();
		}

		/// <summary>
		/// Leaves the strip's background to the control, which fills its BackColor or, when that is
		/// transparent, paints the parent. Drop-down menus keep the ordinary look.
		/// </summary>
		private class FlatRenderer : ToolStripProfessionalRenderer
		{
			protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
			{
				if (e.ToolStrip is ToolStripDropDown)
				{
					base.OnRenderToolStripBackground(e);
				}
			}

			protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
			{
				if (e.ToolStrip is ToolStripDropDown)
				{
					base.OnRenderToolStripBorder(e);
				}
			}
		}
	}
}
