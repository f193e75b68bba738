// Stand-in for the maker's WelmeLio.Core library: a queued task that carries its own monitor.
using System;

namespace WelmeLio.Core.Architecture.Threading.Background
{
	public abstract class TaskMonitored
	{
		private readonly WelmeLio.Core.Architecture.Threading.Background.Monitor _monTask =
			new WelmeLio.Core.Architecture.Threading.Background.Monitor();

		/// <summary>
		/// Progress and state of this task; IsExecuting turns false once the task is killed or done.
		/// </summary>
		public IMonitored Monitor
		{
			get { return _monTask; }
		}

		protected abstract void ExecuteTask(IMonitor tmManager);

		/// <summary>
		/// Runs the task on the calling thread, unless it was killed before it started.
		/// </summary>
		internal void Execute()
		{
			try
			{
				if (_monTask.IsExecuting())
					ExecuteTask(_monTask);
			}
			finally
			{
				_monTask.Complete();
			}
		}

		internal void Kill()
		{
			_monTask.Stop();
		}
	}
}
