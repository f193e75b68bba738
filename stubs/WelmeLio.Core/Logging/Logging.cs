// Stand-in for the maker's WelmeLio.Core library: static error logging; hands on to AppLog.Output (System.Diagnostics.Trace).
using System;
using WelmeLio.Core.Architecture.Logging;
using WelmeLio.Core.Architecture.Logging.Extentions;

namespace WelmeLio.Core.Logging
{
	public static class Logging
	{
		public static void WriteError(string strMessage, Exception excError)
		{
			AppLog.Output.WriteError(strMessage, excError);
		}
	}
}
