/*
 * Sorted, duplicate-free list of lookup entries, created only through the CreateList factories.
 * Add drops null and invalid entries and binary-searches by Find. An entry whose Find equals an
 * existing one, ignoring case, replaces it in place.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Welmelio.Renamer.Engine.Shared;

public class LookupEntryCollection : IEnumerable
{
    private readonly List<LookupEntry> _listLookup = new List<LookupEntry>();

    private LookupEntryCollection()
    {
    }

    private LookupEntryCollection(IEnumerable<LookupEntry> lookupEntries)
    {
        AddRange(lookupEntries);
    }

    public LookupEntry this[int index]
    {
        get { return _listLookup[index]; }
    }

    public int Count
    {
        get { return _listLookup.Count; }
    }

    public IEnumerator GetEnumerator()
    {
        return _listLookup.GetEnumerator();
    }

    public void Add(object value)
    {
        // A value that is not a LookupEntry becomes null and is ignored by the typed Add.
        Add(value as LookupEntry);
    }

    public void Add(LookupEntry value)
    {
        int search;

        if(value == null)
            return;

        if(!value.IsValid())
            return;

        // Example: with "a" and "c" stored, adding "b" returns ~1, so "b" is inserted at index 1.
        // Adding "A" finds index 0 and overwrites "a".
        search = _listLookup.BinarySearch(value);
        if(search >= 0)
            _listLookup[search] = value;
        else
            _listLookup.Insert(~search, value);
    }

    public void AddRange(IEnumerable<LookupEntry> lookupEntries)
    {
        foreach(var item in lookupEntries)
            Add(item);
    }

    public void RemoveAt(int index)
    {
        _listLookup.RemoveAt(index);
    }

    /// <summary>
    /// Uses default equality, which is reference equality for LookupEntry, not the Find ordering. A
    /// different instance with the same Find is therefore not found.
    /// </summary>
    public bool Contains(LookupEntry value)
    {
        return _listLookup.Contains(value);
    }

    public void Clear()
    {
        _listLookup.Clear();
    }

    public int IndexOf(LookupEntry value)
    {
        return _listLookup.IndexOf(value);
    }

    public static LookupEntryCollection CreateList()
    {
        return new LookupEntryCollection();
    }

    public static LookupEntryCollection CreateList(IEnumerable<LookupEntry> lookupEntries)
    {
        return new LookupEntryCollection(lookupEntries);
    }
}
