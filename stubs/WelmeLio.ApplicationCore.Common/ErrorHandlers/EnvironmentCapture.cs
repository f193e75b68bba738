// Stand-in for the maker's WelmeLio.ApplicationCore.Common library: the error handler that captures the
// program's environment; it records to Trace what it would capture.
using System;
using System.Diagnostics;
using WelmeLio.ApplicationCore.Common.ErrorHandling;

namespace WelmeLio.ApplicationCore.Common.ErrorHandlers
{
	public class EnvironmentCapture : IErrorHandler
	{
		public void HandleError(ExecutionContextBase context, Exception error)
		{
			Trace.WriteLine("Environment at error in " + context.ProductName + " " + context.ProductVersion + ":");
			Trace.WriteLine("\tCommand line: " + Environment.CommandLine);
			Trace.WriteLine("\tWorking directory: " + Environment.CurrentDirectory);
			Trace.WriteLine("\tOperating system: " + Environment.OSVersion + (Environment.Is64BitProcess ? ", 64-bit process" : ", 32-bit process"));
			Trace.WriteLine("\tRuntime: " + Environment.Version);
			Trace.WriteLine("\tWorking set: " + Environment.WorkingSet + " bytes");
			Trace.WriteLine("\tError: " + error);
		}
	}
}
