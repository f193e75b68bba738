// Stand-in for the maker's WelmeLio.Core library: where application log entries go.
using System;

namespace WelmeLio.Core.Architecture.Logging.Interface
{
	public interface ILogOutput
	{
		void Write(string strLevel, string strMessage, Exception excError);
	}
}
