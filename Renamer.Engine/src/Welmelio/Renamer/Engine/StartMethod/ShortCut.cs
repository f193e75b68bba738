/*
 * Describes one saved rename target: a directory plus an optional depth, entity filter, file
 * filter and rule set, stored as a small XML document with a .bfrlnk extension. The directory is
 * kept both as a full path and as a path relative to the folder that holds the link file.
 * Paths_Resolve reconciles the two after loading and before saving, so a link can still find its
 * folder when the whole tree is moved together. Save and FromFile set the link file path first
 * because that folder anchors the relative path. When loading fails, FromFile logs the error and
 * returns null.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using WelmeLio.Core.IO;
using WelmeLio.Core.Logging;
using WelmeLio.Renamer.Engine;
using Welmelio.Renamer.Engine.Bits;

namespace Welmelio.Renamer.Engine.StartMethod
{
    public class ShortCut
    {
        /// <summary>
        /// Created by the private constructor used when loading, and otherwise on first read of
        /// FileFilter; HaveFilter reports whether it exists yet.
        /// </summary>
        private FileFilter _ffFilter;
        /// <summary>
        /// Path of the link file last saved or loaded; its folder is the anchor for the relative
        /// path.
        /// </summary>
        private string _strFilePath = string.Empty;

        private string _strDirFullPath = string.Empty;
        private string _strDirRelativePath = string.Empty;
        /// <summary>
        /// Null means no depth was set; the same holds for the entity filter below.
        /// </summary>
        private int? _intDirDepth = null;
        private PhysicalFileCollection.FileSystemFilter? _fsfEntityFilter = null;

        private string _strRuleSet = string.Empty;

        private ShortCut()
        {
            _ffFilter = new FileFilter();
        }

        /// <summary>
        /// Leaves the filter unset; reading FileFilter creates it.
        /// </summary>
        public ShortCut(string strDirectory)
        {
            _strDirFullPath = strDirectory;
        }

        public string FilePath
        {
            get { return _strFilePath; }
        }

        public string DirectoryPath
        {
            get { return _strDirFullPath; }
        }

        public string DirectoryRelativePath
        {
            get { return _strDirRelativePath; }
        }

        public int? DirectoryDepth
        {
            get { return _intDirDepth; }
            set { _intDirDepth = value; }
        }

        public PhysicalFileCollection.FileSystemFilter? EntityFilter
        {
            get { return _fsfEntityFilter; }
            set { _fsfEntityFilter = value; }
        }

        public FileFilter FileFilter
        {
            get
            {
                if (_ffFilter == null) _ffFilter = new FileFilter();
                return _ffFilter;
            }
        }

        public string RuleSet
        {
            get { return _strRuleSet; }
            set { _strRuleSet = value; }
        }

        /// <summary>
        /// True for any loaded shortcut, but for one built from a directory only after FileFilter
        /// has been read.
        /// </summary>
        public bool HaveFilter()
        {
            return (_ffFilter != null);
        }

        public void Save(string strFileName)
        {
            XmlTextWriter twOut = null;

            // Forces the .bfrlnk extension in the same folder, e.g. C:\Links\trip.txt becomes
            // C:\Links\trip.bfrlnk.
            string strPath = MakeFileName(strFileName);
            try
            {
                twOut = new XmlTextWriter(new StreamWriter(strPath, false, Encoding.UTF8));
                twOut.Formatting = Formatting.Indented;

                // Set before Paths_Resolve so the relative path is computed against the folder of
                // the file being written.
                _strFilePath = strPath;
                Paths_Resolve();

                twOut.WriteStartElement("Shortcut");

                WriteXML(twOut, "DirectoryPath", DirectoryPath);
                WriteXML(twOut, "DirectoryRelativePath", DirectoryRelativePath);
                // A null depth or entity filter is written as an empty string, since ToString on
                // an empty Nullable returns an empty string.
                WriteXML(twOut, "Depth", DirectoryDepth.ToString());
                WriteXML(twOut, "EntityFilter", EntityFilter.ToString());
                WriteXML(twOut, "FileFilter", FileFilter.Filter);
                WriteXML(twOut, "Ruleset", RuleSet);

                twOut.WriteEndElement();
            }
            finally
            {
                if (twOut != null)
                {
                    twOut.Close();
                    twOut = null;
                }
            }
        }

        /// <summary>
        /// All trailing separators on the folder are trimmed first, so C:\Links\ and trip.txt give
        /// C:\Links\trip.bfrlnk.
        /// </summary>
        public static string MakeFileName(string strPath, string strName)
        {
            char[] chaReplace = {Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar};
            return (strPath.TrimEnd(chaReplace) + Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(strName) + ".bfrlnk");
        }

        public static string MakeFileName(string strFileName)
        {
            return (Path.GetDirectoryName(strFileName) + Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(strFileName) + ".bfrlnk");
        }

        public static ShortCut FromFile(string strFileName)
        {
            ShortCut shct = new ShortCut();
            XmlTextReader twIn = null;
            string strIn = string.Empty;
            bool bSkip = true;
            try
            {
                // A missing file is not treated as an error: the result is a ShortCut with empty
                // paths rather than null.
                if (File.Exists(strFileName))
                {
                    shct._strFilePath = strFileName;
                    twIn = new XmlTextReader(new StreamReader(strFileName));
                    // External DTDs and entities are not resolved while reading the link.
                    twIn.XmlResolver = null;

                    while (twIn.Read())
                    {
                        switch (twIn.NodeType)
                        {
                            case XmlNodeType.Element:
                                // Remembers the current element name in lower case, so tag
                                // matching ignores case; the next text node is stored by that
                                // name, and text under unknown tags is ignored.
                                strIn = twIn.Name.ToLower();
                                break;
                            case XmlNodeType.Text:
                                switch (strIn)
                                {
                                    case "shortcut":
                                        break;
                                    case "directorypath":
                                        shct._strDirFullPath = twIn.Value;
                                        break;
                                    case "directoryrelativepath":
                                        shct._strDirRelativePath = twIn.Value;
                                        break;
                                    case "depth":
                                        // Text that is not an integer gives a depth of 0, not
                                        // null.
                                        shct._intDirDepth = ParseXML_Int(twIn.Value);
                                        break;
                                    case "entityfilter":
                                        try
                                        {
                                            shct._fsfEntityFilter = (PhysicalFileCollection.FileSystemFilter) Enum.Parse(typeof (PhysicalFileCollection.FileSystemFilter), twIn.Value, true);
                                        }
                                        catch (Exception)
                                        {
                                        }
                                        break;
                                    case "filefilter":
                                        shct._ffFilter.Filter = twIn.Value;
                                        break;
                                    case "ruleset":
                                        shct._strRuleSet = twIn.Value;
                                        break;
                                }
                                break;
                            case XmlNodeType.EndElement:
                                // This test is case-sensitive, unlike the tag matching above, so
                                // the loop stops early only at an end tag spelled exactly
                                // shortcut; with the Shortcut element that Save writes, reading
                                // runs on to the end of the document.
                                bSkip = (twIn.Name != "shortcut");
                                strIn = string.Empty;
                                break;
                            case XmlNodeType.Attribute:
                                break;
                        }

                        if (!bSkip) break;
                    }

                    // Runs after all fields are read, so an existing relative location can
                    // override a stale full path.
                    shct.Paths_Resolve();
                }
            }
            catch (Exception exErr)
            {
                // Any read or XML error is logged, and the caller receives null instead of a
                // partly filled shortcut.
                Logging.WriteError("Loading shortcut", exErr);
                shct = null;
            }
            finally
            {
                if (twIn != null)
                {
                    twIn.Close();
                    twIn = null;
                }
            }

            return shct;
        }

        /// <summary>
        /// Returns 0 for empty or invalid text, since TryParse sets its output to 0 on failure.
        /// </summary>
        private static int ParseXML_Int(string strValue)
        {
            int intTryGet = 0;
            int.TryParse(strValue, out intTryGet);
            return intTryGet;
        }

        /// <summary>
        /// When the link folder exists, a relative path that resolves to an existing directory
        /// replaces the full path; then, if the full path exists, the relative path is recomputed
        /// from it. Without an anchor both paths stay as stored.
        /// </summary>
        private void Paths_Resolve()
        {
            string strAnchor = Paths_GetAnchor();
            if (!string.IsNullOrEmpty(strAnchor))
            {
                if (!string.IsNullOrEmpty(_strDirRelativePath))
                {
                    string strGetPath = LocalPath.FullPath(strAnchor, _strDirRelativePath);
                    if (Directory.Exists(strGetPath))
                        _strDirFullPath = strGetPath;
                }

                if (Directory.Exists(_strDirFullPath))
                    _strDirRelativePath = LocalPath.RelativePath(strAnchor, _strDirFullPath);
            }
        }

        /// <summary>
        /// Sets the directory from either an absolute or an anchor-relative path. With an anchor,
        /// the value is taken only if the resulting directory exists, and the other form is
        /// recomputed. Without one, an absolute path must still exist, while a relative path is
        /// stored unchecked.
        /// </summary>
        private void Paths_Update(string strSourcePath, bool bAbsolute)
        {
            string strAnchor = Paths_GetAnchor();
            if (!string.IsNullOrEmpty(strAnchor))
            {
                if (bAbsolute)
                {
                    if (Directory.Exists(strSourcePath))
                    {
                        _strDirFullPath = strSourcePath;
                        _strDirRelativePath = LocalPath.RelativePath(strAnchor, _strDirFullPath);
                    }
                }
                else
                {
                    string strTmp = LocalPath.FullPath(strAnchor, strSourcePath);
                    if (Directory.Exists(strTmp))
                    {
                        _strDirFullPath = strTmp;
                        _strDirRelativePath = strSourcePath;
                    }
                }
            }
            else
            {
                if (bAbsolute)
                {
                    if (Directory.Exists(strSourcePath))
                        _strDirFullPath = strSourcePath;
                }
                else
                {
                    _strDirRelativePath = strSourcePath;
                }
            }
        }

        /// <summary>
        /// Returns the link file's folder when it exists, otherwise an empty string, which turns
        /// off relative path handling.
        /// </summary>
        private string Paths_GetAnchor()
        {
            if (!string.IsNullOrEmpty(_strFilePath))
            {
                string strDir = Path.GetDirectoryName(_strFilePath);
                if (Directory.Exists(strDir))
                    return strDir;
            }
            return string.Empty;
        }

        private void WriteXML(XmlTextWriter twOut, string strName, string strValue)
        {
            twOut.WriteStartElement(strName);
            // WriteString escapes markup characters, so paths or filters containing & or < still
            // produce well-formed XML.
            twOut.WriteString(strValue);
            twOut.WriteEndElement();
        }
    }
}
