namespace Welmelio.Renamer.Engine.Shared;

/// <summary>
/// How search text is read: as plain text, as a regular expression or as a wildcard pattern.
/// </summary>
public enum SearchOptions
{
    Normal,
    Regular_Expression,
    Wildcard
}
