/*
 * Background task that refreshes a session's file list through LocalFileRefresh, passing the
 * executor's monitor through unchanged.
 */
using System.Threading;
using WelmeLio.Core.Architecture.Threading;
using WelmeLio.Core.Architecture.Threading.Background;
using WelmeLio.Core.Architecture.Threading.Executor;
using WelmeLio.Renamer.Engine;
using WelmeLio.Renamer.Engine.Job;

namespace Welmelio.Renamer.Engine.Processor;

public class TaskRefreshFilesLocal : TaskBase
{
    private readonly LocalFileRefresh _lfrRefresh;

    internal TaskRefreshFilesLocal(Session fsSource)
    {
        _lfrRefresh = new LocalFileRefresh(fsSource);
    }

    protected override void ExecuteTask(IMonitor tmManager)
    {
        // Runs at below-normal priority and afterwards sets Normal, not the thread's earlier
        // priority.
        Thread.CurrentThread.Priority = ThreadPriority.BelowNormal;
        _lfrRefresh.ExecuteRefresh(tmManager);
        Thread.CurrentThread.Priority = ThreadPriority.Normal;
    }
}
