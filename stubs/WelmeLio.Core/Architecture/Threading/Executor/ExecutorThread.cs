// Stand-in for the maker's WelmeLio.Core library: the one worker thread of a ThreadQueue and the task it is running.
using System.Threading;
using WelmeLio.Core.Architecture.Threading.Background;

namespace WelmeLio.Core.Architecture.Threading.Executor
{
	public class ExecutorThread<T> where T : TaskMonitored
	{
		private Thread _thrWorker;
		private volatile T _tskCurrent;

		/// <summary>
		/// The task being run, or null between tasks.
		/// </summary>
		public T CurrentTask
		{
			get { return _tskCurrent; }
		}

		internal bool IsRunning
		{
			get { return _thrWorker != null; }
		}

		internal void Start(ThreadStart tsLoop)
		{
			_thrWorker = new Thread(tsLoop) { IsBackground = true, Name = GetType().Name };
			_thrWorker.Start();
		}

		internal void Ended()
		{
			_thrWorker = null;
		}

		internal void Run(T tskRun)
		{
			_tskCurrent = tskRun;
			try
			{
				tskRun.Execute();
			}
			finally
			{
				_tskCurrent = null;
			}
		}
	}
}
