namespace Welmelio.Renamer.Engine.Shared;

/// <summary>
/// Case to give a name.
/// </summary>
public enum CaseChange
{
    Lower,
    Upper,
    Title,
    Sentence,
    Capitalise
}
