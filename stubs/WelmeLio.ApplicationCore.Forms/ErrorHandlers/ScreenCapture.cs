// Stand-in for the maker's WelmeLio.ApplicationCore.Forms library: the error handler that captures the
// screen; it records to Trace what it would capture (the screens and the open forms).
using System;
using System.Diagnostics;
using System.Windows.Forms;
using WelmeLio.ApplicationCore.Common;
using WelmeLio.ApplicationCore.Common.ErrorHandling;

namespace WelmeLio.ApplicationCore.Forms.ErrorHandlers
{
	public class ScreenCapture : IErrorHandler
	{
		public void HandleError(ExecutionContextBase context, Exception error)
		{
			Trace.WriteLine("Screen at error in " + context.ProductName + ":");
			foreach (Screen oScreen in Screen.AllScreens)
			{
				Trace.WriteLine("\tScreen " + oScreen.DeviceName + " " + oScreen.Bounds);
			}
			foreach (Form oForm in Application.OpenForms)
			{
				Trace.WriteLine("\tForm '" + oForm.Text + "' " + oForm.Bounds + " " + oForm.WindowState + (oForm.Visible ? string.Empty : " (hidden)"));
			}
		}
	}
}
