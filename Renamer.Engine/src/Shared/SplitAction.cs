namespace Welmelio.Renamer.Engine.Shared;

/// <summary>
/// What is done with the parts of a split name.
/// </summary>
public enum SplitAction
{
    Swap,
    Move,
    Copy,
    Delete
}
