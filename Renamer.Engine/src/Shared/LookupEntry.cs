/*
 * A find-and-replace pair ordered by its Find text, ignoring case, so collections can keep entries
 * sorted and detect duplicates.
 */
using System;

namespace Welmelio.Renamer.Engine.Shared;

public class LookupEntry : IComparable<LookupEntry>
{
    private string _strFind;
    private string _strReplace;

    public LookupEntry()
    {
    }

    public LookupEntry(string strFind, string strReplace)
    {
        _strFind = strFind;
        _strReplace = strReplace;
    }

    public string Find
    {
        get { return _strFind; }
        set { _strFind = value; }
    }

    public string Replace
    {
        get { return _strReplace; }
        set { _strReplace = value; }
    }

    /// <summary>
    /// An entry whose Find is null, empty or only whitespace is invalid.
    /// </summary>
    public bool IsValid()
    {
        return !string.IsNullOrWhiteSpace(_strFind);
    }

    public int CompareTo(LookupEntry other)
    {
        // Ordinal and case-insensitive, so "ABC" and "abc" compare as equal. A null Find sorts
        // before any other text.
        return string.Compare(_strFind, other._strFind, StringComparison.OrdinalIgnoreCase);
    }
}
