// Stand-in for the maker's WelmeLio.ApplicationCore.Forms library: the error handler that shows the
// error to the user in a message box.
using System;
using System.Windows.Forms;
using WelmeLio.ApplicationCore.Common;
using WelmeLio.ApplicationCore.Common.ErrorHandling;

namespace WelmeLio.ApplicationCore.Forms.ErrorHandlers
{
	public class ErrorDialog : IErrorHandler
	{
		public void HandleError(ExecutionContextBase context, Exception error)
		{
			MessageBox.Show("An unexpected error occurred:" + Environment.NewLine + Environment.NewLine + error.GetType().Name + ": " + error.Message,
				context.ProductName + " Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}
}
