// Stand-in for the maker's WelmeLio.ApplicationCore.Console library: runs a console program. Embedded_Main
// creates the entry assembly's ExecutionContextConsole subclass, parses the command line into it and
// calls its Execute; Trace output goes to the console.
using System;
using System.Diagnostics;
using WelmeLio.ApplicationCore.Common;

namespace WelmeLio.ApplicationCore.Console
{
	public abstract class ExecutionContextConsole : ExecutionContextBase
	{
		protected ExecutionContextConsole(string productLevels)
			: base(productLevels)
		{ }

		protected abstract void Execute();

		public static void Embedded_Main(string[] args)
		{
			TraceToConsole();
			ExecutionContextConsole oContext = CreateEntryContext<ExecutionContextConsole>();
			oContext.CommandLine.Parse(args);
			// An error that ends the run is traced, handed to the error handlers and gives exit code 1.
			try
			{
				oContext.Execute();
			}
			catch (Exception ex)
			{
				Trace.WriteLine("Error: " + ex.Message);
				oContext.ErrorHandlers.Report(ex);
				Environment.ExitCode = 1;
			}
		}
	}
}
