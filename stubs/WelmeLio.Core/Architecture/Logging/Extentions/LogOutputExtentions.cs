// Stand-in for the maker's WelmeLio.Core library: the WriteError form of a log output.
using System;
using WelmeLio.Core.Architecture.Logging.Interface;

namespace WelmeLio.Core.Architecture.Logging.Extentions
{
	public static class LogOutputExtentions
	{
		public static void WriteError(this ILogOutput loOutput, string strMessage, Exception excError)
		{
			loOutput.Write("Error", strMessage, excError);
		}
	}
}
