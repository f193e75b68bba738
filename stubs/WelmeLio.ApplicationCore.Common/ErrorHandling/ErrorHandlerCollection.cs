// Stand-in for the maker's WelmeLio.ApplicationCore.Common library: the execution context's error
// handlers; Report hands an error to each in turn.
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;

namespace WelmeLio.ApplicationCore.Common.ErrorHandling
{
	public class ErrorHandlerCollection : Collection<IErrorHandler>
	{
		private readonly ExecutionContextBase _context;

		public ErrorHandlerCollection(ExecutionContextBase context)
		{
			_context = context;
		}

		public void Report(Exception error)
		{
			if (error == null)
			{
				return;
			}
			foreach (IErrorHandler oHandler in this)
			{
				// A failing handler does not keep the error from the ones after it.
				try
				{
					oHandler.HandleError(_context, error);
				}
				catch (Exception ex)
				{
					Trace.WriteLine("Error handler " + oHandler.GetType().Name + " failed: " + ex.Message);
				}
			}
		}
	}
}
