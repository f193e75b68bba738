// Stand-in for the maker's WelmeLio.ApplicationCore.Common library: the error a licence token check raises.
using System;

namespace WelmeLio.ApplicationCore.Common.Exceptions
{
	[Serializable]
	public class TokenException : Exception
	{
		public TokenException(string message)
			: base(message)
		{ }
	}
}
