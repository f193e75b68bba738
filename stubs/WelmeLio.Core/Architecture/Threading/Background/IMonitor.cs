// Stand-in for the maker's WelmeLio.Core library: the two faces of a task monitor (the task's side and the watcher's side).
namespace WelmeLio.Core.Architecture.Threading.Background
{
	/// <summary>
	/// What a running task reports to, and asks whether it should go on.
	/// </summary>
	public interface IMonitor
	{
		void SetMessageTemplate(string strTemplate);
		void Initialise(int intMaximum);
		void UpdateProgress(int intProgress);
		bool IsExecuting();
	}

	/// <summary>
	/// What a watcher (for example a progress timer) reads from a task's monitor.
	/// </summary>
	public interface IMonitored
	{
		/// <summary>
		/// The message template, formatted with {0} = progress and {1} = maximum.
		/// </summary>
		string Message { get; }
		int Maximum { get; }
		int Progress { get; }
		/// <summary>
		/// 0 to 100; 0 while the maximum is unknown.
		/// </summary>
		int Percent { get; }
		bool IsExecuting();
	}
}
