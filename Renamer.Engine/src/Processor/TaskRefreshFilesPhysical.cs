/*
 * Background task that rescans a session's files through PhysicalFileRefresh. bLongFileName is
 * passed through to the refresh unchanged.
 */
using System.Threading;
using WelmeLio.Core.Architecture.Threading;
using WelmeLio.Core.Architecture.Threading.Background;
using WelmeLio.Core.Architecture.Threading.Executor;
using WelmeLio.Renamer.Engine;
using WelmeLio.Renamer.Engine.Job;

namespace Welmelio.Renamer.Engine.Processor;

public class TaskRefreshFilesPhysical : TaskBase
{
    private readonly PhysicalFileRefresh _pfrRefresh;

    internal TaskRefreshFilesPhysical(Session fsTarget, bool bLongFileName)
    {
        _pfrRefresh = new PhysicalFileRefresh(fsTarget, bLongFileName);
    }

    protected override void ExecuteTask(IMonitor tmManager)
    {
        // This is the only shown task that raises priority to AboveNormal. Afterwards it sets
        // Normal, not the earlier priority.
        Thread.CurrentThread.Priority = ThreadPriority.AboveNormal;
        _pfrRefresh.ExecuteRefresh(tmManager);
        Thread.CurrentThread.Priority = ThreadPriority.Normal;
    }
}
