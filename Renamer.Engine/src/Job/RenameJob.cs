using System;
using WelmeLio.Renamer.Engine;
using WelmeLio.Core.Architecture.Logging.Extentions;

namespace WelmeLio.Renamer.Engine.Job
{
	/// <summary>
	/// One rename of one file. The names are captured when the job is built, so later rule edits do
	/// not change what gets renamed or rolled back.
	/// </summary>
	public class RenameJob
	{
		private readonly	RenameFile	m_rfSource;
		private readonly	string		m_strFrom;
		private readonly	string		m_strTo;

		private				bool		m_bRenamed;
		private				Exception	m_expError;

		//

		internal RenameJob(RenameFile rfSource)
		{
			// Record Refs //
			this.m_rfSource = rfSource;
			this.m_strFrom = this.m_rfSource.Physical.FileName;
			this.m_strTo = this.m_rfSource.NewName;
		}


		//

		public RenameFile Source
		{
			get { return this.m_rfSource; }
		}

		public string NameFrom
		{
			get { return this.m_strFrom; }
		}

		public string NameTo
		{
			get { return this.m_strTo; }
		}

		public Exception Error
		{
			get { return this.m_expError; }
		}


		//

		public bool Execute()
		{
			try
			{
				this.RenameFile(this.m_strFrom, this.m_strTo);

				// Set State //
				this.m_bRenamed = true;
				// This is reached only after the move succeeded.
				this.m_rfSource._FileRenamed(false);
				return true;
			}
			catch (Exception excError)
			{
				WelmeLio.Core.Architecture.Logging.AppLog.Output.WriteError("Renaming file", excError);
				// The error is kept for the caller and false is returned; nothing is thrown.
				this.m_expError = excError;
				this.m_rfSource._FileRenameFailed(excError);
			}
			return false;
		}

		/// <summary>
		/// Only a successful Execute is reversed. The status is refreshed even when nothing was
		/// rolled back; a failed move back is logged and kept in Error, and false is returned.
		/// </summary>
		public bool Rollback()
		{
			bool bReturn = false;

			if (this.m_bRenamed)
			{
				// Rename File Back //
				try
				{
					this.RenameFile(this.m_strTo, this.m_strFrom);

					// Set State //
					this.m_bRenamed = false;
					bReturn = true;
				}
				catch (Exception excError)
				{
					WelmeLio.Core.Architecture.Logging.AppLog.Output.WriteError("Rolling back file", excError);
					this.m_expError = excError;
				}
			}

			// Update Status //
			this.m_rfSource._UpdateNewNameState();
			return bReturn;
		}

		private void RenameFile(string strFrom, string strTo)
		{
			// A case-insensitive match means a case-only rename, for example "a.txt" to "A.txt".
			bool bLettercaseChange = (string.Compare(strFrom, strTo, true) == 0);
			string strCombinedTo;

			PhysicalFile pfSource = this.m_rfSource.Physical;
			// DirectoryName is joined without a separator, so it must already end with one.
			strCombinedTo = pfSource.DirectoryName + strTo;

			// Windows File Explorer //
			// A move that only changes lettercase leaves the filename identical, so move via a temporary name first.
			if (bLettercaseChange)
				pfSource.MoveTo(pfSource.DirectoryName + "cs_" + strTo);
			
			// Physical Rename //
			pfSource.MoveTo(strCombinedTo);
		}
	}
}
