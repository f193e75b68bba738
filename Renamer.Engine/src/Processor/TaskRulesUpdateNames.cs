/*
 * Background task that recomputes new file names from the session's rules through
 * RulesUpdateNames, reporting through the given monitor.
 */
using System.Threading;
using WelmeLio.Core.Architecture.Threading;
using WelmeLio.Core.Architecture.Threading.Background;
using WelmeLio.Core.Architecture.Threading.Executor;
using WelmeLio.Renamer.Engine;
using WelmeLio.Renamer.Engine.Job;

namespace Welmelio.Renamer.Engine.Processor;

public class TaskRulesUpdateNames : TaskBase
{
    private readonly RulesUpdateNames _runUpdate;

    internal TaskRulesUpdateNames(Session fsSource)
    {
        _runUpdate = new RulesUpdateNames(fsSource);
    }

    protected override void ExecuteTask(IMonitor tmManager)
    {
        // Runs at below-normal priority and afterwards sets Normal, not the thread's earlier
        // priority.
        Thread.CurrentThread.Priority = ThreadPriority.BelowNormal;
        _runUpdate.ExecuteRefresh(tmManager);
        Thread.CurrentThread.Priority = ThreadPriority.Normal;
    }
}
