using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Renamer.Tests
{
	public class GuiStartTests
	{
		[Fact]
		public void OpenFolderAddRuleAndRename()
		{
			using (var dir = new TempFolder())
			{
				dir.File("alpha.txt");
				dir.File("beta.txt");
				var form = FormRun.Open(dir.Path);
				try
				{
					var grid = FormRun.Control<DataGridView>(form, "dgvFiles");
					Assert.Equal(2, grid.Rows.Count);
					FormRun.Click(form, "tsmiRuleChangeCase");
					FormRun.Click(form, "btnRename");
					Assert.Equal(new[] { "Alpha.txt", "Beta.txt" }, dir.Names());
				}
				finally { form.Close(); }
			}
		}
	}
}
