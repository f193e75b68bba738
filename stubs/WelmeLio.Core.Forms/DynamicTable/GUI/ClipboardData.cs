// Stand-in for the maker's WelmeLio.Core.DynamicTable library (held in WelmeLio.Core.Forms): the message
// shown when the clipboard cannot be read.
using System.Windows.Forms;

namespace WelmeLio.Core.DynamicTable.GUI
{
	public static class ClipboardData
	{
		public static void ShowErrorMessage(IWin32Window owner)
		{
			MessageBox.Show(owner, "The clipboard could not be opened. Another program may be using it; please try again.",
				"Clipboard", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}
	}
}
