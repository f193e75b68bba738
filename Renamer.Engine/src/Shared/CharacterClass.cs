namespace Welmelio.Renamer.Engine.Shared;

/// <summary>
/// Class of characters a space is added beside.
/// </summary>
public enum CharacterClass
{
    Capital_Letters,
    Lower_Case_Letters,
    Letters,
    Numbers,
    Special_Characters,
    Spaces,
    Specific_Characters
}
