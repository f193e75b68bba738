/*
 * Packages the current session as a standalone command-line job. ExportToCommandLine picks the
 * output folder and copies the command-line executable and its libraries from ExeDirectory. It
 * then saves the session's rule set as Name.ruleset and writes Name.bat, which runs the tool with
 * the session's root directory and options. Every file written is recorded in m_lstFilesWritten,
 * so on any failure the export logs the error, deletes those files and rethrows. Name,
 * ExeDirectory and DestDirectory must be set before exporting, since every path is built from
 * them.
 */
using System.Collections.Generic;
using System.IO;
using WelmeLio.Core.Logging;
using WelmeLio.Renamer.Engine;

namespace Welmelio.Renamer.Engine.StartMethod
{
    public class CommandLineExport
    {

        private WelmeLio.Renamer.Engine.Session m_fsSource;

        private string m_strName;

        /// <summary>
        /// Backing field of DestDirectory, the folder chosen by the caller; m_strDestDirectory
        /// holds the folder actually written to.
        /// </summary>
        private string m_strTargetDirectory;

        private string m_strExeDirectory;

        private string m_strDestDirectory;

        private bool m_bCreateDestDir;

        private bool m_bRollback;

        /// <summary>
        /// Destination files created by the current export, in order; cleared at the start of each
        /// export and read only by RollbackFiles.
        /// </summary>
        private readonly List<string> m_lstFilesWritten = new List<string>();

        public CommandLineExport(WelmeLio.Renamer.Engine.Session fsSource)
        {
            m_fsSource = fsSource;
        }

        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }

        public string ExeDirectory
        {
            get { return m_strExeDirectory; }
            set { m_strExeDirectory = value; }
        }

        public string DestDirectory
        {
            get { return m_strTargetDirectory; }
            set { m_strTargetDirectory = value; }
        }

        public bool CreateSubDir
        {
            get { return m_bCreateDestDir; }
            set { m_bCreateDestDir = value; }
        }

        public bool Rollback
        {
            get { return m_bRollback; }
            set { m_bRollback = value; }
        }

        public void ExportToCommandLine()
        {
            m_lstFilesWritten.Clear();
            try
            {
                // With CreateSubDir, DestDirectory D:\Out and Name Trip give D:\Out\Trip;
                // otherwise files go straight into D:\Out. In both cases the rule set and batch
                // file are named Trip.
                if (m_bCreateDestDir)
                    m_strDestDirectory = m_strTargetDirectory + Path.DirectorySeparatorChar + m_strName;
                else
                    m_strDestDirectory = m_strTargetDirectory;

                Directory.CreateDirectory(m_strDestDirectory);
                CopyBinary(@"Renamer.CommandLine.exe");
                CopyBinary(@"Renamer.Engine.dll");
                CopyBinary(@"WelmeLio.ApplicationCore.Common.dll");
                CopyBinary(@"WelmeLio.ApplicationCore.Console.dll");
                CopyBinary(@"WelmeLio.Core.dll");
                CopyBinary(@"WelmeLio.Core.IO.dll");
                CopyBinary(@"WelmeLio.Core.Text.dll");
                CopyBinary(@"WelmeLio.Windows.API.dll");
                CopyBinary(@"ExifLib.dll");
                CopyBinary(@"UltraID3Lib.dll");
                CopyBinary(@"MimeTypesMap.dll");
                CopyBinary(@"TagLibSharp.dll");
                CopyBinary(@"MetadataExtractor.dll");
                CopyBinary(@"XmpCore.dll");

                string strRulesPath = m_strDestDirectory + Path.DirectorySeparatorChar + m_strName + @".ruleset";
                SaveRules(strRulesPath);

                string strFileName = m_strDestDirectory + Path.DirectorySeparatorChar + m_strName + @".bat";
                // Only the rule set's file name goes into the batch file, not its full path.
                MakeBatchFile(strFileName, Path.GetFileName(strRulesPath));
            }
            catch (System.Exception ex)
            {
                Logging.WriteError(@"Exporting command line", ex);
                RollbackFiles();
                throw;
            }
        }

        private void CopyBinary(string strFileName)
        {
            string strPath = m_strExeDirectory + Path.DirectorySeparatorChar + strFileName;
            string strDestPath = m_strDestDirectory + Path.DirectorySeparatorChar + strFileName;
            // Existing files are overwritten, and the path is recorded only after the copy
            // succeeds, so a file overwritten here is also deleted on rollback.
            File.Copy(strPath, strDestPath, true);
            m_lstFilesWritten.Add(strDestPath);
        }

        private void SaveRules(string strFileName)
        {
            m_fsSource.RuleSet.SaveAs(strFileName);
            m_lstFilesWritten.Add(strFileName);
        }

        private void MakeBatchFile(string strScriptPath, string strRulesPath)
        {
            using (StreamWriter sw = new StreamWriter(strScriptPath, false))
            {
                sw.Write(@"Renamer.CommandLine ");
                sw.Write(@"""");
                sw.Write(m_fsSource.PhysicalFiles.RootDirectory);
                sw.Write(@""" """);
                sw.Write(strRulesPath);
                sw.Write(@"""");
                // Only the Files and Directories values add a switch; any other value writes
                // nothing.
                switch (m_fsSource.PhysicalFiles.EntityFilter)
                {
                    case PhysicalFileCollection.FileSystemFilter.Files:
                        sw.Write(@" /FILES");
                        break;
                    case PhysicalFileCollection.FileSystemFilter.Directories:
                        sw.Write(@" /DIRECTORIES");
                        break;
                }

                // A depth of -1 or below adds no /DEPTH switch.
                if (m_fsSource.PhysicalFiles.SubDirectoryDeapth > -1)
                {
                    sw.Write(@" /DEPTH:");
                    sw.Write(m_fsSource.PhysicalFiles.SubDirectoryDeapth);
                }

                if (m_fsSource.FileFilter.Count > 0)
                {
                    sw.Write(@" /FILTER:""");
                    sw.Write(m_fsSource.FileFilter.Filter);
                    sw.Write(@"""");
                }

                // The finished line reads like Renamer.CommandLine "root" "Trip.ruleset" /FILES
                // /DEPTH:2 /ROLLBACK, with /FILTER:"..." placed before /ROLLBACK when the
                // session's filter has entries.
                if (m_bRollback)
                    sw.Write(@" /ROLLBACK");

                m_lstFilesWritten.Add(strScriptPath);
            }
        }

        /// <summary>
        /// Deletes each recorded file and ignores failures, so one locked file does not stop the
        /// rest; the destination folder itself is not removed.
        /// </summary>
        private void RollbackFiles()
        {
            foreach (string strFileName in m_lstFilesWritten)
            {
                try
                {
                    File.Delete(strFileName);
                }
                catch
                {
                }
            }
        }
    }
}
