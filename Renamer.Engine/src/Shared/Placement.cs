namespace Welmelio.Renamer.Engine.Shared;

/// <summary>
/// Side of a character run that a space goes.
/// </summary>
public enum Placement
{
    Before,
    After
}
