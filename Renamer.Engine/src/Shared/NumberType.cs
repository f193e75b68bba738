namespace Welmelio.Renamer.Engine.Shared;

/// <summary>
/// Numerals used for added numbers.
/// </summary>
public enum NumberType
{
    Arabic,
    Roman_Numeral
}
