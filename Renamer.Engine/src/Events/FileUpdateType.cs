namespace Welmelio.Renamer.Engine.Events;

/// <summary>
/// What happened to a file in the rename list: added by a scan, refreshed from disk, or gone
/// from disk.
/// </summary>
public enum FileUpdateType
{
    PhysicalLoad,
    PhysicalRefresh,
    PhysicalDelete
}
