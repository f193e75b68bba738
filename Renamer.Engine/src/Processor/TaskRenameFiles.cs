/*
 * Background task that renames the files of a RenameJobCollection, or rolls them back when created
 * with bRollback true. It leaves the thread priority unchanged.
 */
using WelmeLio.Core.Architecture.Threading;
using WelmeLio.Core.Architecture.Threading.Background;
using WelmeLio.Core.Architecture.Threading.Executor;
using WelmeLio.Renamer.Engine.Job;

namespace Welmelio.Renamer.Engine.Processor;

public class TaskRenameFiles : TaskBase
{
    private readonly RenameJobCollection _rjcSource;
    private readonly bool _bRollback;

    public TaskRenameFiles(RenameJobCollection rjcSource, bool bRollback)
    {
        _rjcSource = rjcSource;
        _bRollback = bRollback;
    }

    protected override void ExecuteTask(IMonitor tmManager)
    {
        if(_bRollback)
            _rjcSource.RollbackFiles(tmManager);
        else
            _rjcSource.RenameFiles(tmManager);
    }
}
