// Stand-in for the maker's WelmeLio.ApplicationCore.Common library: how many copies of a program run at once.
namespace WelmeLio.ApplicationCore.Common
{
	public enum InstanceMode
	{
		MultiInstance,
		/// <summary>
		/// A second start hands its arguments to the running copy and exits.
		/// </summary>
		SingleInstance
	}
}
