/*
 * Queues renamer tasks onto a background executor and returns each new task's monitor so callers
 * can follow progress. Each Start method first calls KillTask with a filter for the task kinds the
 * new one supersedes. It then pushes the new task and calls Thread_Start. OnIdle stops the thread
 * once the queue is empty, so the next Start call restarts it.
 */
using WelmeLio.Core.Architecture.Threading;
using WelmeLio.Core.Architecture.Threading.Background;
using WelmeLio.Core.Architecture.Threading.Executor;
using WelmeLio.Renamer.Engine;
using WelmeLio.Renamer.Engine.Job;

namespace Welmelio.Renamer.Engine.Processor;

public class BackgroundProcessor : ThreadQueue<TaskBase, ExecutorThread<TaskBase>>
{
    private readonly Session _fsOwner;

    /// <summary>
    /// Ctor
    /// </summary>
    internal BackgroundProcessor(Session fsOwner)
    {
        _fsOwner = fsOwner;
    }

    /// <summary>
    /// Null when the executor has no current task, otherwise that task's monitor.
    /// </summary>
    public IMonitored CurrentTask
    {
        get
        {
            var t = Executor.CurrentTask;
            return t != null ? t.Monitor : null;
        }
    }

    public IMonitored StartPhysicalRefresh(Session fsTarget, bool bLongFileName)
    {
        // A physical refresh supersedes every task, so the filter matches everything, renames
        // included.
        KillTask(task => true);

        var t = new TaskRefreshFilesPhysical(fsTarget, bLongFileName);
        Task_List.Push(t);

        Thread_Start();

        return t.Monitor;
    }

    public IMonitored StartLocalRefresh(Session fsTarget)
    {
        // Kills any earlier local refresh, name update or tag read. Physical refreshes and renames
        // are left to finish.
        KillTask(test => test is TaskRefreshFilesLocal || test is TaskRulesUpdateNames || test is TaskReadFileTags);

        var t = new TaskRefreshFilesLocal(fsTarget);
        Task_List.Push(t);

        Thread_Start();

        return t.Monitor;
    }

    public IMonitored StartNameUpdate(Session fsTarget)
    {
        // Kills earlier name updates and tag reads but leaves refreshes and renames alone.
        KillTask(test => test is TaskRulesUpdateNames || test is TaskReadFileTags);

        var t = new TaskRulesUpdateNames(fsTarget);
        Task_List.Push(t);

        Thread_Start();

        return t.Monitor;
    }

    public IMonitored StartReadingTags(Session fsTarget)
    {
        KillTask(test => test is TaskReadFileTags);

        var t = new TaskReadFileTags(fsTarget);
        Task_List.Push(t);

        Thread_Start();

        return t.Monitor;
    }

    /// <summary>
    /// Cancels tag reading without queuing a replacement task.
    /// </summary>
    public void StopReadingTags()
    {
        KillTask(test => test is TaskReadFileTags);
    }

    /// <summary>
    /// bRollback makes the task call RollbackFiles instead of RenameFiles. Only earlier rename
    /// tasks are killed.
    /// </summary>
    public IMonitored StartRename(RenameJobCollection rjcSource, bool bRollback)
    {
        KillTask(test => test is TaskRenameFiles);

        var t = new TaskRenameFiles(rjcSource, bRollback);
        Task_List.Push(t);

        Thread_Start();

        return t.Monitor;
    }
    
    internal Session Owner
    {
        get { return _fsOwner; }
    }

    /// <summary>
    /// Stops the worker thread when nothing is queued. Every Start method calls Thread_Start again,
    /// which resumes work.
    /// </summary>
    protected override int OnIdle()
    {
        if(TasksQueued == 0)
            Thread_Stop();

        return base.OnIdle();
    }

    protected override void OnTaskStarting(TaskBase task)
    {
        base.OnTaskStarting(task);
    }

    protected override void OnTaskComplete(TaskBase task)
    {
        base.OnTaskComplete(task);
    }
}
