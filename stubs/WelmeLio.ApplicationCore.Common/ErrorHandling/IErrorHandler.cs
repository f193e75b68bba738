// Stand-in for the maker's WelmeLio.ApplicationCore.Common library: a handler an unhandled error is handed to.
using System;

namespace WelmeLio.ApplicationCore.Common.ErrorHandling
{
	public interface IErrorHandler
	{
		void HandleError(ExecutionContextBase context, Exception error);
	}
}
