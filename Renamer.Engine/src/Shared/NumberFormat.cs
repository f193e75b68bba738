namespace Welmelio.Renamer.Engine.Shared;

/// <summary>
/// How a number is written in a name.
/// </summary>
public enum NumberFormat
{
    Whole,
    Decimal,
    Roman_Numeral,
    NonDigits
}
