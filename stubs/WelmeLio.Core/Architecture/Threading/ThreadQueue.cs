// Stand-in for the maker's WelmeLio.Core library: a queue of tasks that one worker thread (the executor) runs in order.
using System;
using System.Collections.Generic;
using System.Threading;
using WelmeLio.Core.Architecture.Logging;
using WelmeLio.Core.Architecture.Logging.Extentions;
using WelmeLio.Core.Architecture.Threading.Background;
using WelmeLio.Core.Architecture.Threading.Executor;

namespace WelmeLio.Core.Architecture.Threading
{
	/// <summary>
	/// Tasks wait here until the executor thread takes them, first pushed first run.
	/// </summary>
	public class TaskList<T> where T : TaskMonitored
	{
		private readonly object _objLock;
		private readonly List<T> _lstTasks = new List<T>();

		internal TaskList(object objLock)
		{
			_objLock = objLock;
		}

		public int Count
		{
			get { lock (_objLock) return _lstTasks.Count; }
		}

		public void Push(T tskAdd)
		{
			lock (_objLock)
			{
				_lstTasks.Add(tskAdd);
				// Wakes an idle executor.
				System.Threading.Monitor.PulseAll(_objLock);
			}
		}

		internal T Pop()
		{
			lock (_objLock)
			{
				if (_lstTasks.Count == 0)
					return null;
				T tskNext = _lstTasks[0];
				_lstTasks.RemoveAt(0);
				return tskNext;
			}
		}

		internal List<T> RemoveAll(Predicate<T> prdMatch)
		{
			lock (_objLock)
			{
				List<T> lstRemoved = _lstTasks.FindAll(prdMatch);
				_lstTasks.RemoveAll(prdMatch);
				return lstRemoved;
			}
		}
	}

	public abstract class ThreadQueue<TTask, TExecutor>
		where TTask : TaskMonitored
		where TExecutor : ExecutorThread<TTask>, new()
	{
		private readonly object _objLock = new object();
		private readonly TExecutor _exeWorker = new TExecutor();
		private readonly TaskList<TTask> _tlTasks;
		private bool _bStopRequested;

		protected ThreadQueue()
		{
			_tlTasks = new TaskList<TTask>(_objLock);
		}

		public TExecutor Executor
		{
			get { return _exeWorker; }
		}

		protected TaskList<TTask> Task_List
		{
			get { return _tlTasks; }
		}

		public int TasksQueued
		{
			get { return _tlTasks.Count; }
		}

		/// <summary>
		/// Drops the queued tasks that match and stops the running one if it matches; every killed
		/// task's monitor stops reporting IsExecuting.
		/// </summary>
		public void KillTask(Predicate<TTask> prdMatch)
		{
			lock (_objLock)
			{
				foreach (TTask tskDrop in _tlTasks.RemoveAll(prdMatch))
					tskDrop.Kill();

				TTask tskCurrent = _exeWorker.CurrentTask;
				if (tskCurrent != null && prdMatch(tskCurrent))
					tskCurrent.Kill();
			}
		}

		/// <summary>
		/// Starts the executor thread, or wakes it if it is already running.
		/// </summary>
		public void Thread_Start()
		{
			lock (_objLock)
			{
				_bStopRequested = false;
				if (_exeWorker.IsRunning)
					System.Threading.Monitor.PulseAll(_objLock);
				else
					_exeWorker.Start(Thread_Loop);
			}
		}

		/// <summary>
		/// The executor thread ends once the task it is running (if any) returns; queued tasks stay
		/// queued for the next Thread_Start.
		/// </summary>
		public void Thread_Stop()
		{
			lock (_objLock)
			{
				_bStopRequested = true;
				System.Threading.Monitor.PulseAll(_objLock);
			}
		}

		/// <summary>
		/// Called on the executor thread, under the queue's lock, whenever the queue is empty.
		/// Returns how many milliseconds to wait for a new task before it is called again
		/// (Timeout.Infinite: until a task is pushed).
		/// </summary>
		protected virtual int OnIdle()
		{
			return Timeout.Infinite;
		}

		protected virtual void OnTaskStarting(TTask task)
		{
		}

		protected virtual void OnTaskComplete(TTask task)
		{
		}

		private void Thread_Loop()
		{
			while (true)
			{
				TTask tskNext;
				lock (_objLock)
				{
					tskNext = _bStopRequested ? null : _tlTasks.Pop();
					if (tskNext == null)
					{
						// OnIdle runs under the lock, so a push cannot slip in between its check of
						// the queue and a Thread_Stop it calls.
						int intWait = _bStopRequested ? 0 : OnIdle();
						if (_bStopRequested)
						{
							_exeWorker.Ended();
							return;
						}
						System.Threading.Monitor.Wait(_objLock, intWait);
						continue;
					}
				}

				try
				{
					OnTaskStarting(tskNext);
					_exeWorker.Run(tskNext);
					OnTaskComplete(tskNext);
				}
				catch (Exception excError)
				{
					AppLog.Output.WriteError("Executing background task", excError);
				}
			}
		}
	}
}
