/*
 * Background task that reads file tags for a session through PhysicalFileReadTags, passing the
 * monitor on for progress and cancellation.
 */
using System.Threading;
using WelmeLio.Core.Architecture.Threading;
using WelmeLio.Core.Architecture.Threading.Background;
using WelmeLio.Core.Architecture.Threading.Executor;
using WelmeLio.Renamer.Engine;
using WelmeLio.Renamer.Engine.Job;

namespace Welmelio.Renamer.Engine.Processor;

public class TaskReadFileTags : TaskBase
{
    private readonly PhysicalFileReadTags _pfrReadTags;

    public TaskReadFileTags(Session fsTarget)
    {
        _pfrReadTags = new PhysicalFileReadTags(fsTarget);
    }

    protected override void ExecuteTask(IMonitor tmManager)
    {
        // Reads at below-normal priority, then sets Normal rather than the value the thread had
        // before.
        Thread.CurrentThread.Priority = ThreadPriority.BelowNormal;
        _pfrReadTags.ExecuteReadTags(tmManager);
        Thread.CurrentThread.Priority = ThreadPriority.Normal;
    }
}
