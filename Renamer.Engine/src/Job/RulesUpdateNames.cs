using WelmeLio.Core.Architecture.Logging;
using WelmeLio.Core.Architecture.Logging.Extentions;
using WelmeLio.Core.Architecture.Logging.Interface;
using WelmeLio.Core.Architecture.Threading.Background;
using WelmeLio.Renamer.Engine.RuleProcessors;
using System;

namespace WelmeLio.Renamer.Engine.Job
{
	public class RulesUpdateNames
	{
		public void ExecuteRefresh(IMonitor imTask)
		{
			imTask.SetMessageTemplate("Updating names");

			try
			{
				// Captured before any names are recomputed so a conflict total change during the
				// loop can be detected afterwards.
				DateTime timLastTotal = _fsTarget.Conflicts.LastTotalChange;
				_fsTarget._BGTRules_NameUpdateBegin();
				RenameFileCollection rfcFiles = _fsTarget.RenameFiles;
				ProcessorExecutor pxExecute = _fsTarget.RuleSet.GetProcessor(rfcFiles);
				ProcessorContext pcContext = new ProcessorContext(rfcFiles);
				imTask.Initialise(rfcFiles.Count);

				// Checking IsExecuting on each pass lets a cancel stop the loop between files.
				for (int i = 0; imTask.IsExecuting() && i < rfcFiles.Count; i++)
				{
					imTask.UpdateProgress(i + 1);
					RenameFile rfUpdate = rfcFiles[i];
					pcContext.MoveTo(i);
					RenameFile.Status enumState;
					// With no rules to run, each file keeps its current name and is marked as
					// unchanged.
					if (!pxExecute.IsEmpty())
					{
						// The state is read before NewName is assigned, so the session receives
						// the state the file had prior to this update.
						enumState = rfUpdate.NewNameState;
						rfUpdate.NewName = pxExecute.Execute(pcContext);
					}
					else
					{
						enumState = RenameFile.Status.SameName;
						rfUpdate.NewName = rfUpdate.CurrentName;
					}
					_fsTarget._BGTRules_NameUpdate(rfUpdate, enumState);
				}

				if (imTask.IsExecuting() && timLastTotal != _fsTarget.Conflicts.LastTotalChange)
				{
					// This is a somewhat hacky solution. Basically if the last total change has changed then everything
					// needs to be revalidated. Rather than notify each file individually it is much faster to mark
					// the full file list as having changed and then host code will receive a single update.
					rfcFiles._UpdateNewNameStates();
				}

				_fsTarget._BGTRules_NameUpdateEnd(imTask.IsExecuting());
			}
			catch (Exception ex)
			{
				AppLog.Output.WriteError("Updating names", ex);
				// Passing true on failure ends the update as if it completed, so the session is
				// not left mid-update.
				_fsTarget._BGTRules_NameUpdateEnd(true);
			}
		}

		#region Members

		private readonly Session _fsTarget;

		#endregion

		#region Constructors

		internal RulesUpdateNames(Session fsTarget)
		{
			_fsTarget = fsTarget;
		}
		#endregion
	}
}
