// Stand-in for the maker's WelmeLio.ApplicationCore.Forms library: the program's open forms. A form
// leaves the list when it closes; LastFormClosed is raised when the list empties.
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace WelmeLio.ApplicationCore.Forms
{
	public class FormList : Collection<Form>
	{
		public event EventHandler LastFormClosed;

		protected override void InsertItem(int index, Form item)
		{
			base.InsertItem(index, item);
			item.FormClosed += Form_FormClosed;
		}

		protected override void RemoveItem(int index)
		{
			this[index].FormClosed -= Form_FormClosed;
			base.RemoveItem(index);
			if (Count == 0)
			{
				LastFormClosed?.Invoke(this, EventArgs.Empty);
			}
		}

		private void Form_FormClosed(object sender, FormClosedEventArgs e)
		{
			Remove((Form)sender);
		}
	}
}
