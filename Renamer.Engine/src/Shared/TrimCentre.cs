namespace Welmelio.Renamer.Engine.Shared;

/// <summary>
/// What is done with runs of trim characters in the middle of a name.
/// </summary>
public enum TrimCentre
{
    Remove,
    Collapse,
    Leave
}
