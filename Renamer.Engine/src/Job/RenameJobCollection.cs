/*
 * Holds one rename job per file and runs them as a batch under a background monitor, counting
 * successes, failures and rollbacks. RenameFiles walks the jobs forward and RollbackFiles walks
 * them backward. Both raise RenameBegin, a per-file RenamingFile event, a RenamedFile event and
 * RenameEnd around the loop. A single event-args object is reused through each loop, with its
 * index and Proceed flag reset before every file, so handlers should read it during the event.
 */
using System;
using System.Collections.Generic;

using WelmeLio.Core.Architecture.Threading.Background;

namespace WelmeLio.Renamer.Engine.Job
{
	public class RenameJobCollection
	{
		public class		RenameFileEventArgs : EventArgs
		{
			private readonly RenameJobCollection	m_rjcOwner;
			private int		m_intIndex;
			private bool	m_bProceed;
	
			internal RenameFileEventArgs(RenameJobCollection rjcOwner)
			{
				this.m_rjcOwner = rjcOwner;
				// Index starts at -1 until the first SetState, so reading Item before then indexes
				// the list with -1, which List rejects with an exception.
				this.SetState(-1);
			}


			//

			public int Index
			{
				get { return this.m_intIndex; }
			}

			public RenameJob Item
			{
				get { return this.m_rjcOwner[this.m_intIndex]; }
			}

			public bool Proceed
			{
				get { return this.m_bProceed; }
				set { this.m_bProceed = value; }
			}


			//

			internal void SetState(int intNewIndex)
			{
				this.m_intIndex = intNewIndex;
				// Proceed is reset to true for every file, so a handler must clear it each time it
				// wants to skip one.
				this.m_bProceed = true;
			}
		}

		//

		public delegate void RenameFileEventHandler(object sender, RenameFileEventArgs e);


		//

		private readonly	List<RenameJob>	_lstRenameJobs = new List<RenameJob>();

		private	int			_intRenamedCount;
		private	int			_intErroredCount;
		private	int			_intRolledBackCount;

		private	event					EventHandler _evntRenameBegin;
		private	event					RenameFileEventHandler _evntRenamingFile;
		private	event					RenameFileEventHandler _evntRenamedFile;
		private	event					EventHandler _evntRenameEnd;


		//

		internal RenameJobCollection()
		{
		}


		//

		public int Count
		{
			get { return this._lstRenameJobs.Count; }
		}

		public RenameJob this[int intIndex]
		{
			get { return this._lstRenameJobs[intIndex]; }
		}

		public int RenamedCount
		{
			get { return this._intRenamedCount; }
		}

		public int ErroredCount
		{
			get { return this._intErroredCount; }
		}

		public int RolledBackCount
		{
			get { return this._intRolledBackCount; }
		}

		public event EventHandler RenameBegin
		{
			add { this._evntRenameBegin += value; }
			remove { this._evntRenameBegin -= value; }
		}

		public event RenameFileEventHandler RenamingFile
		{
			add { this._evntRenamingFile += value; }
			remove { this._evntRenamingFile -= value; }
		}

		public event RenameFileEventHandler RenamedFile
		{
			add { this._evntRenamedFile += value; }
			remove { this._evntRenamedFile -= value; }
		}
		
		public event EventHandler RenameEnd
		{
			add { this._evntRenameEnd += value; }
			remove { this._evntRenameEnd -= value; }
		}


		//

		public void RenameFiles(IMonitor imTask)
		{
			RenameJob currFile;
			RenameFileEventArgs rfeArgs = new RenameFileEventArgs(this);
			int intNext = 0;

			this._intRenamedCount = 0;
			// Only the renamed and errored counts are reset here; RolledBackCount keeps its value
			// from the last rollback.
			this._intErroredCount = 0;

			// Null Ref Check //
			if (this._evntRenameBegin != null)
				this._evntRenameBegin(this, EventArgs.Empty);

			// Setup Task //
			imTask.SetMessageTemplate("Renaming files");
			imTask.Initialise(this._lstRenameJobs.Count);

			// Task Loop //
			while (imTask.IsExecuting() && intNext < this._lstRenameJobs.Count)
			{
				// Update Progress //
				imTask.UpdateProgress(intNext + 1);

				// Local Refs //
				currFile = this._lstRenameJobs[intNext];

				// Notify on renaming file //
				rfeArgs.SetState(intNext);
				// Handlers may clear Proceed to skip this file, and the job is also skipped if the
				// monitor stopped during the handler; when the job runs, RenamedFile follows
				// whether Execute succeeded or failed.
				if (this._evntRenamingFile != null)
					this._evntRenamingFile(this, rfeArgs);

				// Proceed //
				if (imTask.IsExecuting() && rfeArgs.Proceed)
				{
					// Rename File //
					if (currFile.Execute())
						this._intRenamedCount++;
					else
						this._intErroredCount++;

					// Notify handlers //
					if (this._evntRenamedFile != null)
						this._evntRenamedFile(this, rfeArgs);
				}
				
				//
				intNext++;
			}

			// Null Ref Check //
			if (this._evntRenameEnd != null)
				this._evntRenameEnd(this, EventArgs.Empty);

			// Clean up //
			GC.Collect();
		}

		public void RollbackFiles(IMonitor imTask)
		{
			RenameJob currFile;
			RenameFileEventArgs rfeArgs = new RenameFileEventArgs(this);
			// Jobs are undone from last to first, and progress counts down from Count to 1.
			int intNext = this._lstRenameJobs.Count - 1;

			this._intRolledBackCount = 0;

			// Null Ref Check //
			if (this._evntRenameBegin != null)
				this._evntRenameBegin(this, EventArgs.Empty);

			// Task Loop //
			imTask.SetMessageTemplate("Rolling back files");
			imTask.Initialise(this._lstRenameJobs.Count);
			// Example: three jobs all renamed, then rolled back without cancelling: RenamedCount
			// falls 3, 2, 1, 0 and RolledBackCount ends at 3; a job whose Execute failed returns
			// false from Rollback and changes neither count.
			while (imTask.IsExecuting() && intNext >= 0)
			{
				// Task Message //
				imTask.UpdateProgress(intNext + 1);

				// Local Refs //
				currFile = this._lstRenameJobs[intNext];

				// Notify on renaming file //
				rfeArgs.SetState(intNext);
				// RenamingFile is raised for every job, but Proceed is not checked here, and
				// RenamedFile follows only a successful rollback.
				if (this._evntRenamingFile != null)
					this._evntRenamingFile(this, rfeArgs);

				// Rollback //
				if (imTask.IsExecuting())
				if (currFile.Rollback())
				{
					// For Progress %age //
					this._intRenamedCount--;

					// Notify handlers //
					if (this._evntRenamedFile != null)
						this._evntRenamedFile(this, rfeArgs);

					// Count rollbacks //
					this._intRolledBackCount++;
				}
				
				//
				intNext--;
			}

			// Null Ref Check //
			if (this._evntRenameEnd != null)
				this._evntRenameEnd(this, EventArgs.Empty);

			// Clean up //
			GC.Collect();
		}


		//

		internal void Add(RenameFile rfAdd)
		{
			// Each job records the file's current and new name when it is added, so later edits to
			// the RenameFile do not change what the job renames.
			this._lstRenameJobs.Add(new RenameJob(rfAdd));
		}
	}
}
