/*
 * Runs a background refresh of the session's physical files. The session is told the refresh
 * begins, and each file, in order, has its rename link cleared and is passed to the session's
 * filter. The session is then told the refresh ended, and a failure is logged and still ends the
 * refresh.
 */
using WelmeLio.Core.Architecture.Logging;
using WelmeLio.Core.Architecture.Logging.Extentions;
using WelmeLio.Core.Architecture.Logging.Interface;
using WelmeLio.Core.Architecture.Threading.Background;
using System;

namespace WelmeLio.Renamer.Engine.Job
{
	public class LocalFileRefresh
	{
		public void ExecuteRefresh(IMonitor imTask)
		{
			imTask.SetMessageTemplate("Refreshing files");

			try
			{
				PhysicalFileCollection pfcList = _fsTarget.PhysicalFiles;
				int i = 0;

				_fsTarget._BGTLocal_RefreshBegin();
				// First task, strip out unnecessary physcial files.
				for (; i < pfcList.Count && imTask.IsExecuting(); )
				{
					PhysicalFile pfWork = pfcList[i];

					pfWork.RenameFile = null;
					_fsTarget._BGTLocal_FilterFile(pfWork);
					i++;
				}

				// The flag is false only when the monitor stopped executing before the loop
				// finished; the catch path passes true after logging.
				_fsTarget._BGTLocal_RefreshEnd(imTask.IsExecuting());
			}
			catch (Exception ex)
			{
				AppLog.Output.WriteError("Refreshing files", ex);
				_fsTarget._BGTLocal_RefreshEnd(true);
			}
		}

		#region Members

		private readonly Session _fsTarget;

		#endregion

		#region Constructors

		internal LocalFileRefresh(Session fsSource)
		{
			_fsTarget = fsSource;
		}
		#endregion
	}
}
