using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Welmelio.Renamer.Engine.Bits
{
    /// <summary>
    /// Masks that pick which scanned files go into the rename list, written as one text with "|"
    /// between masks, e.g. "*.mp3|*.jpg". "*" stands for any run of characters and "?" for one
    /// character; case is ignored. An empty filter lets every file through.
    /// </summary>
    public class FileFilter
    {
        private static readonly char[] s_achrMaskSplit = { '|' };

        private string _strFilter = string.Empty;

        /// <summary>
        /// Replaced as a whole on each change, so a scan on another thread always reads one
        /// complete set of masks.
        /// </summary>
        private Regex[] _areMasks = new Regex[0];

        public event EventHandler FilterChanged;

        public string Filter
        {
            get { return _strFilter; }
            set
            {
                if (value == null) value = string.Empty;
                if (!Equals(_strFilter, value))
                {
                    _strFilter = value;
                    _areMasks = CompileMasks(value);
                    OnFilterChanged();
                }
            }
        }

        /// <summary>
        /// Number of masks; 0 means every file matches.
        /// </summary>
        public int Count
        {
            get { return _areMasks.Length; }
        }

        /// <summary>
        /// Adds a mask for every file with the extension, e.g. ".txt" adds "*.txt", unless the
        /// filter already holds that mask.
        /// </summary>
        public void AddExtension(string strExtension)
        {
            if (string.IsNullOrEmpty(strExtension)) return;
            string strMask = "*" + (strExtension.StartsWith(".") ? strExtension : "." + strExtension);

            foreach (string strHave in SplitMasks(_strFilter))
            {
                if (string.Equals(strHave, strMask, StringComparison.OrdinalIgnoreCase))
                    return;
            }

            Filter = (Count == 0) ? strMask : _strFilter + "|" + strMask;
        }

        /// <summary>
        /// True when the filter is empty or a mask matches either the whole path below the root
        /// (e.g. "Music\a.mp3") or just the file name.
        /// </summary>
        public bool FileMatches(string strLocalPath)
        {
            Regex[] areMasks = _areMasks;
            if (areMasks.Length == 0) return true;
            if (strLocalPath == null) return false;

            int intNameStart = strLocalPath.LastIndexOfAny(new[] { '\\', '/' }) + 1;
            string strName = strLocalPath.Substring(intNameStart);

            foreach (Regex reMask in areMasks)
            {
                if (reMask.IsMatch(strLocalPath) || reMask.IsMatch(strName))
                    return true;
            }
            return false;
        }

        protected virtual void OnFilterChanged()
        {
            if (FilterChanged != null)
                FilterChanged(this, EventArgs.Empty);
        }

        private static IEnumerable<string> SplitMasks(string strFilter)
        {
            foreach (string strPart in strFilter.Split(s_achrMaskSplit, StringSplitOptions.RemoveEmptyEntries))
            {
                string strMask = strPart.Trim();
                if (strMask.Length > 0)
                    yield return strMask;
            }
        }

        private static Regex[] CompileMasks(string strFilter)
        {
            var lstMasks = new List<Regex>();
            foreach (string strMask in SplitMasks(strFilter))
            {
                // Everything but the two wildcards is taken literally, including ".".
                string strPattern = "^" + Regex.Escape(strMask).Replace(@"\*", ".*").Replace(@"\?", ".") + "$";
                lstMasks.Add(new Regex(strPattern, RegexOptions.IgnoreCase | RegexOptions.CultureInvariant | RegexOptions.Singleline));
            }
            return lstMasks.ToArray();
        }
    }
}
