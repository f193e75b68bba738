/*
 * Abstract base for the renamer's background tasks; it adds nothing to TaskMonitored, and
 * BackgroundProcessor queues only this type.
 */
using WelmeLio.Core.Architecture.Threading.Background;

namespace Welmelio.Renamer.Engine.Processor;

public abstract class TaskBase : TaskMonitored
{
    protected TaskBase()
    {
    }
}
