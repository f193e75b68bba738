/*
 * Collects paths into per-directory ShortCut entries and remembers one rule set file. Each AddPath
 * call sorts the path by its extension: a .ruleset file becomes the shared rule set, and a .bfrlnk
 * file is loaded as a saved shortcut. Any other path registers its directory, and a file's
 * extension is added to that directory's filter. After every call the shared rule set is copied
 * into entries that have none, so a rule set given after the other paths still reaches them.
 * GetShortcuts then hands the gathered entries to the caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Welmelio.Renamer.Engine.StartMethod;

namespace Welmelio.Renamer.Engine.Bits
{

    public class FileListParser
    {

        private string _strRuleSet = string.Empty;

        /// <summary>
        /// Keyed by directory path ignoring case, so the same folder given twice shares one entry
        /// and its extensions add up; enumeration follows this sorted key order.
        /// </summary>
        private SortedList<string, ShortCut> _slstShortCuts = new SortedList<string, ShortCut>(StringComparer.OrdinalIgnoreCase);

        public string RuleSet
        {
            get { return _strRuleSet; }
        }

        public int Count
        {
            get { return _slstShortCuts.Count; }
        }

        public void AddPath(string strPath)
        {
            string strDir, strExt;

            // A path that is not an existing directory is treated as a file, e.g. C:\Pics\a.JPG
            // gives directory C:\Pics and, after lowercasing below, extension .jpg.
            if (!Directory.Exists(strPath))
            {
                strDir = Path.GetDirectoryName(strPath);
                strExt = Path.GetExtension(strPath);
            }
            else
            {
                strDir = strPath;
                strExt = string.Empty;
            }

            if (strExt == null) strExt = string.Empty;
            strExt = strExt.ToLower();

            switch (strExt)
            {
                case ".ruleset":
                    if (File.Exists(strPath))
                    {
                        _strRuleSet = strPath;
                    }
                    break;
                case ".bfrlnk":
                    try
                    {
                        // Any exception while loading or adding is swallowed, so an unreadable
                        // link file is skipped without notice.
                        AddShortCut(ShortCut.FromFile(strPath));
                    }
                    catch (Exception)
                    {
                    }
                    break;
                default:
                    ShortCut scAdd = AddShortCut(strDir);
                    if ((scAdd != null) && (!string.IsNullOrEmpty(strExt)))
                        scAdd.FileFilter.AddExtension(strExt);
                    break;
            }

            if (!string.IsNullOrEmpty(_strRuleSet))
            {
                foreach (KeyValuePair<string, ShortCut> directoryFilter in _slstShortCuts)
                {
                    if (string.IsNullOrEmpty(directoryFilter.Value.RuleSet))
                        directoryFilter.Value.RuleSet = _strRuleSet;
                }
            }
        }

        public IEnumerable<ShortCut> GetShortcuts()
        {
            foreach (KeyValuePair<string, ShortCut> directoryFilter in _slstShortCuts)
                yield return directoryFilter.Value;
        }

        /// <summary>
        /// Replaces any entry already held for the same directory, including one built from plain
        /// paths along with its extensions; links to missing directories are dropped.
        /// </summary>
        private bool AddShortCut(ShortCut scNew)
        {
            if (Directory.Exists(scNew.DirectoryPath))
            {
                _slstShortCuts[scNew.DirectoryPath] = scNew;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the existing entry for the directory or creates one; returns null when the
        /// directory does not exist, which AddPath checks before adding an extension.
        /// </summary>
        private ShortCut AddShortCut(string strDirectory)
        {
            ShortCut scAdd = null;
            if (Directory.Exists(strDirectory))
            {
                if (!_slstShortCuts.TryGetValue(strDirectory, out scAdd))
                {
                    scAdd = new ShortCut(strDirectory);
                    _slstShortCuts.Add(strDirectory, scAdd);
                }

                return scAdd;
            }
            return scAdd;
        }

    }
}
