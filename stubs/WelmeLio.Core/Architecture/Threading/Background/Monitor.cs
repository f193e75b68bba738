// Stand-in for the maker's WelmeLio.Core library: the progress and cancel state of one task; Empty is the monitor of direct (unthreaded) runs.
using System;

namespace WelmeLio.Core.Architecture.Threading.Background
{
	public class Monitor : IMonitor, IMonitored
	{
		/// <summary>
		/// Always executing and reports nothing; used when a job runs directly on the caller's thread.
		/// </summary>
		public static readonly IMonitor Empty = new EmptyMonitor();

		private readonly object _objLock = new object();
		private string _strTemplate = string.Empty;
		private int _intMaximum;
		private int _intProgress;
		private volatile bool _bStopped;
		private volatile bool _bComplete;

		public void SetMessageTemplate(string strTemplate)
		{
			lock (_objLock)
				_strTemplate = strTemplate ?? string.Empty;
		}

		public void Initialise(int intMaximum)
		{
			lock (_objLock)
			{
				_intMaximum = Math.Max(0, intMaximum);
				_intProgress = 0;
			}
		}

		public void UpdateProgress(int intProgress)
		{
			lock (_objLock)
				_intProgress = intProgress;
		}

		/// <summary>
		/// False once the task has been stopped or has finished.
		/// </summary>
		public bool IsExecuting()
		{
			return !_bStopped && !_bComplete;
		}

		public string Message
		{
			get
			{
				lock (_objLock)
					return string.Format(_strTemplate, _intProgress, _intMaximum);
			}
		}

		public int Maximum
		{
			get { lock (_objLock) return _intMaximum; }
		}

		public int Progress
		{
			get { lock (_objLock) return _intProgress; }
		}

		public int Percent
		{
			get
			{
				lock (_objLock)
					return _intMaximum > 0 ? (int)Math.Min(100L, Math.Max(0L, _intProgress * 100L / _intMaximum)) : 0;
			}
		}

		internal void Stop()
		{
			_bStopped = true;
		}

		internal void Complete()
		{
			_bComplete = true;
		}

		private sealed class EmptyMonitor : IMonitor
		{
			public void SetMessageTemplate(string strTemplate) { }
			public void Initialise(int intMaximum) { }
			public void UpdateProgress(int intProgress) { }
			public bool IsExecuting() { return true; }
		}
	}
}
