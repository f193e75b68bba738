namespace Welmelio.Renamer.Engine.Shared;

/// <summary>
/// Part of a name that is reversed.
/// </summary>
public enum ReverseAction
{
    Everything,
    FromStart,
    FromEnd
}
