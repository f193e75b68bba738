// Stand-in for the maker's WelmeLio.Core library: the application log; hands on to System.Diagnostics.Trace.
using System;
using System.Diagnostics;
using WelmeLio.Core.Architecture.Logging.Interface;

namespace WelmeLio.Core.Architecture.Logging
{
	public static class AppLog
	{
		private static readonly ILogOutput s_loOutput = new TraceLogOutput();

		public static ILogOutput Output
		{
			get { return s_loOutput; }
		}

		private sealed class TraceLogOutput : ILogOutput
		{
			public void Write(string strLevel, string strMessage, Exception excError)
			{
				Trace.WriteLine(excError == null ? strMessage : strMessage + ": " + excError, strLevel);
			}
		}
	}
}
